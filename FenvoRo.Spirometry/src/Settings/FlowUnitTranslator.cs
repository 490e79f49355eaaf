using System.Text;
using FenvoRo.Common;

namespace FenvoRo.Spirometry.Settings
{
    /// <summary>
    /// Maps a flow-unit setting to its localised short label.
    /// </summary>
    public class FlowUnitTranslator
    {
        IResourceProvider rp;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowUnitTranslator"/> class.
        /// </summary>
        /// <param name="rp">The rp.</param>
        public FlowUnitTranslator(IResourceProvider rp)
        {
            this.rp = rp;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="value">The value.</param>
        public string GetName(FlowUnit value)
        {
            switch (value)
            {
                case FlowUnit.Lps:
                    return rp.GetString("UNITS_SHORT_LPS");
                case FlowUnit.Lpm:
                    return rp.GetString("UNITS_SHORT_LPM");
            }
            // Any value outside the enum gets the L/s label, the same as the default unit.
            return rp.GetString("UNITS_SHORT_LPS");
        }
    }
}
