namespace FenvoRo.Spirometry.Quality
{
    /// <summary>
    /// Fixes the order in which ATS problems are reported: SlowStart, then PoorEffort, AbruptEnd,
    /// ShortBlow and PossibleCough.
    /// </summary>
    public class AtsQualityCheckDisplayPriority
    {
        /// <summary>
        /// When true, a short blow is never reported. A lower-priority flag, or a good blow, is
        /// shown instead.
        /// </summary>
        private bool hideShortBlow;

        public AtsQualityCheckDisplayPriority(bool hideShortBlow)
        {
            this.hideShortBlow = hideShortBlow;
        }
        /// <summary>
        /// Gets the highest priority
        /// </summary>
        /// <param name="qualityFlags">The quality check flags.</param>
        /// <returns>The AtsQualityFlags value in qualityFlags which has the highest priority.</returns>
        public AtsQualityFlags GetHighest(AtsQualityFlags qualityFlags)
        {
            // No flags at all counts as a good blow.
            if (qualityFlags == AtsQualityFlags.Unknown ||
                qualityFlags == AtsQualityFlags.GoodBlow)
            {
                return AtsQualityFlags.GoodBlow;
            }

            // Each check returns at once, so the order of these tests is the priority.
            if ((qualityFlags & AtsQualityFlags.SlowStart) > 0)
            {
                return AtsQualityFlags.SlowStart;
            }

            if ((qualityFlags & AtsQualityFlags.PoorEffort) > 0)
            {
                return AtsQualityFlags.PoorEffort;
            }

            if ((qualityFlags & AtsQualityFlags.AbruptEnd) > 0)
            {
                return AtsQualityFlags.AbruptEnd;
            }

            // With hiding on, flags of 0x08 alone fall through and are reported as a good blow.
            if( false == hideShortBlow && (qualityFlags & AtsQualityFlags.ShortBlow) > 0)
            {
                return AtsQualityFlags.ShortBlow;
            }

            if ((qualityFlags & AtsQualityFlags.PossibleCough) > 0)
            {
                return AtsQualityFlags.PossibleCough;
            }
            // should never get to here - but just in case, return good blow
            return AtsQualityFlags.GoodBlow;
        }
    }
}
