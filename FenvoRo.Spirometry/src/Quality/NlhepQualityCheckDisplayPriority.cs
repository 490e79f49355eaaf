/*
 * Reduces an NLHEP quality bitmask to the one flag to show, checking bits in the fixed order
 * Hesitate, Longer, Harder, Deeper, Faster; NlhepQualityStringProvider turns the result into text.
 */
namespace FenvoRo.Spirometry.Quality
{
    public class NlhepQualityCheckDisplayPriority
    {
        public NlhepQualityFlags GetHighest(NlhepQualityFlags qualityCheckFlags)
        {
            // Only an exact 0 or 0x01 counts as good; 0x01 combined with another bit, e.g. 0x09,
            // falls through and reports Harder.
            if (qualityCheckFlags == NlhepQualityFlags.Unknown ||
                qualityCheckFlags == NlhepQualityFlags.GoodBlow)
            {
                return NlhepQualityFlags.GoodBlow;
            }

            if((qualityCheckFlags & NlhepQualityFlags.Hesitate) > 0)
            {
                return NlhepQualityFlags.Hesitate;
            }

            if((qualityCheckFlags & NlhepQualityFlags.Longer) > 0)
            {
                return NlhepQualityFlags.Longer;
            }

            if((qualityCheckFlags & NlhepQualityFlags.Harder) > 0)
            {
                return NlhepQualityFlags.Harder;
            }

            if((qualityCheckFlags & NlhepQualityFlags.Deeper) > 0)
            {
                return NlhepQualityFlags.Deeper;
            }

            if((qualityCheckFlags & NlhepQualityFlags.Faster) > 0)
            {
                return NlhepQualityFlags.Faster;
            }

            // should never get to here - but just in case, return good blow
            return NlhepQualityFlags.GoodBlow;
        }
    }
}
