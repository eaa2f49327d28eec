namespace telveDor.Properties {
    
    
    /// <summary>
    /// Settings of the parameterless dbDataContext(). The connection string is read from the host's
    /// config under connectionStrings "telveDor.Properties.Settings.iMenuDeveloperConnectionString5";
    /// the default points at a local server.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=127.0.0.1;Initial Catalog=iMenuDeveloper;Integrated Security=True")]
        public string iMenuDeveloperConnectionString5 {
            get {
                return ((string)(this["iMenuDeveloperConnectionString5"]));
            }
        }
    }
}
