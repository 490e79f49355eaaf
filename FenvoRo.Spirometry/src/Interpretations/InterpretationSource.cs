/*
 * Sources an Interpretation can name; Unknown is the default value.
 */
namespace FenvoRo.Spirometry.Interpretations
{
    public enum InterpretationSource
    {
        Unknown,
        Ats2005,
        AtsOld,
        Enright,
        Nice,
        Nlhep,
        NIOSHGERMAN,
        GANA
    }
}
