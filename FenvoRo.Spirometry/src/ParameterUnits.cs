/*
 * Unit category that selects a parameter's decimal format and label.
 */
namespace FenvoRo.Spirometry
{
    public enum ParameterUnits
    {
        Volume,
        Flow,
        Percentage,
        Time,
        FlowLPM,
        FreqPerMin,
        FreqPerSec
    }
}
