/*
 * Turns a separator value into its display text by looking up a fixed resource key through the
 * provider given to the constructor.
 */
namespace FenvoRo.Common.DateFormatting {
    public class DateDisplaySeperatorTranslator {
        protected IResourceProvider rp;

        public DateDisplaySeperatorTranslator(IResourceProvider rp) {
            this.rp = rp;
        }

        public string GetName(DateDisplaySeperator dateSep) {
            switch (dateSep) {
                case DateDisplaySeperator.Slash:
                    return rp.GetString("DATE_SEP_SLASH");
                case DateDisplaySeperator.Dash:
                    return rp.GetString("DATE_SEP_DASH");
                case DateDisplaySeperator.Dot:
                    return rp.GetString("DATE_SEP_DOT");
                // Any other value, which is only possible through a cast, gets the slash text, the
                // same character the formatter falls back to.
                default:
                    return rp.GetString("DATE_SEP_SLASH");
            }
        }
    }
}
