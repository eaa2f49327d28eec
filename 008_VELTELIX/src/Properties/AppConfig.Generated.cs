/*
 * Exposes the application's read-only configuration values through one shared Settings instance.
 * Each property looks up its value in the ApplicationSettingsBase indexer under its own name and
 * casts it to the declared type. When the configuration file gives no value, the
 * DefaultSettingValueAttribute text is used. On/off style options are stored as strings such as
 * "1" rather than booleans, so callers compare text. No setter exists, so values can be changed
 * only in the configuration file, not at runtime. Warning CS1591 (missing XML comment) is turned
 * off here and restored at the end.
 */
#pragma warning disable 1591

namespace VELTELIX.Properties {
    /// <summary>
    /// A strongly-typed application configuration file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the new instance so that reads from different threads go through one
        /// lock-guarded object, and the static initializer builds it once, the first time the class
        /// is used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller gets the same static instance, so all of them see the same loaded values.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped settings are read-only through this class; the string default "1" is
        /// returned as text and callers must compare it as a string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Configuration.ApplicationScopedSetting()]
        public string DisplayImportButton {
            get {
                // The indexer key must match a defined setting name exactly, because
                // ApplicationSettingsBase throws SettingsPropertyNotFoundException for an unknown
                // name.
                return ((string)(this["DisplayImportButton"]));
            }
        }
        
        /// <summary>
        /// The default is an empty string, so an unset value comes back as "" rather than null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Support {
            get {
                return ((string)(this["Support"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string WriteFileLog {
            get {
                return ((string)(this["WriteFileLog"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string DisplaySimulator {
            get {
                return ((string)(this["DisplaySimulator"]));
            }
        }
        
        /// <summary>
        /// The default is a seven-character string, and it is returned unchanged as text with no
        /// parsing here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("1111111")]
        public string DataInitUISetting {
            get {
                return ((string)(this["DataInitUISetting"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("示例餐饮")]
        public string OEM {
            get {
                return ((string)(this["OEM"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string SendOrderMode {
            get {
                return ((string)(this["SendOrderMode"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Release")]
        [global::System.Configuration.ApplicationScopedSetting()]
        public string RunMode {
            get {
                return ((string)(this["RunMode"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string AutoRefreshDishInfo {
            get {
                return ((string)(this["AutoRefreshDishInfo"]));
            }
        }
        
        /// <summary>
        /// The default is a whole connection string in a single setting, so a value in the
        /// configuration file replaces all of it rather than single parts.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=192.168.1.15;Initial Catalog=SampleTest;Persist Security Info=True;Us" +
            "er ID=dev;Password=<password>")]
        public string OEMDatabaseConnectString {
            get {
                return ((string)(this["OEMDatabaseConnectString"]));
            }
        }
        
        /// <summary>
        /// Unlike the string flags, this value is typed as int, and the indexer result is unboxed
        /// with a direct cast, giving 60 when nothing overrides the default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int AutoRefreshDishInfoInterval {
            get {
                return ((int)(this["AutoRefreshDishInfoInterval"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WebServiceLogPath {
            get {
                return ((string)(this["WebServiceLogPath"]));
            }
        }
        
        /// <summary>
        /// This is also an int setting, and it holds the number 30 by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int LogKeepDays {
            get {
                return ((int)(this["LogKeepDays"]));
            }
        }
        
        /// <summary>
        /// An empty default means that callers get "" unless the configuration file gives a title.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplicationTitle {
            get {
                return ((string)(this["ApplicationTitle"]));
            }
        }
        
        /// <summary>
        /// This setting also defaults to an empty string and is returned as stored, with no
        /// trimming or checking.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Department {
            get {
                return ((string)(this["Department"]));
            }
        }
    }
}

#pragma warning restore 1591
