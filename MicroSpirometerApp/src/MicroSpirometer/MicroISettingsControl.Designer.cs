namespace MicroSpirometer
{
    partial class MicroISettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.generalSettingsLabel = new System.Windows.Forms.Label();
            this.spirometrySettingsLabel = new System.Windows.Forms.Label();
            this.dateFormatLabel = new System.Windows.Forms.Label();
            this.dateSeparatorLabel = new System.Windows.Forms.Label();
            this.heightUnitsLabel = new System.Windows.Forms.Label();
            this.weightUnitsLabel = new System.Windows.Forms.Label();
            this.pefUnitsLabel = new System.Windows.Forms.Label();
            this.predictedSetLabel = new System.Windows.Forms.Label();
            this.interpSchemeLabel = new System.Windows.Forms.Label();
            this.displayOptionsLabel = new System.Windows.Forms.Label();
            this.settingsTypeLabel = new System.Windows.Forms.Label();
            this.languageLabel = new System.Windows.Forms.Label();
            this.regionCombo = new System.Windows.Forms.ComboBox();
            this.languageCombo = new System.Windows.Forms.ComboBox();
            this.settingsTypeRegional = new System.Windows.Forms.RadioButton();
            this.settingsTypeCustom = new System.Windows.Forms.RadioButton();
            this.dateFormatCombo = new System.Windows.Forms.ComboBox();
            this.dateSepCombo = new System.Windows.Forms.ComboBox();
            this.heightUnitsCombo = new System.Windows.Forms.ComboBox();
            this.weightUnitsCombo = new System.Windows.Forms.ComboBox();
            this.interpCombo = new System.Windows.Forms.ComboBox();
            this.predictedCombo = new System.Windows.Forms.ComboBox();
            this.pefUnitsCombo = new System.Windows.Forms.ComboBox();
            this.fev1CheckBox = new System.Windows.Forms.CheckBox();
            this.fvcCheckBox = new System.Windows.Forms.CheckBox();
            this.fev1_fvcCheckBox = new System.Windows.Forms.CheckBox();
            this.fev1_fev6CheckBox = new System.Windows.Forms.CheckBox();
            this.pefCheckBox = new System.Windows.Forms.CheckBox();
            this.fef25CheckBox = new System.Windows.Forms.CheckBox();
            this.fef2575CheckBox = new System.Windows.Forms.CheckBox();
            this.fef75CheckBox = new System.Windows.Forms.CheckBox();
            this.graphDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.dailyCalibCheckBox = new System.Windows.Forms.CheckBox();
            this.nlhepQualityChecksCheckBox = new System.Windows.Forms.CheckBox();
            this.nlhelpDisplayRulesCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.allowQuickExamCheckBox = new System.Windows.Forms.CheckBox();
            this.variationTypeCombo = new System.Windows.Forms.ComboBox();
            this.variationDisplayTypeLabel = new System.Windows.Forms.Label();
            this.evCheckBox = new System.Windows.Forms.CheckBox();
            this.lineControl1 = new FenvoRo.WindowsForms.General.LineControl();
            this.hideShortBlowWarningCheckBox = new System.Windows.Forms.CheckBox();
            this.hideFev1FvcPercentPredictedCheckBox = new System.Windows.Forms.CheckBox();
            this.fev6CheckBox = new System.Windows.Forms.CheckBox();
            this.horizontalLineControl2 = new FenvoRo.WindowsForms.General.LineControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.horizontalLineControl3 = new FenvoRo.WindowsForms.General.LineControl();
            this.settingsPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // generalSettingsLabel
            // 
            this.generalSettingsLabel.AutoSize = true;
            this.generalSettingsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generalSettingsLabel.Location = new System.Drawing.Point(2, 1);
            this.generalSettingsLabel.Name = "generalSettingsLabel";
            this.generalSettingsLabel.Size = new System.Drawing.Size(102, 13);
            this.generalSettingsLabel.TabIndex = 1;
            this.generalSettingsLabel.Text = "General Settings";
            // 
            // spirometrySettingsLabel
            // 
            this.spirometrySettingsLabel.AutoSize = true;
            this.spirometrySettingsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spirometrySettingsLabel.Location = new System.Drawing.Point(2, 155);
            this.spirometrySettingsLabel.Name = "spirometrySettingsLabel";
            this.spirometrySettingsLabel.Size = new System.Drawing.Size(120, 13);
            this.spirometrySettingsLabel.TabIndex = 3;
            this.spirometrySettingsLabel.Text = "Spirometry Settings";
            // 
            // dateFormatLabel
            // 
            this.dateFormatLabel.Location = new System.Drawing.Point(13, 56);
            this.dateFormatLabel.Name = "dateFormatLabel";
            this.dateFormatLabel.Size = new System.Drawing.Size(196, 26);
            this.dateFormatLabel.TabIndex = 4;
            this.dateFormatLabel.Text = "Date Display Format:";
            // 
            // dateSeparatorLabel
            // 
            this.dateSeparatorLabel.Location = new System.Drawing.Point(13, 81);
            this.dateSeparatorLabel.Name = "dateSeparatorLabel";
            this.dateSeparatorLabel.Size = new System.Drawing.Size(196, 26);
            this.dateSeparatorLabel.TabIndex = 5;
            this.dateSeparatorLabel.Text = "Date Display Seperator:";
            // 
            // heightUnitsLabel
            // 
            this.heightUnitsLabel.Location = new System.Drawing.Point(13, 106);
            this.heightUnitsLabel.Name = "heightUnitsLabel";
            this.heightUnitsLabel.Size = new System.Drawing.Size(196, 26);
            this.heightUnitsLabel.TabIndex = 6;
            this.heightUnitsLabel.Text = "Height Units:";
            // 
            // weightUnitsLabel
            // 
            this.weightUnitsLabel.Location = new System.Drawing.Point(13, 131);
            this.weightUnitsLabel.Name = "weightUnitsLabel";
            this.weightUnitsLabel.Size = new System.Drawing.Size(196, 26);
            this.weightUnitsLabel.TabIndex = 7;
            this.weightUnitsLabel.Text = "Weight Units:";
            // 
            // pefUnitsLabel
            // 
            this.pefUnitsLabel.AutoSize = true;
            this.pefUnitsLabel.Location = new System.Drawing.Point(16, 231);
            this.pefUnitsLabel.Name = "pefUnitsLabel";
            this.pefUnitsLabel.Size = new System.Drawing.Size(56, 13);
            this.pefUnitsLabel.TabIndex = 8;
            this.pefUnitsLabel.Text = "PEF Units:";
            // 
            // predictedSetLabel
            // 
            this.predictedSetLabel.AutoSize = true;
            this.predictedSetLabel.Location = new System.Drawing.Point(16, 206);
            this.predictedSetLabel.Name = "predictedSetLabel";
            this.predictedSetLabel.Size = new System.Drawing.Size(75, 13);
            this.predictedSetLabel.TabIndex = 9;
            this.predictedSetLabel.Text = "Predicted Set:";
            // 
            // interpSchemeLabel
            // 
            this.interpSchemeLabel.AutoSize = true;
            this.interpSchemeLabel.Location = new System.Drawing.Point(16, 181);
            this.interpSchemeLabel.Name = "interpSchemeLabel";
            this.interpSchemeLabel.Size = new System.Drawing.Size(119, 13);
            this.interpSchemeLabel.TabIndex = 10;
            this.interpSchemeLabel.Text = "Interpretation Scheme:";
            // 
            // displayOptionsLabel
            // 
            this.displayOptionsLabel.AutoSize = true;
            this.displayOptionsLabel.Location = new System.Drawing.Point(18, 264);
            this.displayOptionsLabel.Name = "displayOptionsLabel";
            this.displayOptionsLabel.Size = new System.Drawing.Size(85, 13);
            this.displayOptionsLabel.TabIndex = 13;
            this.displayOptionsLabel.Text = "Display Options:";
            // 
            // settingsTypeLabel
            // 
            this.settingsTypeLabel.AutoSize = true;
            this.settingsTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsTypeLabel.Location = new System.Drawing.Point(16, 4);
            this.settingsTypeLabel.Name = "settingsTypeLabel";
            this.settingsTypeLabel.Size = new System.Drawing.Size(86, 13);
            this.settingsTypeLabel.TabIndex = 18;
            this.settingsTypeLabel.Text = "Settings Type";
            // 
            // languageLabel
            // 
            this.languageLabel.Location = new System.Drawing.Point(13, 31);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(196, 26);
            this.languageLabel.TabIndex = 20;
            this.languageLabel.Text = "Language:";
            // 
            // regionCombo
            // 
            this.regionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regionCombo.FormattingEnabled = true;
            this.regionCombo.Location = new System.Drawing.Point(207, 3);
            this.regionCombo.Name = "regionCombo";
            this.regionCombo.Size = new System.Drawing.Size(204, 21);
            this.regionCombo.TabIndex = 2;
            this.regionCombo.Visible = false;
            // 
            // languageCombo
            // 
            this.languageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageCombo.FormattingEnabled = true;
            this.languageCombo.Location = new System.Drawing.Point(213, 28);
            this.languageCombo.Name = "languageCombo";
            this.languageCombo.Size = new System.Drawing.Size(204, 21);
            this.languageCombo.TabIndex = 0;
            // 
            // settingsTypeRegional
            // 
            this.settingsTypeRegional.AutoSize = true;
            this.settingsTypeRegional.Location = new System.Drawing.Point(70, 3);
            this.settingsTypeRegional.Name = "settingsTypeRegional";
            this.settingsTypeRegional.Size = new System.Drawing.Size(131, 17);
            this.settingsTypeRegional.TabIndex = 1;
            this.settingsTypeRegional.Text = "Apply Region Defaults";
            this.settingsTypeRegional.UseVisualStyleBackColor = true;
            this.settingsTypeRegional.CheckedChanged += new System.EventHandler(this.SettingsType_CheckChanged);
            // 
            // settingsTypeCustom
            // 
            this.settingsTypeCustom.AutoSize = true;
            this.settingsTypeCustom.Checked = true;
            this.settingsTypeCustom.Location = new System.Drawing.Point(3, 3);
            this.settingsTypeCustom.Name = "settingsTypeCustom";
            this.settingsTypeCustom.Size = new System.Drawing.Size(61, 17);
            this.settingsTypeCustom.TabIndex = 0;
            this.settingsTypeCustom.TabStop = true;
            this.settingsTypeCustom.Text = "Custom";
            this.settingsTypeCustom.UseVisualStyleBackColor = true;
            this.settingsTypeCustom.CheckedChanged += new System.EventHandler(this.SettingsType_CheckChanged);
            // 
            // dateFormatCombo
            // 
            this.dateFormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateFormatCombo.FormattingEnabled = true;
            this.dateFormatCombo.Location = new System.Drawing.Point(213, 53);
            this.dateFormatCombo.Name = "dateFormatCombo";
            this.dateFormatCombo.Size = new System.Drawing.Size(204, 21);
            this.dateFormatCombo.TabIndex = 1;
            // 
            // dateSepCombo
            // 
            this.dateSepCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dateSepCombo.FormattingEnabled = true;
            this.dateSepCombo.Location = new System.Drawing.Point(213, 78);
            this.dateSepCombo.Name = "dateSepCombo";
            this.dateSepCombo.Size = new System.Drawing.Size(204, 21);
            this.dateSepCombo.TabIndex = 2;
            // 
            // heightUnitsCombo
            // 
            this.heightUnitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.heightUnitsCombo.FormattingEnabled = true;
            this.heightUnitsCombo.Location = new System.Drawing.Point(213, 103);
            this.heightUnitsCombo.Name = "heightUnitsCombo";
            this.heightUnitsCombo.Size = new System.Drawing.Size(204, 21);
            this.heightUnitsCombo.TabIndex = 3;
            // 
            // weightUnitsCombo
            // 
            this.weightUnitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weightUnitsCombo.FormattingEnabled = true;
            this.weightUnitsCombo.Location = new System.Drawing.Point(213, 128);
            this.weightUnitsCombo.Name = "weightUnitsCombo";
            this.weightUnitsCombo.Size = new System.Drawing.Size(204, 21);
            this.weightUnitsCombo.TabIndex = 4;
            // 
            // interpCombo
            // 
            this.interpCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interpCombo.FormattingEnabled = true;
            this.interpCombo.Location = new System.Drawing.Point(213, 178);
            this.interpCombo.Name = "interpCombo";
            this.interpCombo.Size = new System.Drawing.Size(204, 21);
            this.interpCombo.TabIndex = 5;
            // 
            // predictedCombo
            // 
            this.predictedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.predictedCombo.FormattingEnabled = true;
            this.predictedCombo.Location = new System.Drawing.Point(213, 204);
            this.predictedCombo.Name = "predictedCombo";
            this.predictedCombo.Size = new System.Drawing.Size(204, 21);
            this.predictedCombo.TabIndex = 6;
            // 
            // pefUnitsCombo
            // 
            this.pefUnitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pefUnitsCombo.FormattingEnabled = true;
            this.pefUnitsCombo.Location = new System.Drawing.Point(213, 231);
            this.pefUnitsCombo.Name = "pefUnitsCombo";
            this.pefUnitsCombo.Size = new System.Drawing.Size(204, 21);
            this.pefUnitsCombo.TabIndex = 7;
            // 
            // fev1CheckBox
            // 
            this.fev1CheckBox.AutoSize = true;
            this.fev1CheckBox.Location = new System.Drawing.Point(215, 264);
            this.fev1CheckBox.Name = "fev1CheckBox";
            this.fev1CheckBox.Size = new System.Drawing.Size(50, 17);
            this.fev1CheckBox.TabIndex = 8;
            this.fev1CheckBox.Text = "FEV1";
            this.fev1CheckBox.UseVisualStyleBackColor = true;
            // 
            // fvcCheckBox
            // 
            this.fvcCheckBox.AutoSize = true;
            this.fvcCheckBox.Location = new System.Drawing.Point(279, 264);
            this.fvcCheckBox.Name = "fvcCheckBox";
            this.fvcCheckBox.Size = new System.Drawing.Size(45, 17);
            this.fvcCheckBox.TabIndex = 9;
            this.fvcCheckBox.Text = "FVC";
            this.fvcCheckBox.UseVisualStyleBackColor = true;
            // 
            // fev1_fvcCheckBox
            // 
            this.fev1_fvcCheckBox.AutoSize = true;
            this.fev1_fvcCheckBox.Location = new System.Drawing.Point(344, 263);
            this.fev1_fvcCheckBox.Name = "fev1_fvcCheckBox";
            this.fev1_fvcCheckBox.Size = new System.Drawing.Size(73, 17);
            this.fev1_fvcCheckBox.TabIndex = 10;
            this.fev1_fvcCheckBox.Text = "FEV1/FVC";
            this.fev1_fvcCheckBox.UseVisualStyleBackColor = true;
            // 
            // fev1_fev6CheckBox
            // 
            this.fev1_fev6CheckBox.AutoSize = true;
            this.fev1_fev6CheckBox.Location = new System.Drawing.Point(344, 286);
            this.fev1_fev6CheckBox.Name = "fev1_fev6CheckBox";
            this.fev1_fev6CheckBox.Size = new System.Drawing.Size(78, 17);
            this.fev1_fev6CheckBox.TabIndex = 14;
            this.fev1_fev6CheckBox.Text = "FEV1/FEV6";
            this.fev1_fev6CheckBox.UseVisualStyleBackColor = true;
            // 
            // pefCheckBox
            // 
            this.pefCheckBox.AutoSize = true;
            this.pefCheckBox.Location = new System.Drawing.Point(215, 287);
            this.pefCheckBox.Name = "pefCheckBox";
            this.pefCheckBox.Size = new System.Drawing.Size(44, 17);
            this.pefCheckBox.TabIndex = 12;
            this.pefCheckBox.Text = "PEF";
            this.pefCheckBox.UseVisualStyleBackColor = true;
            // 
            // fef25CheckBox
            // 
            this.fef25CheckBox.AutoSize = true;
            this.fef25CheckBox.Location = new System.Drawing.Point(215, 310);
            this.fef25CheckBox.Name = "fef25CheckBox";
            this.fef25CheckBox.Size = new System.Drawing.Size(56, 17);
            this.fef25CheckBox.TabIndex = 15;
            this.fef25CheckBox.Text = "FEF25";
            this.fef25CheckBox.UseVisualStyleBackColor = true;
            // 
            // fef2575CheckBox
            // 
            this.fef2575CheckBox.AutoSize = true;
            this.fef2575CheckBox.Location = new System.Drawing.Point(344, 309);
            this.fef2575CheckBox.Name = "fef2575CheckBox";
            this.fef2575CheckBox.Size = new System.Drawing.Size(72, 17);
            this.fef2575CheckBox.TabIndex = 17;
            this.fef2575CheckBox.Text = "FEF25-75";
            this.fef2575CheckBox.UseVisualStyleBackColor = true;
            // 
            // fef75CheckBox
            // 
            this.fef75CheckBox.AutoSize = true;
            this.fef75CheckBox.Location = new System.Drawing.Point(279, 310);
            this.fef75CheckBox.Name = "fef75CheckBox";
            this.fef75CheckBox.Size = new System.Drawing.Size(56, 17);
            this.fef75CheckBox.TabIndex = 16;
            this.fef75CheckBox.Text = "FEF75";
            this.fef75CheckBox.UseVisualStyleBackColor = true;
            // 
            // graphDisplayCheckBox
            // 
            this.graphDisplayCheckBox.AutoSize = true;
            this.graphDisplayCheckBox.Location = new System.Drawing.Point(432, 263);
            this.graphDisplayCheckBox.Name = "graphDisplayCheckBox";
            this.graphDisplayCheckBox.Size = new System.Drawing.Size(118, 17);
            this.graphDisplayCheckBox.TabIndex = 11;
            this.graphDisplayCheckBox.Text = "Flow-Volume Graph";
            this.graphDisplayCheckBox.UseVisualStyleBackColor = true;
            this.graphDisplayCheckBox.Visible = false;
            // 
            // dailyCalibCheckBox
            // 
            this.dailyCalibCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.dailyCalibCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dailyCalibCheckBox.Location = new System.Drawing.Point(19, 411);
            this.dailyCalibCheckBox.Name = "dailyCalibCheckBox";
            this.dailyCalibCheckBox.Size = new System.Drawing.Size(293, 37);
            this.dailyCalibCheckBox.TabIndex = 22;
            this.dailyCalibCheckBox.Text = "Show Daily Calibration Check Warning:";
            this.dailyCalibCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.dailyCalibCheckBox.UseVisualStyleBackColor = true;
            // 
            // nlhepQualityChecksCheckBox
            // 
            this.nlhepQualityChecksCheckBox.AutoSize = true;
            this.nlhepQualityChecksCheckBox.Location = new System.Drawing.Point(318, 388);
            this.nlhepQualityChecksCheckBox.Name = "nlhepQualityChecksCheckBox";
            this.nlhepQualityChecksCheckBox.Size = new System.Drawing.Size(168, 17);
            this.nlhepQualityChecksCheckBox.TabIndex = 24;
            this.nlhepQualityChecksCheckBox.Text = "Display NLHEP Quality Checks";
            this.nlhepQualityChecksCheckBox.UseVisualStyleBackColor = true;
            // 
            // nlhelpDisplayRulesCheckBox
            // 
            this.nlhelpDisplayRulesCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.nlhelpDisplayRulesCheckBox.Location = new System.Drawing.Point(318, 411);
            this.nlhelpDisplayRulesCheckBox.Name = "nlhelpDisplayRulesCheckBox";
            this.nlhelpDisplayRulesCheckBox.Size = new System.Drawing.Size(247, 37);
            this.nlhelpDisplayRulesCheckBox.TabIndex = 25;
            this.nlhelpDisplayRulesCheckBox.Text = "Use NLHEP Display Rules";
            this.nlhelpDisplayRulesCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.nlhelpDisplayRulesCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingsPanel
            // 
            this.settingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsPanel.Controls.Add(this.allowQuickExamCheckBox);
            this.settingsPanel.Controls.Add(this.variationTypeCombo);
            this.settingsPanel.Controls.Add(this.variationDisplayTypeLabel);
            this.settingsPanel.Controls.Add(this.evCheckBox);
            this.settingsPanel.Controls.Add(this.lineControl1);
            this.settingsPanel.Controls.Add(this.hideShortBlowWarningCheckBox);
            this.settingsPanel.Controls.Add(this.hideFev1FvcPercentPredictedCheckBox);
            this.settingsPanel.Controls.Add(this.fev6CheckBox);
            this.settingsPanel.Controls.Add(this.nlhelpDisplayRulesCheckBox);
            this.settingsPanel.Controls.Add(this.nlhepQualityChecksCheckBox);
            this.settingsPanel.Controls.Add(this.dailyCalibCheckBox);
            this.settingsPanel.Controls.Add(this.graphDisplayCheckBox);
            this.settingsPanel.Controls.Add(this.fef75CheckBox);
            this.settingsPanel.Controls.Add(this.fef2575CheckBox);
            this.settingsPanel.Controls.Add(this.fef25CheckBox);
            this.settingsPanel.Controls.Add(this.pefCheckBox);
            this.settingsPanel.Controls.Add(this.fev1_fev6CheckBox);
            this.settingsPanel.Controls.Add(this.fev1_fvcCheckBox);
            this.settingsPanel.Controls.Add(this.fvcCheckBox);
            this.settingsPanel.Controls.Add(this.fev1CheckBox);
            this.settingsPanel.Controls.Add(this.pefUnitsCombo);
            this.settingsPanel.Controls.Add(this.predictedCombo);
            this.settingsPanel.Controls.Add(this.interpCombo);
            this.settingsPanel.Controls.Add(this.weightUnitsCombo);
            this.settingsPanel.Controls.Add(this.heightUnitsCombo);
            this.settingsPanel.Controls.Add(this.dateSepCombo);
            this.settingsPanel.Controls.Add(this.dateFormatCombo);
            this.settingsPanel.Controls.Add(this.languageCombo);
            this.settingsPanel.Controls.Add(this.languageLabel);
            this.settingsPanel.Controls.Add(this.displayOptionsLabel);
            this.settingsPanel.Controls.Add(this.interpSchemeLabel);
            this.settingsPanel.Controls.Add(this.predictedSetLabel);
            this.settingsPanel.Controls.Add(this.pefUnitsLabel);
            this.settingsPanel.Controls.Add(this.weightUnitsLabel);
            this.settingsPanel.Controls.Add(this.heightUnitsLabel);
            this.settingsPanel.Controls.Add(this.dateSeparatorLabel);
            this.settingsPanel.Controls.Add(this.dateFormatLabel);
            this.settingsPanel.Controls.Add(this.horizontalLineControl2);
            this.settingsPanel.Controls.Add(this.spirometrySettingsLabel);
            this.settingsPanel.Controls.Add(this.generalSettingsLabel);
            this.settingsPanel.Location = new System.Drawing.Point(14, 58);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Size = new System.Drawing.Size(577, 451);
            this.settingsPanel.TabIndex = 1;
            // 
            // allowQuickExamCheckBox
            // 
            this.allowQuickExamCheckBox.AutoSize = true;
            this.allowQuickExamCheckBox.Location = new System.Drawing.Point(318, 365);
            this.allowQuickExamCheckBox.Name = "allowQuickExamCheckBox";
            this.allowQuickExamCheckBox.Size = new System.Drawing.Size(109, 17);
            this.allowQuickExamCheckBox.TabIndex = 23;
            this.allowQuickExamCheckBox.Text = "Allow Quick Exam";
            this.allowQuickExamCheckBox.UseVisualStyleBackColor = true;
            // 
            // variationTypeCombo
            // 
            this.variationTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.variationTypeCombo.FormattingEnabled = true;
            this.variationTypeCombo.Location = new System.Drawing.Point(215, 333);
            this.variationTypeCombo.Name = "variationTypeCombo";
            this.variationTypeCombo.Size = new System.Drawing.Size(204, 21);
            this.variationTypeCombo.TabIndex = 19;
            // 
            // variationDisplayTypeLabel
            // 
            this.variationDisplayTypeLabel.Location = new System.Drawing.Point(18, 336);
            this.variationDisplayTypeLabel.Name = "variationDisplayTypeLabel";
            this.variationDisplayTypeLabel.Size = new System.Drawing.Size(191, 26);
            this.variationDisplayTypeLabel.TabIndex = 52;
            this.variationDisplayTypeLabel.Text = "Variation \r\nDisplay Type:";
            // 
            // evCheckBox
            // 
            this.evCheckBox.AutoSize = true;
            this.evCheckBox.Location = new System.Drawing.Point(432, 309);
            this.evCheckBox.Name = "evCheckBox";
            this.evCheckBox.Size = new System.Drawing.Size(38, 17);
            this.evCheckBox.TabIndex = 18;
            this.evCheckBox.Text = "EV";
            this.evCheckBox.UseVisualStyleBackColor = true;
            this.evCheckBox.Visible = false;
            // 
            // lineControl1
            // 
            this.lineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lineControl1.ForeColor = System.Drawing.Color.DarkGray;
            this.lineControl1.Location = new System.Drawing.Point(4, 17);
            this.lineControl1.Margin = new System.Windows.Forms.Padding(0);
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.Size = new System.Drawing.Size(564, 1);
            this.lineControl1.TabIndex = 50;
            this.lineControl1.TabStop = false;
            // 
            // hideShortBlowWarningCheckBox
            // 
            this.hideShortBlowWarningCheckBox.AutoSize = true;
            this.hideShortBlowWarningCheckBox.Location = new System.Drawing.Point(19, 388);
            this.hideShortBlowWarningCheckBox.Name = "hideShortBlowWarningCheckBox";
            this.hideShortBlowWarningCheckBox.Size = new System.Drawing.Size(144, 17);
            this.hideShortBlowWarningCheckBox.TabIndex = 21;
            this.hideShortBlowWarningCheckBox.Text = "Hide Short Blow Warning";
            this.hideShortBlowWarningCheckBox.UseVisualStyleBackColor = true;
            // 
            // hideFev1FvcPercentPredictedCheckBox
            // 
            this.hideFev1FvcPercentPredictedCheckBox.AutoSize = true;
            this.hideFev1FvcPercentPredictedCheckBox.Location = new System.Drawing.Point(19, 365);
            this.hideFev1FvcPercentPredictedCheckBox.Name = "hideFev1FvcPercentPredictedCheckBox";
            this.hideFev1FvcPercentPredictedCheckBox.Size = new System.Drawing.Size(156, 17);
            this.hideFev1FvcPercentPredictedCheckBox.TabIndex = 20;
            this.hideFev1FvcPercentPredictedCheckBox.Text = "Hide FEV1/FVC %Predicted";
            this.hideFev1FvcPercentPredictedCheckBox.UseVisualStyleBackColor = true;
            // 
            // fev6CheckBox
            // 
            this.fev6CheckBox.AutoSize = true;
            this.fev6CheckBox.Location = new System.Drawing.Point(279, 287);
            this.fev6CheckBox.Name = "fev6CheckBox";
            this.fev6CheckBox.Size = new System.Drawing.Size(50, 17);
            this.fev6CheckBox.TabIndex = 13;
            this.fev6CheckBox.Text = "FEV6";
            this.fev6CheckBox.UseVisualStyleBackColor = true;
            // 
            // horizontalLineControl2
            // 
            this.horizontalLineControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalLineControl2.ForeColor = System.Drawing.Color.DarkGray;
            this.horizontalLineControl2.Location = new System.Drawing.Point(5, 171);
            this.horizontalLineControl2.Margin = new System.Windows.Forms.Padding(0);
            this.horizontalLineControl2.Name = "horizontalLineControl2";
            this.horizontalLineControl2.Size = new System.Drawing.Size(564, 1);
            this.horizontalLineControl2.TabIndex = 2;
            this.horizontalLineControl2.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.settingsTypeCustom);
            this.flowLayoutPanel1.Controls.Add(this.settingsTypeRegional);
            this.flowLayoutPanel1.Controls.Add(this.regionCombo);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(19, 24);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(580, 28);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // horizontalLineControl3
            // 
            this.horizontalLineControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalLineControl3.ForeColor = System.Drawing.Color.DarkGray;
            this.horizontalLineControl3.Location = new System.Drawing.Point(19, 20);
            this.horizontalLineControl3.Margin = new System.Windows.Forms.Padding(0);
            this.horizontalLineControl3.Name = "horizontalLineControl3";
            this.horizontalLineControl3.Size = new System.Drawing.Size(564, 1);
            this.horizontalLineControl3.TabIndex = 17;
            this.horizontalLineControl3.TabStop = false;
            // 
            // MicroISettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.settingsPanel);
            this.Controls.Add(this.horizontalLineControl3);
            this.Controls.Add(this.settingsTypeLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MicroISettingsControl";
            this.Size = new System.Drawing.Size(602, 522);
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label generalSettingsLabel;
        private FenvoRo.WindowsForms.General.LineControl horizontalLineControl2;
        private System.Windows.Forms.Label spirometrySettingsLabel;
        private System.Windows.Forms.Label dateFormatLabel;
        private System.Windows.Forms.Label dateSeparatorLabel;
        private System.Windows.Forms.Label heightUnitsLabel;
        private System.Windows.Forms.Label weightUnitsLabel;
        private System.Windows.Forms.Label pefUnitsLabel;
        private System.Windows.Forms.Label predictedSetLabel;
        private System.Windows.Forms.Label interpSchemeLabel;
        private System.Windows.Forms.Label displayOptionsLabel;
        private FenvoRo.WindowsForms.General.LineControl horizontalLineControl3;
        private System.Windows.Forms.Label settingsTypeLabel;
        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.ComboBox regionCombo;
        private System.Windows.Forms.ComboBox languageCombo;
        private System.Windows.Forms.RadioButton settingsTypeRegional;
        private System.Windows.Forms.RadioButton settingsTypeCustom;
        private System.Windows.Forms.ComboBox dateFormatCombo;
        private System.Windows.Forms.ComboBox dateSepCombo;
        private System.Windows.Forms.ComboBox heightUnitsCombo;
        private System.Windows.Forms.ComboBox weightUnitsCombo;
        private System.Windows.Forms.ComboBox interpCombo;
        private System.Windows.Forms.ComboBox predictedCombo;
        private System.Windows.Forms.ComboBox pefUnitsCombo;
        private System.Windows.Forms.CheckBox fev1CheckBox;
        private System.Windows.Forms.CheckBox fvcCheckBox;
        private System.Windows.Forms.CheckBox fev1_fvcCheckBox;
        private System.Windows.Forms.CheckBox fev1_fev6CheckBox;
        private System.Windows.Forms.CheckBox pefCheckBox;
        private System.Windows.Forms.CheckBox fef25CheckBox;
        private System.Windows.Forms.CheckBox fef2575CheckBox;
        private System.Windows.Forms.CheckBox fef75CheckBox;
        private System.Windows.Forms.CheckBox graphDisplayCheckBox;
        private System.Windows.Forms.CheckBox dailyCalibCheckBox;
        private System.Windows.Forms.CheckBox nlhepQualityChecksCheckBox;
        private System.Windows.Forms.CheckBox nlhelpDisplayRulesCheckBox;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.CheckBox fev6CheckBox;
        private System.Windows.Forms.CheckBox hideFev1FvcPercentPredictedCheckBox;
        private System.Windows.Forms.CheckBox hideShortBlowWarningCheckBox;
        private FenvoRo.WindowsForms.General.LineControl lineControl1;
        private System.Windows.Forms.CheckBox evCheckBox;
        private System.Windows.Forms.ComboBox variationTypeCombo;
        private System.Windows.Forms.Label variationDisplayTypeLabel;
        private System.Windows.Forms.CheckBox allowQuickExamCheckBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;


    }
}
