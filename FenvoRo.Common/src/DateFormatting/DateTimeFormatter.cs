/*
 * Builds a short date string from a field order and a separator that are both fixed in the
 * constructor and read on every call. The chosen character is placed between a two-digit day, a
 * two-digit month and a four-digit year in a custom pattern. The pattern is then formatted with
 * the invariant culture.
 */
using System;
using System.Globalization;

namespace FenvoRo.Common.DateFormatting {
    public class DateTimeFormatter {

        private DateDisplayFormat displayFormat;
        private DateDisplaySeperator dispaySeperator;

        public DateTimeFormatter(DateDisplayFormat displayFormat, DateDisplaySeperator dispaySeperator) {
            this.displayFormat = displayFormat;
            this.dispaySeperator = dispaySeperator;
        }

        /// <summary>
        /// Example: Universal order with Dash builds the pattern "yyyy-MM-dd", so the year comes
        /// first and equal-length results sort in date order as plain text.
        /// </summary>
        public string GetShortDateString(DateTime dt) {
            char seperator;
            switch (dispaySeperator) {
                case DateDisplaySeperator.Slash:
                    seperator = '/';
                    break;
                case DateDisplaySeperator.Dash:
                    seperator = '-';
                    break;
                case DateDisplaySeperator.Dot:
                    seperator = '.';
                    break;
                // Out-of-range separator values fall back to '/', matching the separator
                // translator's default.
                default:
                    seperator = '/';
                    break;
            }

            switch (displayFormat) {
                        case DateDisplayFormat.European:
                            // "/" in a pattern is the culture's date separator, so the invariant
                            // culture keeps the chosen separator.
                            return dt.ToString("dd" + seperator + "MM" + seperator + "yyyy", CultureInfo.InvariantCulture);
                        case DateDisplayFormat.American:
                            return dt.ToString("MM" + seperator + "dd" + seperator + "yyyy", CultureInfo.InvariantCulture);
                        case DateDisplayFormat.Universal:
                            return dt.ToString("yyyy" + seperator + "MM" + seperator + "dd", CultureInfo.InvariantCulture);
                        // Out-of-range order values fall back to day-month-year.
                        default:
                            return dt.ToString("dd" + seperator + "MM" + seperator + "yyyy", CultureInfo.InvariantCulture);
                    }
        }
    }
}
