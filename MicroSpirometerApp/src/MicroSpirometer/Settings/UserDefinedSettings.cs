/*
 * Lists the variation display modes and the predicted reference sets; set values start at 1, so a
 * zeroed value names no set.
 */
namespace MicroSpirometer.Settings
{
    public enum VariationDisplayType
    {
        PercentPredicted,
        StandardDeviation,
        ZScore
    }
    public enum PredictedSetType
    {
        Eccs=1,
        NHanes3=2,
        Asian=3,
        Quanjer=4,
        KainuFinnish=5,
        QuanjerEccs=6
    }
}
