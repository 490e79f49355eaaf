/*
 * Turns predicted-value set choices into localised display names and holds the application's
 * configuration as a plain collection of fields. PredictedSetTypeTranslator looks up each
 * PredictedSetType under a fixed resource key through the supplied IResourceProvider.
 * MicroISettings has no behaviour and groups the region, unit, display and NLHEP/NZ options that
 * other code reads and writes directly.
 */
using System.Text;

using MicroSpirometer;

using FenvoRo.Spirometry;
using FenvoRo.Spirometry.Interpretations;
using FenvoRo.Spirometry.Settings;

using FenvoRo.Common;
using FenvoRo.Common.Units;
using FenvoRo.Common.DateFormatting;

using MicroSpirometer.Region;

namespace MicroSpirometer
{
    namespace Settings
    {
        public class PredictedSetTypeTranslator
        {
            /// <summary>
            /// Supplies the localised strings; GetName reads from it on every call, so the text
            /// always comes from the provider passed to the constructor.
            /// </summary>
            protected IResourceProvider rp;

            public PredictedSetTypeTranslator(IResourceProvider rp)
            {
                this.rp = rp;
            }

            public string GetName(PredictedSetType value)
            {
                switch (value)
                {
                    case PredictedSetType.Eccs:
                        return rp.GetString("PREDSET_ECCS");
                    case PredictedSetType.NHanes3:
                        return rp.GetString("PREDSET_NHANES3");
                    case PredictedSetType.Asian:
                        return rp.GetString("PREDSET_ASIAN");
                    case PredictedSetType.Quanjer:
                        return rp.GetString("PREDSET_QUANJER");
                    case PredictedSetType.KainuFinnish:
                        return rp.GetString("PREDSET_KAINU_FINNISH");
                    case PredictedSetType.QuanjerEccs:
                        return rp.GetString("PREDSET_QUANJER_ECCS");
                    // Any value not listed above falls back to the ECCS name instead of failing,
                    // so an unmapped set type shows as ECCS.
                    default:
                        return rp.GetString("PREDSET_ECCS");
                }
            }
        }

        /// <summary>
        /// All fields are public and uninitialised here, so each holds its type's default (false,
        /// zero or the enum's zero value) until something assigns it.
        /// </summary>
        public class MicroISettings
        {
            // Regions
            public bool UseRegionPreset;
            public RegionType Region;
            public LanguageType Language;
            public DateDisplayFormat DateFormat;
            public DateDisplaySeperator DateSeperator;

            // Units
            public HeightUnit HeightUnits;
            public WeightUnit WeightUnits;
            public FlowUnit FlowUnits;

            // General
            public PredictedSetType PredictedSet;
            public InterpretationSource InterpretationScheme;
            public bool DisplayGraphs;
            public Int64Bits DisplayParamFlags; // should only ever be set within microspirometerlib
            public bool HideFev1FvcPercentPred;
            public bool HideShortBlowQcCheck;
            public bool ShowDailyCalibCheckWarning;

            // NLHEP/NZ features:
            public bool ShowNlhepQualityChecks;
            public bool UseNlhepDisplayRules;
            public VariationDisplayType VariationDisplayType;

            public bool AllowQuickExam;
        }
    }
}
