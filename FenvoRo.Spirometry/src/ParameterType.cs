/*
 * Whether a parameter is taken from a forced or a relaxed test.
 */
namespace FenvoRo.Spirometry
{
    public enum ParameterType
    {
        Forced,
        Relaxed
    }
}
