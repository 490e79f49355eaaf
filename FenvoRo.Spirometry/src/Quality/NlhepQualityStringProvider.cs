/*
 * Gives one display string for a raw NLHEP quality word. The short is cast to NlhepQualityFlags,
 * the priority object chooses the single flag to show, and that flag selects a resource key. Only
 * GoodBlow shares its key with the ATS provider.
 */
using System.Text;
using FenvoRo.Common;

namespace FenvoRo.Spirometry.Quality
{
    public class NlhepQualityStringProvider: IQualityStringProvider
    {
        IResourceProvider rp;
        NlhepQualityCheckDisplayPriority dispPriority;

        public NlhepQualityStringProvider(NlhepQualityCheckDisplayPriority dispPriority, IResourceProvider rp)
        {
            this.dispPriority = dispPriority;
            this.rp = rp;
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="qualityFlags">The quality flags.</param>
        /// <returns></returns>
        public string GetString(short qualityFlags)
        {
            // Any short value casts without error, including bits that no member names.
            NlhepQualityFlags flags = (NlhepQualityFlags)qualityFlags;

            // e.g. 0x18 (Harder and Deeper) gives Harder, so only QC_NLHEP_HARDER is shown.
            NlhepQualityFlags best = dispPriority.GetHighest(flags);

            switch (best)
            {
                case NlhepQualityFlags.GoodBlow:
                    return rp.GetString("QC_GOOD_BLOW");
                case NlhepQualityFlags.Hesitate:
                    return rp.GetString("QC_NLHEP_HESITATE");
                case NlhepQualityFlags.Longer:
                    return rp.GetString("QC_NLHEP_LONGER");
                case NlhepQualityFlags.Harder:
                    return rp.GetString("QC_NLHEP_HARDER");
                case NlhepQualityFlags.Deeper:
                    return rp.GetString("QC_NLHEP_DEEPER");
                case NlhepQualityFlags.Faster:
                    return rp.GetString("QC_NLHEP_FASTER");
                default:
                    return "??";
            }
        }
    }
}
