/*
 * Turns a date order value into its display text by looking up a fixed resource key through the
 * provider given to the constructor.
 */
namespace FenvoRo.Common.DateFormatting {
    public class DateDisplayFormatTranslator {
        protected IResourceProvider rp;

        public DateDisplayFormatTranslator(IResourceProvider rp) {
            this.rp = rp;
        }

        public string GetName(DateDisplayFormat dateFormat) {
            switch (dateFormat) {
                case DateDisplayFormat.European:
                    return rp.GetString("DATE_FORMAT_EU");
                case DateDisplayFormat.American:
                    return rp.GetString("DATE_FORMAT_US");
                case DateDisplayFormat.Universal:
                    return rp.GetString("DATE_FORMAT_UN");
                // Any other value, which is only possible through a cast, gets the European text,
                // the same order the formatter falls back to.
                default:
                    return rp.GetString("DATE_FORMAT_EU");
            }
        }
    }
}
