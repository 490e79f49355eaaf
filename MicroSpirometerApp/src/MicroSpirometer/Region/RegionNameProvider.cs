/*
 * Maps a RegionType value to a display name by building a RegionInfo from a two-letter ISO 3166
 * country code and returning its DisplayName. The UsaNlhep value reuses the United States entry
 * and appends a suffix, so the two US values produce different names.
 */
using System.Globalization;

namespace MicroSpirometer.Region
{
    public class RegionNameProvider
    {
        public string GetName(RegionType type)
        {
            RegionInfo region = null;

            switch (type)
            {
                case RegionType.Uk:
                    // The United Kingdom has the ISO country code GB, not UK.
                    region = new RegionInfo("GB");
                    break;
                case RegionType.Usa:
                    region = new RegionInfo("US");
                    break;
                // Both Usa and UsaNlhep use the code US. The early return appends " (NLHEP)" to
                // keep them apart, so in English this gives "United States (NLHEP)".
                case RegionType.UsaNlhep:
                    region = new RegionInfo("US");
                    return region.DisplayName +" (NLHEP)";
                case RegionType.France:
                    region = new RegionInfo("FR");
                    break;
                case RegionType.Netherlands:
                    region = new RegionInfo("NL");
                    break;
                case RegionType.Germany:
                    region = new RegionInfo("DE");
                    break;
                case RegionType.Spain:
                    region = new RegionInfo("ES");
                    break;
                case RegionType.Portugal:
                    region = new RegionInfo("PT");
                    break;
                case RegionType.Poland:
                    region = new RegionInfo("PL");
                    break;
                case RegionType.Italy:
                    region = new RegionInfo("IT");
                    break;
                case RegionType.Russia:
                    region = new RegionInfo("RU");
                    break;
                case RegionType.China:
                    region = new RegionInfo("CN");
                    break;
            }

            // Each listed case except UsaNlhep ends here, returning the region's DisplayName
            // without any change.
            return region.DisplayName;
        }
    }
}
