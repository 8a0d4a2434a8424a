namespace IxdaRen.DynamicWaterSystem {
    /// <summary>
    /// Type of the solver a water body uses. Nothing reads its members yet.
    /// </summary>
    public enum DynamicWaterSolver {
        Default
    }
}
