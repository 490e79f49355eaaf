/*
 * Turns a weight unit into its display text by looking up a fixed resource key through the
 * provider given to the constructor.
 */
namespace FenvoRo.Common.Units {
    public class WeightUnitTranslator {
        protected IResourceProvider rp;

        public WeightUnitTranslator(IResourceProvider rp) {
            this.rp = rp;
        }

        public string GetName(WeightUnit value) {
            switch (value) {
                case WeightUnit.Kg:
                    return rp.GetString("WEIGHT_KG");
                case WeightUnit.Lbs:
                    return rp.GetString("WEIGHT_LBS");
                // Out-of-range values get the kilogram text.
                default:
                    return rp.GetString("WEIGHT_KG");
            }
        }
    }
}
