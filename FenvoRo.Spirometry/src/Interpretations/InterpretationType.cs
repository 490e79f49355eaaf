/*
 * Possible interpretation results; None is 0 and the default, and the other members number upward
 * from 1 in declaration order, so reordering them changes any stored numeric value.
 */
namespace FenvoRo.Spirometry.Interpretations
{
    public enum InterpretationType
    {
        None = 0,
        NotEnoughInformation,
        NormalSpirometry,
        NormalSpirometryReducedFev1,
        NormalSpirometryReducedFvc,
        RestrictiveDisorder,
        MildRestriction,
        ModerateRestriction,
        ModerateSevereRestriction,
        SevereRestriction,
        VerySevereRestriction,
        BoderlineObstruction,
        MildObstruction,
        ModerateObstruction,
        ModerateSevereObstruction,
        SevereObstruction,
        VerySevereObstruction,
        LowVcPerhapsDueToRestriction
    }
}
