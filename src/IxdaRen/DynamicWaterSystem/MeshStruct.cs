/*
 * Bundles a mesh's triangle indices, vertices, normals, tangents, UVs and 32-bit colours into one
 * internal value type.
 */
namespace IxdaRen.DynamicWaterSystem {
    using UnityEngine;

    internal struct MeshStruct {
        public int[] Triangles;

        public Vector3[] Vertices;

        public Vector3[] Normals;

        public Vector4[] Tangents;

        public Vector2[] UV;

        public Color32[] Colors32;
    }
}
