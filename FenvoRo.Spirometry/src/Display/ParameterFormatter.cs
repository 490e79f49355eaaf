/*
 * Turns spirometry parameter values into display text. GetFormattedValue chooses decimals from the
 * parameter's unit category in ParameterProperties, GetUnitsString chooses the matching label, and
 * GetFormattedValueWithUnits joins the two. PEF and PIF skip the category and follow the flow unit
 * fixed at construction. NlhepMode can be set at any time and, for later calls, trims volume and
 * flow values from two decimals to one.
 */
using System;
using System.Text;
using FenvoRo.Common;
using FenvoRo.Spirometry.Settings;

using Math=System.Math;

namespace FenvoRo.Spirometry.Display
{
    public class ParameterFormatter
    {
        /// <summary>
        /// Resource provider read by key for unit labels and handed to FlowUnitTranslator.
        /// </summary>
        IResourceProvider rp;
        /// <summary>
        /// Applies to PEF and PIF only; other flow parameters stay in litres per second.
        /// </summary>
        FlowUnit flowUnits = FlowUnit.Lps;
        bool nlhepMode = false;

        /// <summary>
        /// Nlhep support.   Added this to impact decimal formatting of predicted, etc values.
        /// </summary>
        public bool NlhepMode
        {
            get { return nlhepMode; }
            set { nlhepMode = value; }
        }

        public ParameterFormatter(IResourceProvider rp, FlowUnit flowUnits)
        {
            this.rp = rp;
            this.flowUnits = flowUnits;
        }

        /// <summary>
        /// Gets the formatted value with units.
        /// </summary>
        /// <param name="indice">The indice.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string GetFormattedValueWithUnits(SpirometryParameter indice, float value)
        {
            // Percentages get no space before the label; every other category, PEF included, gets
            // one space.
            if (ParameterProperties.GetInfo(indice).IndiceType == ParameterUnits.Percentage)
            {
                // don't put space between number and units
                return GetFormattedValue(indice, value) + GetUnitsString(indice);
            }
            else
            {
                return GetFormattedValue(indice, value) + " " + GetUnitsString(indice);
            }
        }

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        /// <param name="indice">The indice.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string GetFormattedValue(SpirometryParameter indice, float value)
        {
            // PEF and PIF are tested before the table lookup because their format depends on
            // flowUnits rather than on their category.
            if (indice == SpirometryParameter.PEF || indice == SpirometryParameter.PIF)
            {
                // Values arrive in litres per second, e.g. 7.256 prints as 7.26, or as 7.3 in
                // NLHEP mode.
                if (flowUnits == FlowUnit.Lps)
                {
                    if (nlhepMode)
                        return value.ToString("0.0");
                    else
                        return value.ToString("0.00");
                }
                else
                {
                    // round lpm to integer
                    value = (float)Math.Round(value*60);
                    // After scaling by 60, e.g. 7.256 becomes 435.36 and prints as 435; Math.Round
                    // sends exact halves to the even integer.
                    return value.ToString("0");
                }
            }
            else
            {
                ParameterInfo info = ParameterProperties.GetInfo(indice);

                // Time and any unlisted category keep this two-decimal default.
                string format = "0.00";
                switch (info.IndiceType)
                {
                    case ParameterUnits.Volume:
                    case ParameterUnits.Flow:
                        if (nlhepMode)
                            format = "0.0";
                        else
                            format = "0.00";
                        break;
                    case ParameterUnits.FreqPerMin:
                        format = "0.0";
                        break;
                    case ParameterUnits.Percentage:
                        // Percentages print with no fractional digits.
                        format = "0.";
                        break;
                    case ParameterUnits.FlowLPM:
                        format = "0";
                        break;
                    case ParameterUnits.FreqPerSec:
                        format = "0";
                        break;
                }

                // ToString uses the current culture, so the decimal separator follows the thread's
                // locale.
                return value.ToString(format);
            }
        }

        /// <summary>
        /// Gets the units string.
        /// </summary>
        /// <param name="indice">The indice.</param>
        /// <returns></returns>
        public string GetUnitsString(SpirometryParameter indice)
        {
            // A new FlowUnitTranslator is built on each call to label the configured flow unit.
            if (indice == SpirometryParameter.PEF || 
                indice == SpirometryParameter.PIF)
            {
                FlowUnitTranslator tr = new FlowUnitTranslator(rp);

                return tr.GetName(flowUnits);
            }

            ParameterInfo info = ParameterProperties.GetInfo(indice);
            switch (info.IndiceType)
            {
                // Flow-category parameters such as FEF25 are always labelled in litres per second.
                case ParameterUnits.Flow:
                    return rp.GetString("UNITS_SHORT_LPS");
                case ParameterUnits.Percentage:
                    return rp.GetString("UNITS_SHORT_PERCENT");
                case ParameterUnits.Volume:
                    return rp.GetString("UNITS_SHORT_LITRES");
                case ParameterUnits.Time:
                    return rp.GetString("UNITS_SHORT_SECONDS");
                case ParameterUnits.FlowLPM:
                    return rp.GetString("UNITS_SHORT_LPM");
                case ParameterUnits.FreqPerMin:
                    return rp.GetString("UNITS_SHORT_PER_MIN");
                case ParameterUnits.FreqPerSec:
                    return rp.GetString("UNITS_SHORT_PER_SEC");
                // An unmatched unit gives an empty label, which leaves the joined text with a
                // trailing space.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gets the formatted Z-Score.
        /// </summary>
        /// <param name="zscore">The z-score.</param>
        /// <returns></returns>
        public string GetFormattedZScore(double zscore)
        {
            // One decimal regardless of NlhepMode, e.g. -1.64 gives -1.6.
            return zscore.ToString("0.0");
        }
    }
}
