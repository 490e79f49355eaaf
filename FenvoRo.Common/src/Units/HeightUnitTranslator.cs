/*
 * Turns a height unit into its display text by looking up a fixed resource key through the
 * provider given to the constructor.
 */
namespace FenvoRo.Common.Units {
    public class HeightUnitTranslator {
        protected IResourceProvider rp;

        public HeightUnitTranslator(IResourceProvider rp) {
            this.rp = rp;
        }

        public string GetName(HeightUnit value) {
            switch (value) {
                case HeightUnit.Cm:
                    return rp.GetString("HEIGHT_CM");
                case HeightUnit.Inches:
                    return rp.GetString("HEIGHT_INCHES");
                // Out-of-range values get the centimetre text.
                default:
                    return rp.GetString("HEIGHT_CM");
            }
        }
    }
}
