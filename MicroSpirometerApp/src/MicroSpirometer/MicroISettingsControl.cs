/*
 * Shows one device settings object in the controls and writes the user's edits back into that same
 * object. The constructor fills every list from the enum values in declaration order, so most
 * combos' selected index is cast straight to the enum value and back. The firmware string, stored
 * once, limits which predicted sets are listed and picks which parameter-count rules
 * ValidateSettings applies. Assign Settings before reading it: the getter returns null until a
 * non-null value has been set. The two radio buttons switch between editing the panel by hand and
 * showing the region list with the panel disabled.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using FenvoRo.Common;
using FenvoRo.Common.DateFormatting;
using FenvoRo.Common.Units;
using FenvoRo.Spirometry.Interpretations;
using FenvoRo.Spirometry.Settings;
using FenvoRo.WindowsForms.General;
using MicroSpirometer.Region;
using MicroSpirometer.Settings;
using MicroSpirometerApp;
using MicroSpirometerApp.Properties;

namespace MicroSpirometer
{
    public partial class MicroISettingsControl : UserControl
    {
        /// <summary>
        /// The object last passed to the setter. The getter changes and returns this same instance
        /// rather than a new one.
        /// </summary>
        private MicroISettings settings;

        ResourceManager m_rm = Resources.ResourceManager;
        /// <summary>
        /// Kept for ValidateSettings, which compares the trimmed text with its first-version
        /// string.
        /// </summary>
        string firmware = "";

        public MicroISettingsControl(string firmware)
        {
            this.firmware = firmware;
           
            // Must run before the loops below, because it creates the combos they fill.
            InitializeComponent();

            // Regions are added in enum order. The getter and setter depend on item index matching
            // each RegionType's integer value.
            var regionTranslator = new RegionNameProvider();
            foreach (RegionType type in Enum.GetValues(typeof(RegionType)))
                regionCombo.Items.Add(regionTranslator.GetName(type));
      
            var languageTranslator = new LanguageNameProvider();
            foreach(LanguageType type in Enum.GetValues(typeof(LanguageType)))
                languageCombo.Items.Add(languageTranslator.GetName(type));

            // Shared by most of the name translators below.
            IResourceProvider resourceProvider = new LocalisedResourceProvider(m_rm);

            var dateFormatTranslator = new DateDisplayFormatTranslator(resourceProvider);
            foreach (DateDisplayFormat format in Enum.GetValues(typeof (DateDisplayFormat)))
                dateFormatCombo.Items.Add(dateFormatTranslator.GetName(format));

            var dateSeperatorTranslator = new DateDisplaySeperatorTranslator(resourceProvider);
            foreach (DateDisplaySeperator seperator in Enum.GetValues(typeof (DateDisplaySeperator)))
                dateSepCombo.Items.Add(dateSeperatorTranslator.GetName(seperator));

            var heightUnitTranslator = new HeightUnitTranslator(resourceProvider);
            foreach (HeightUnit unit in Enum.GetValues(typeof (HeightUnit)))
                heightUnitsCombo.Items.Add(heightUnitTranslator.GetName(unit));

            var weightUnitTranslator = new WeightUnitTranslator(resourceProvider);
            foreach (WeightUnit unit in Enum.GetValues(typeof (WeightUnit)))
                weightUnitsCombo.Items.Add(weightUnitTranslator.GetName(unit));

           
            // Builds its own provider over the same resource manager that m_rm holds.
            var flowTranslator = new FlowUnitTranslator(new LocalisedResourceProvider((Resources.ResourceManager)));

            foreach (FlowUnit unit in Enum.GetValues(typeof(FlowUnit)))
                pefUnitsCombo.Items.Add(flowTranslator.GetName(unit));

            // Takes the four characters at positions 1 to 4 of the trimmed text. A null firmware
            // throws here, and so does a trimmed string shorter than five characters.
            char[] v = firmware.Trim().ToCharArray(1,4);            
            // Stays 0 when the digit test fails. Later checks then treat it as older than 203.
            var version = 0;
            // v[1] is skipped as the separator, and subtracting 48 turns an ASCII digit into its
            // value. For example, "V2.03" gives 100*2 + 10*0 + 3 = 203, and "V1.00" gives 100.
            if (Char.IsNumber(v[0]) && Char.IsNumber(v[2]) && Char.IsNumber(v[3]))
                version = 100 * (v[0] - 48) + 10 * (v[2] - 48) + (v[3] - 48);
           
            var interpSourceTranslator = new InterpretationStringProvider(resourceProvider);
            foreach (InterpretationSource src in Enum.GetValues(typeof (InterpretationSource)))
            {
                // These two sources are never offered. If a stored scheme is one of them,
                // SetInterpScheme finds no item to select.
                if (src != InterpretationSource.NIOSHGERMAN && src != InterpretationSource.GANA)
                {
                    // Items are objects that carry their enum value, so this combo is matched by
                    // Type rather than by index.
                    InterpretationSchemeItem interpItem = new InterpretationSchemeItem(src, interpSourceTranslator.GetSource(src));
                    interpCombo.Items.Add(interpItem);
                }
            }
                

            var predictedSetTranslator = new PredictedSetTypeTranslator(resourceProvider);
            foreach (PredictedSetType item in Enum.GetValues(typeof(PredictedSetType)))
            {
                // break rather than continue: the first excluded set and every later enum value
                // are left out. At version 100 the list ends before Quanjer. At 150, or at 0 when
                // parsing failed, it ends before KainuFinnish. From 203 on, every set is listed.
                if ((version == 100 && item == PredictedSetType.Quanjer) || (version < 203 && item == PredictedSetType.KainuFinnish))
                        break;

                PredictedSetItem setItem = new PredictedSetItem(item, predictedSetTranslator.GetName(item));
                predictedCombo.Items.Add(setItem);
            }

            var VDTTranslator = new VariationDisplayTypeTranslator(resourceProvider);
            foreach (VariationDisplayType item in Enum.GetValues(typeof(VariationDisplayType)))
                variationTypeCombo.Items.Add(VDTTranslator.GetName(item));

            // Replaces the designer's English texts with strings from the resource manager.
            settingsTypeLabel.Text = m_rm.GetString("SETTINGS_TYPE");
            settingsTypeCustom.Text = m_rm.GetString("CUSTOM");
            settingsTypeRegional.Text = m_rm.GetString("APPLY_REGION_DEFAULTS");

            generalSettingsLabel.Text = m_rm.GetString("GENERAL_SETTINGS");
            languageLabel.Text = m_rm.GetString("LANGUAGE");
            dateFormatLabel.Text = m_rm.GetString("DATE_DISPLAY_FORMAT");
            dateSeparatorLabel.Text = m_rm.GetString("DATE_DISPLAY_SEPARATOR");
            heightUnitsLabel.Text = m_rm.GetString("HEIGHT_UNITS");
            weightUnitsLabel.Text = m_rm.GetString("WEIGHT_UNITS");

            spirometrySettingsLabel.Text = m_rm.GetString("SPIROMETRY_SETTINGS");
            interpSchemeLabel.Text = m_rm.GetString("INTERP_SCHEME");
            predictedSetLabel.Text = m_rm.GetString("PREDICTED_SET");
            pefUnitsLabel.Text = m_rm.GetString("PEF_UNITS");

            displayOptionsLabel.Text = m_rm.GetString("DISPLAY_OPTIONS");
          
            hideFev1FvcPercentPredictedCheckBox.Text = m_rm.GetString("HIDE_FEV1_FVC_PERC_PRED");
            hideShortBlowWarningCheckBox.Text = m_rm.GetString("HIDE_SHORT_BLOW_WARNING");
            dailyCalibCheckBox.Text = m_rm.GetString("SHOW_DAILY_CALIB_CHECK");
            nlhepQualityChecksCheckBox.Text = m_rm.GetString("SHOW_NLHEP_QC");                                                
            nlhelpDisplayRulesCheckBox.Text = m_rm.GetString("USE_NLHEP_DISP_RULES");

            fev1CheckBox.Text = m_rm.GetString("FEV1");
            fvcCheckBox.Text = m_rm.GetString("FVC");
            fev6CheckBox.Text = m_rm.GetString("FEV6");
            fev1_fvcCheckBox.Text = m_rm.GetString("FEV1_FVC");    
            fev1_fev6CheckBox.Text = m_rm.GetString("FEV1_FEV6");
            pefCheckBox.Text = m_rm.GetString("PEF");
            fef25CheckBox.Text = m_rm.GetString("FEF25");
            fef75CheckBox.Text = m_rm.GetString("FEF75");
            fef2575CheckBox.Text = m_rm.GetString("FEF2575");
            evCheckBox.Text = m_rm.GetString("EV");
            graphDisplayCheckBox.Text = m_rm.GetString("FLOW_VOL_GRAPH");
            variationDisplayTypeLabel.Text = m_rm.GetString("VARIATION_DISPLAY_TYPE");
            allowQuickExamCheckBox.Text = m_rm.GetString("ALLOW_QUICK_EXAM");
        }

        public MicroISettings Settings
        {
            get
            {
                // Copies the current control state into the stored object, so reading the property
                // also changes the instance that was assigned.
                if (settings != null)
                {
                    settings.UseRegionPreset = settingsTypeRegional.Checked;
                    // Each index is cast directly. A combo with no selection yields -1, which is
                    // cast unchanged.
                    settings.Region = (RegionType)regionCombo.SelectedIndex;
                    settings.Language = (LanguageType)languageCombo.SelectedIndex;
                    settings.DateFormat = (DateDisplayFormat)dateFormatCombo.SelectedIndex;
                    settings.DateSeperator = (DateDisplaySeperator)dateSepCombo.SelectedIndex;
                    settings.HeightUnits = (HeightUnit)heightUnitsCombo.SelectedIndex;
                    settings.WeightUnits = (WeightUnit)weightUnitsCombo.SelectedIndex;
                    settings.FlowUnits = (FlowUnit)pefUnitsCombo.SelectedIndex;
                    // A combo with no selection (the stored value is not offered) keeps the stored
                    // value.
                    if (interpCombo.SelectedItem != null)
                        settings.InterpretationScheme = ((InterpretationSchemeItem) interpCombo.SelectedItem).Type;
                    if (predictedCombo.SelectedItem != null)
                        settings.PredictedSet = ((PredictedSetItem) predictedCombo.SelectedItem).Type;

                    // Clears all bits first, so flags with no checkbox below end up false.
                    settings.DisplayParamFlags.Value = 0;
                    settings.DisplayParamFlags[ParamFlags.CalcFev1] = fev1CheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFvc] = fvcCheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFev6] = fev6CheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFev1Fvc] = fev1_fvcCheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFev1Fev6] = fev1_fev6CheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcPef] = pefCheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFef25] = fef25CheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFef75] = fef75CheckBox.Checked;
                    settings.DisplayParamFlags[ParamFlags.CalcFef2575] = fef2575CheckBox.Checked;
                    // Always written as false, whatever evCheckBox shows, even though the setter
                    // loads that box from this flag.
                    settings.DisplayParamFlags[ParamFlags.CalcExapVol] = false;

                    settings.DisplayGraphs = graphDisplayCheckBox.Checked;
                    settings.HideFev1FvcPercentPred = hideFev1FvcPercentPredictedCheckBox.Checked;
                    settings.HideShortBlowQcCheck = hideShortBlowWarningCheckBox.Checked;
                    settings.ShowDailyCalibCheckWarning = dailyCalibCheckBox.Checked;
                    settings.ShowNlhepQualityChecks = nlhepQualityChecksCheckBox.Checked;
                    settings.UseNlhepDisplayRules = nlhelpDisplayRulesCheckBox.Checked;
                    // Cast by index like the other plain combos.
                    settings.VariationDisplayType = (VariationDisplayType)variationTypeCombo.SelectedIndex;
                    settings.AllowQuickExam = allowQuickExamCheckBox.Checked;
                }

                return settings;
            }

            set 
            {
                // A null value is ignored, leaving the previous object and the control state as
                // they were.
                if (value != null)
                {
                    settings = value;

                    // Each change raises SettingsType_CheckChanged, which sets the panel's enabled
                    // state and the region combo's visibility to match.
                    settingsTypeRegional.Checked = value.UseRegionPreset;
                    settingsTypeCustom.Checked = !value.UseRegionPreset;
                    // Setting an index outside the combo's item range throws
                    // ArgumentOutOfRangeException.
                    regionCombo.SelectedIndex = (int)value.Region;
                
                    languageCombo.SelectedIndex = (int)value.Language;
                    dateFormatCombo.SelectedIndex = (int)value.DateFormat;
                    dateSepCombo.SelectedIndex = (int)value.DateSeperator;
                    heightUnitsCombo.SelectedIndex = (int)value.HeightUnits;
                    weightUnitsCombo.SelectedIndex = (int)value.WeightUnits;

                    pefUnitsCombo.SelectedIndex = (int)value.FlowUnits;
                   
                    // These two combos hold item objects and may leave out some values, so they
                    // are matched by Type rather than by index. If no item matches, the previous
                    // selection stays.
                    SetPredictedItem(value.PredictedSet);
                    SetInterpScheme(settings.InterpretationScheme);
                                 
                    fev1CheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFev1];
                    fvcCheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFvc];
                    fev6CheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFev6];
                    fev1_fvcCheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFev1Fvc];
                    fev1_fev6CheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFev1Fev6];
                    pefCheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcPef];
                    fef25CheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFef25];
                    fef75CheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFef75];
                    fef2575CheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcFef2575];
                    // Loaded so CountEnabledParams counts it, even though the box is hidden in the
                    // designer.
                    evCheckBox.Checked = settings.DisplayParamFlags[ParamFlags.CalcExapVol];

                    graphDisplayCheckBox.Checked = value.DisplayGraphs;
                    hideFev1FvcPercentPredictedCheckBox.Checked = value.HideFev1FvcPercentPred;
                    hideShortBlowWarningCheckBox.Checked = value.HideShortBlowQcCheck;
                    dailyCalibCheckBox.Checked = value.ShowDailyCalibCheckWarning;
                    nlhepQualityChecksCheckBox.Checked = value.ShowNlhepQualityChecks;
                    nlhelpDisplayRulesCheckBox.Checked = value.UseNlhepDisplayRules;
                    variationTypeCombo.SelectedIndex = (int)value.VariationDisplayType;
                    allowQuickExamCheckBox.Checked = value.AllowQuickExam;
                }
            }
        }

        /// <summary>
        /// Selects the first item with a matching Type. If none matches, predictedCombo keeps
        /// whatever it had selected.
        /// </summary>
        private void SetPredictedItem(PredictedSetType type)
        {
            foreach (var item in predictedCombo.Items)
            {
                if (((PredictedSetItem) item).Type == type)
                {
                    predictedCombo.SelectedItem = item;
                    break;
                }
            }
        }
        /// <summary>
        /// Works the same way as SetPredictedItem, but for interpCombo and
        /// InterpretationSchemeItem.
        /// </summary>
        private void SetInterpScheme(InterpretationSource type)
        {
            foreach (var item in interpCombo.Items)
            {
                if (((InterpretationSchemeItem)item).Type == type)
                {
                    interpCombo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Handles both radio buttons. With region defaults chosen, the panel is disabled and the
        /// region list appears; with custom chosen, the panel is editable and the list is hidden.
        /// </summary>
        private void SettingsType_CheckChanged(object sender, EventArgs e)
        {
            settingsPanel.Enabled = !settingsTypeRegional.Checked;
            regionCombo.Visible = settingsTypeRegional.Checked;

        }

        /// <summary>
        /// Shows a warning and returns false at the first rule the checked parameter boxes break;
        /// otherwise returns true.
        /// </summary>
        public bool ValidateSettings()
        {
            // Only an exact match after trimming counts as the first version. A text such as
            // "V1.0" takes the other branch.
            bool isv1 = firmware.Trim().Equals("V1.00");
            int EnabledParams = CountEnabledParams();

            if (isv1)
            {
                // With first-version firmware, custom settings and NLHEP quality checks on, 1 to 3
                // parameters are allowed. For example, 4 checked boxes fail here.
                if ( (EnabledParams < 1 || EnabledParams > 3))
                {
                    if (!settingsTypeRegional.Checked)
                    {
                        if (nlhepQualityChecksCheckBox.Checked)
                        {
                            string message = string.Format(m_rm.GetString("PARAMS_ENABLED_ERROR_NLHEP"), 1, 3);
                            MessageBox.Show(message, m_rm.GetString("WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }

                // Checked whether or not NLHEP is on, as long as settings are custom. With NLHEP
                // off, 4 boxes pass and 5 fail. With region defaults, first-version firmware has
                // no count limit.
                if (!settingsTypeRegional.Checked && (EnabledParams < 1 || EnabledParams > 4))
                {
                    string message = string.Format(m_rm.GetString("PARAMS_ENABLED_ERROR"), 1, 4);
                    MessageBox.Show(message, m_rm.GetString("WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else
            {
                // Other firmware needs only one checked box, whatever the settings type. The 10 in
                // the message matches the number of boxes counted, so the count cannot exceed it.
                if (EnabledParams < 1)
                {
                    string message = string.Format(m_rm.GetString("PARAMS_ENABLED_ERROR"), 1, 10);
                    MessageBox.Show(message, m_rm.GetString("WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Counts the ten parameter boxes, including the hidden evCheckBox, giving a result from 0
        /// to 10.
        /// </summary>
        int CountEnabledParams()
        {
            int enabledParams = 0;
            if (fev1CheckBox.Checked)
                enabledParams++;

            if (fvcCheckBox.Checked)
                enabledParams++;

            if (fev6CheckBox.Checked)
                enabledParams++;

            if (fev1_fvcCheckBox.Checked)
                enabledParams++;

            if (fev1_fev6CheckBox.Checked)
                enabledParams++;

            if (pefCheckBox.Checked)
                enabledParams++;

            if (fef2575CheckBox.Checked)
                enabledParams++;

            if (fef25CheckBox.Checked)
                enabledParams++;

            if (fef75CheckBox.Checked)
                enabledParams++;

            if (evCheckBox.Checked)
                enabledParams++;

            return enabledParams;
        }


    }
}
