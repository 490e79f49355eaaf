namespace FenvoRo.Spirometry
{
    /// <summary>
    /// Test stages, as numbered in SpirometryTest.Stage; stage 0 is the baseline.
    /// </summary>
    public enum TestStageType
    {
        Post = 1
    }
}
