namespace MGM.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class MGMSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MGMSettings defaultInstance = ((MGMSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MGMSettings())));
        
        public static MGMSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ENCRYPTED_API_KEY_PLACEHOLDER")]
        public string UUID {
            get {
                return ((string)(this["UUID"]));
            }
        }
    }
}
