namespace MicroSpirometerApp.Properties {
    
    
    /// <summary>
    ///   The program's user settings, kept in the user's configuration file by Save().
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowDeviceUpgrade {
            get {
                return ((bool)(this["AllowDeviceUpgrade"]));
            }
            set {
                this["AllowDeviceUpgrade"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowUploadToPdf {
            get {
                return ((bool)(this["AllowUploadToPdf"]));
            }
            set {
                this["AllowUploadToPdf"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowUploadToPrintPreview {
            get {
                return ((bool)(this["AllowUploadToPrintPreview"]));
            }
            set {
                this["AllowUploadToPrintPreview"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowUploadToScreen {
            get {
                return ((bool)(this["AllowUploadToScreen"]));
            }
            set {
                this["AllowUploadToScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/ErrorReporting/ErrorReporterPostBack.asp")]
        public string ErrorReporterUrl {
            get {
                return ((string)(this["ErrorReporterUrl"]));
            }
            set {
                this["ErrorReporterUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("English")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PathForPdf {
            get {
                return ((string)(this["PathForPdf"]));
            }
            set {
                this["PathForPdf"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Spirometry Report")]
        public string ReportDescription {
            get {
                return ((string)(this["ReportDescription"]));
            }
            set {
                this["ReportDescription"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportOnlyBestGraphs {
            get {
                return ((bool)(this["ReportOnlyBestGraphs"]));
            }
            set {
                this["ReportOnlyBestGraphs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Area")]
        public global::MicroSpirometerApp.Printing.PredictedDisplayEnum ReportPredictedDisplay {
            get {
                return ((global::MicroSpirometerApp.Printing.PredictedDisplayEnum)(this["ReportPredictedDisplay"]));
            }
            set {
                this["ReportPredictedDisplay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportRenderGreyScale {
            get {
                return ((bool)(this["ReportRenderGreyScale"]));
            }
            set {
                this["ReportRenderGreyScale"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportSumResultsLikeDevice {
            get {
                return ((bool)(this["ReportSumResultsLikeDevice"]));
            }
            set {
                this["ReportSumResultsLikeDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Micro I")]
        public string ReportTitle {
            get {
                return ((string)(this["ReportTitle"]));
            }
            set {
                this["ReportTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ReportVtTimeCompensationIncPoints {
            get {
                return ((int)(this["ReportVtTimeCompensationIncPoints"]));
            }
            set {
                this["ReportVtTimeCompensationIncPoints"] = value;
            }
        }
    }
}
