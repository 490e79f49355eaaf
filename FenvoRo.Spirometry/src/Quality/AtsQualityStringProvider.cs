/*
 * Gives one display string for a raw ATS quality word. GetString casts the short to
 * AtsQualityFlags, lets the AtsQualityCheckDisplayPriority passed in pick the single flag to show,
 * and maps that flag to a resource key. Whether ShortBlow can appear depends on how that priority
 * object was built.
 */
using System.Text;
using FenvoRo.Common;

namespace FenvoRo.Spirometry.Quality
{
    public class AtsQualityStringProvider: IQualityStringProvider
    {
        IResourceProvider rp;
        AtsQualityCheckDisplayPriority dispPriority;

        public AtsQualityStringProvider(AtsQualityCheckDisplayPriority dispPriority, IResourceProvider rp)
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
            AtsQualityFlags flags = (AtsQualityFlags)qualityFlags;

            // A word with several bits reports only its top flag, e.g. 0x22 (SlowStart and
            // AbruptEnd) gives SlowStart, and 0 gives GoodBlow.
            AtsQualityFlags best = dispPriority.GetHighest(flags);

            switch (best)
            {
                case AtsQualityFlags.GoodBlow:
                    return rp.GetString("QC_GOOD_BLOW");
                case AtsQualityFlags.SlowStart:
                    return rp.GetString("QC_SLOW_START");
                case AtsQualityFlags.LowVoume:
                    return rp.GetString("QC_LOW_VOLUME");
                case AtsQualityFlags.ShortBlow:
                    return rp.GetString("QC_SHORT_BLOW");
                case AtsQualityFlags.PossibleCough:
                    return rp.GetString("QC_POSSIBLE_COUGH");
                case AtsQualityFlags.AbruptEnd:
                    return rp.GetString("QC_ABRUPT_END");
                case AtsQualityFlags.PoorEffort:
                    return rp.GetString("QC_POOR_EFFORT");
                default:
                    return "??";
            }
        }
    }
}
