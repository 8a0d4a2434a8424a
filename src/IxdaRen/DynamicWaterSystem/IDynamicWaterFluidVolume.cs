namespace IxdaRen.DynamicWaterSystem {
    using UnityEngine;
    /// <summary>
    /// Defines a body of water that has volume, i.e. a primitive that has Transform, evaluates its
    /// depth and has collider.
    /// </summary>
    public interface IDynamicWaterFluidVolume : IDynamicWaterFieldState {

        /// <summary>Transform of the volume</summary>
        Transform transform {
            get;
        }

        /// <summary>Size of the volume</summary>
        Vector2 Size {
            get;
        }

        /// <summary>Density of the fluid</summary>
        float Density {
            get;
        }

        /// <summary>Collider of the volume</summary>
        BoxCollider Collider {
            get;
        }

        /// <summary>
        /// Adds a splash of the given radius and force around center. Center is presumably in world
        /// space, like the water-level queries.
        /// </summary>
        void CreateSplash(Vector3 center, float radius, float force);
    }
}
