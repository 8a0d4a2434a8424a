using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    /// <summary>
    /// Water surface height queries in world coordinates.
    /// </summary>
    public interface IDynamicWaterFieldState {
		/// <summary>
	    /// Gets water level at the specified position.
	    /// </summary>
	    /// <param name="position">World position.</param>
	    /// <returns>Water level.</returns>
	    float GetWaterLevel(Vector3 position);

	    /// <summary>
	    /// Gets water level at the specified position.
	    /// </summary>
	    /// <param name="x">World position X component.</param>
	    /// <param name="y">World position Y component.</param>
	    /// <param name="z">World position Z component.</param>
	    float GetWaterLevel(float x, float y, float z);

		/// <summary>
		/// Gets water level at the specified position.
		/// </summary>
		/// <param name="x">World position X component.</param>
		/// <param name="z">World position Z component.</param>
		float GetWaterLevel(float x, float z);
	}
}
