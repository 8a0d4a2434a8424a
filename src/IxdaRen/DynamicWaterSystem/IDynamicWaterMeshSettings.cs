namespace IxdaRen.DynamicWaterSystem {
	using UnityEngine;
	
	/// <summary>
	/// Mesh generation options for the water surface.
	/// </summary>
	public interface IDynamicWaterMeshSettings {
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
	}
}
