using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    /// <summary>
    /// Full configuration of a simulated water body. It repeats the mesh flags of
    /// IDynamicWaterMeshSettings without inheriting from it.
    /// </summary>
    public interface IDynamicWaterSettings : IDynamicWaterFieldState, IDynamicWaterFluidVolume {
		/// <summary>Node grid size</summary>
		Vector2Int GridSize {
			get;
		}

		/// <summary>Size of a one node</summary>
		float NodeSize {
			get;
		}

		/// <summary>Type of the solver to use</summary>
		DynamicWaterSolver Solver {
			get;
		}

		/// <summary>Whether normals must be calculated</summary>
		bool CalculateNormals {
			get;
		}

		/// <summary>Whether normals must be calculated using a faster method</summary>
		bool UseFastNormals {
			get;
		}


		/// <summary>Whether tangents must be calculated</summary>
		bool SetTangents {
			get;
		}

		/// <summary>Collider representing a water plane</summary>
		BoxCollider PlaneCollider {
			get;
		}

		/// <summary>Whether to use any obstructions</summary>
		bool UseObstructions {
			get;
		}

		/// <summary>
		/// Erosion applied to the obstruction data.
		/// </summary>
		int ObstructionDataErosion {
			get;
		}

        /// <summary>
        /// The maximum grid size available
        /// </summary>
        int MaxResolution();
    
		/// <summary>
	    /// Whether to bake meshes into obstruction data directly
	    /// </summary>
	    bool MeshBakeObstructionData {
		    get;
	    }

		   /// <summary>
	    /// The maximum speed of the water surface for a given solver
	    /// </summary>
	    /// <returns>Maximum speed</returns>
	    float MaxSpeed();
    }
}
