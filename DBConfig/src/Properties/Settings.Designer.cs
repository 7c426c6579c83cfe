namespace DBConfig.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Localhost#127.0.0.1")]
        public string AutoCompleteHashSeparatedHostList {
            get {
                return ((string)(this["AutoCompleteHashSeparatedHostList"]));
            }
            set {
                this["AutoCompleteHashSeparatedHostList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sa")]
        public string AutoCompleteHashSeparatedUserList {
            get {
                return ((string)(this["AutoCompleteHashSeparatedUserList"]));
            }
            set {
                this["AutoCompleteHashSeparatedUserList"] = value;
            }
        }
    }
}
