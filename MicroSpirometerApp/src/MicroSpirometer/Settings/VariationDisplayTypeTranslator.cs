/*
 * Turns a VariationDisplayType value into its display label by looking up a fixed resource key in
 * the resource provider supplied at construction.
 */
using System.Text;

using FenvoRo.Common;

namespace MicroSpirometer.Settings
{
    public class VariationDisplayTypeTranslator
    {
        protected IResourceProvider rp;
        public VariationDisplayTypeTranslator(IResourceProvider rp)
        { 
            this.rp = rp;
        }

        public string GetName(VariationDisplayType value)
        {
            switch(value)
            {
                case VariationDisplayType.PercentPredicted:
                    return rp.GetString("VARTYPE_PERCENT_PRED");
                case VariationDisplayType.StandardDeviation:
                    return rp.GetString("VARTYPE_SD");
                case VariationDisplayType.ZScore:
                    return rp.GetString("VARTYPE_ZSCORE");
            }

            // Any value outside the three listed cases falls back to the percent-predicted label.
            return rp.GetString("VARTYPE_PERCENT_PRED");
        }
    }
}
