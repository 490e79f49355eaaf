/*
 * Ethnic origin choices for a patient; a new Patient starts at NotSpecified.
 */
namespace FenvoRo.Common.Examinations {
    public enum EthnicOrigin {
        Caucasian,
        NonCaucasian,
        Hispanic,
        Asian,
        Polynesian,
        AfroCaribbean,
        Other,
        NotSpecified,
        NeAsian,
        SeAsian
    }
}
