/*
 * Converts interpretation results and their sources into display text. GetInterpretation looks up
 * one resource key per InterpretationType through the provider given at construction. GetSource
 * returns fixed literals and does not use that provider. Both fall back to "??" for values without
 * a case, so callers get text rather than an exception.
 */
using System.Text;
using FenvoRo.Common;

namespace FenvoRo.Spirometry.Interpretations
{
    public class InterpretationStringProvider
    {
        /// <summary>
        /// Resource provider supplying the interpretation text by key.
        /// </summary>
        IResourceProvider rp;

        public InterpretationStringProvider(IResourceProvider rp)
        {
            this.rp = rp;
        }

        /// <summary>
        /// Gets the interpretation.
        /// </summary>
        /// <param name="i">The I.</param>
        /// <returns></returns>
        public string GetInterpretation(InterpretationType i)
        {
            // Each type maps to one key; None has no case and yields "??", as does any undefined
            // number cast to the enum.
            switch (i)
            {
                case InterpretationType.NotEnoughInformation:
                    return rp.GetString("INTERP_NOTENOUGHINFORMATION");
                case InterpretationType.NormalSpirometry:
                    return rp.GetString("INTERP_NORMALSPIROMETRY");
                case InterpretationType.NormalSpirometryReducedFev1:
                    return rp.GetString("INTERP_NORMALSPIROMETRYREDUCEDFEV1");
                case InterpretationType.NormalSpirometryReducedFvc:
                    return rp.GetString("INTERP_NORMALSPIROMETRYREDUCEDFVC");
                case InterpretationType.RestrictiveDisorder:
                    return rp.GetString("INTERP_RESTRICTIVEDISORDER");
                case InterpretationType.MildRestriction:
                    return rp.GetString("INTERP_MILDRESTRICTION");
                case InterpretationType.ModerateRestriction:
                    return rp.GetString("INTERP_MODERATERESTRICTION");
                case InterpretationType.ModerateSevereRestriction:
                    return rp.GetString("INTERP_MODERATESEVERERESTRICTION");
                case InterpretationType.SevereRestriction:
                    return rp.GetString("INTERP_SEVERERESTRICTION");
                case InterpretationType.VerySevereRestriction:
                    return rp.GetString("INTERP_VERYSEVERERESTRICTION");
                case InterpretationType.BoderlineObstruction:
                    return rp.GetString("INTERP_BORDERLINEOBSTRUCTION");
                case InterpretationType.MildObstruction:
                    return rp.GetString("INTERP_MILDOBSTRUCTION");
                case InterpretationType.ModerateObstruction:
                    return rp.GetString("INTERP_MODERATEOBSTRUCTION");
                case InterpretationType.ModerateSevereObstruction:
                    return rp.GetString("INTERP_MODERATESEVEREOBSTRUCTION");
                case InterpretationType.SevereObstruction:
                    return rp.GetString("INTERP_SEVEREOBSTRUCTION");
                case InterpretationType.VerySevereObstruction:
                    return rp.GetString("INTERP_VERYSEVEREOBSTRUCTION");
                case InterpretationType.LowVcPerhapsDueToRestriction:
                    return rp.GetString("INTERP_LOW_VC_PERHAPS_DUE_TO_RESTRICTION");
                default:
                    return "??";
            }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public string GetSource(InterpretationSource source)
        {
            // Source names come from literals, so they read the same whatever resources are
            // loaded; Unknown, NIOSHGERMAN and GANA have no case and give "??".
            switch (source)
            {
                case InterpretationSource.Ats2005:
                    return "ATS/ERS 2005";
                case InterpretationSource.AtsOld:
                    return "ATS/ERS";
                case InterpretationSource.Enright:
                    return "Enright";
                case InterpretationSource.Nice:
                    return "NICE";
                case InterpretationSource.Nlhep:
                    return "NLHEP";
                default:
                    return "??";
            }
        }
    }
}
