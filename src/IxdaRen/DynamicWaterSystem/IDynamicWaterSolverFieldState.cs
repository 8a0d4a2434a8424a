/*
 * Declares one query that returns a float field value at an x, z point.
 */
namespace IxdaRen.DynamicWaterSystem {
    public interface IDynamicWaterSolverFieldState {
        float GetFieldValue(float x, float z);
    }
}
