namespace NorvaRix.Properties {
    
    /// <summary>
    ///   The user settings of both dialogs: their last size and position, zero until first saved.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size ToolDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["ToolDialogSize"]));
            }
            set {
                this["ToolDialogSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point ToolDialogPosition {
            get {
                return ((global::System.Drawing.Point)(this["ToolDialogPosition"]));
            }
            set {
                this["ToolDialogPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size TechnoDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["TechnoDialogSize"]));
            }
            set {
                this["TechnoDialogSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point TechnoDialogPosition {
            get {
                return ((global::System.Drawing.Point)(this["TechnoDialogPosition"]));
            }
            set {
                this["TechnoDialogPosition"] = value;
            }
        }
    }
}
