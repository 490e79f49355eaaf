/*
 * Flow unit for PEF and PIF; Lps is the default value.
 */
namespace FenvoRo.Spirometry.Settings
{
    public enum FlowUnit
    {
        Lps,
        Lpm
    }
}
