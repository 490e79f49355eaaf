/*
 * Keeps a fixed table that gives each spirometry parameter its unit category, test kind and
 * display index, and answers lookups against it. Every public helper goes through GetInfo, which
 * scans the table in order. Adding a parameter therefore means adding one row here; a parameter
 * with no row gets GetInfo's fallback instead.
 */
namespace FenvoRo.Spirometry
{
    /// <summary>
    /// One table row: the parameter, its unit category (read by ParameterFormatter for decimals and
    /// labels), whether it comes from a forced or a relaxed test, and its display index.
    /// </summary>
    public struct ParameterInfo
    {
        public SpirometryParameter Param;
        public ParameterUnits IndiceType;
        public ParameterType TestType;
        public int DisplayIndex;

        public ParameterInfo(SpirometryParameter param, ParameterUnits measureType, ParameterType testType, int displayIndex)
        {
            this.Param = param;
            this.IndiceType = measureType;
            this.TestType = testType;
            this.DisplayIndex = displayIndex;
        }
    }

    public class ParameterProperties
    {
        /// <summary>
        /// Seventeen rows; DisplayIndex values are not contiguous (9 jumps to 18, 19 to 22, 25 to
        /// 57), so they cannot serve as indexes into this array.
        /// </summary>
        private static ParameterInfo[] indiceInfo =
            new ParameterInfo[]
            {
                new ParameterInfo(SpirometryParameter.VC, ParameterUnits.Volume, ParameterType.Relaxed, 0),
                new ParameterInfo(SpirometryParameter.EVC, ParameterUnits.Volume, ParameterType.Relaxed, 1),
                new ParameterInfo(SpirometryParameter.IVC, ParameterUnits.Volume, ParameterType.Relaxed, 2),

                new ParameterInfo(SpirometryParameter.FEV05, ParameterUnits.Volume, ParameterType.Forced, 3),
                new ParameterInfo(SpirometryParameter.FEV075, ParameterUnits.Volume, ParameterType.Forced, 4),
                new ParameterInfo(SpirometryParameter.FEV1, ParameterUnits.Volume, ParameterType.Forced, 5),
                new ParameterInfo(SpirometryParameter.FEV3, ParameterUnits.Volume, ParameterType.Forced, 6),
                new ParameterInfo(SpirometryParameter.FEV6, ParameterUnits.Volume, ParameterType.Forced, 7),
                new ParameterInfo(SpirometryParameter.FVC, ParameterUnits.Volume, ParameterType.Forced, 8),
                new ParameterInfo(SpirometryParameter.PEF, ParameterUnits.Flow, ParameterType.Forced, 9),
                new ParameterInfo(SpirometryParameter.FEV1_FVC, ParameterUnits.Percentage, ParameterType.Forced, 18),
                new ParameterInfo(SpirometryParameter.FEV1_FEV6, ParameterUnits.Percentage, ParameterType.Forced, 19),
                new ParameterInfo(SpirometryParameter.FEF25, ParameterUnits.Flow, ParameterType.Forced, 22),
                new ParameterInfo(SpirometryParameter.FEF50, ParameterUnits.Flow, ParameterType.Forced, 23),
                new ParameterInfo(SpirometryParameter.FEF75, ParameterUnits.Flow, ParameterType.Forced, 24),
                new ParameterInfo(SpirometryParameter.FEF2575, ParameterUnits.Flow, ParameterType.Forced, 25),
                new ParameterInfo(SpirometryParameter.EV, ParameterUnits.Volume, ParameterType.Forced, 57)
            };

        /// <summary>
        /// Gets the type of the indice.
        /// </summary>
        /// <param name="theIndice">The indice.</param>
        public static ParameterUnits GetType(SpirometryParameter theIndice)
        {
            // Shortcut for the unit category, e.g. FEV1_FVC gives Percentage.
            return GetInfo(theIndice).IndiceType;
        }

        /// <summary>
        /// Determines whether spirometry parameter is forced only.
        /// </summary>
        /// <param name="theIndice">The indice.</param>
        /// <returns>
        /// 	<c>true</c> if forced only; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsForcedOnly(SpirometryParameter theIndice)
        {
            // True for forced rows; VC, EVC and IVC are the only Relaxed rows, so they give false.
            return GetInfo(theIndice).TestType == ParameterType.Forced;
        }

        /// <summary>
        /// Gets the info.
        /// </summary>
        /// <param name="theIndice">The indice.</param>
        /// <returns></returns>
        public static ParameterInfo GetInfo(SpirometryParameter theIndice)
        {
            // The first matching row wins, so a parameter listed twice would only ever return its
            // earlier row.
            foreach (ParameterInfo info in indiceInfo)
            {
                if (info.Param == theIndice)
                {
                    return info;
                }
            }

            return indiceInfo[(int)SpirometryParameter.FEV1];
        }

        /// <summary>
        /// Gets the display index.
        /// </summary>
        /// <param name="theIndice">The indice.</param>
        /// <returns></returns>
        public static int GetDisplayIndex(SpirometryParameter theIndice)
        {
            // e.g. FEF25 gives 22.
            return GetInfo(theIndice).DisplayIndex;
        }
    }
}
