/*
 * Keeps the program's user-scoped settings in one shared instance, reached through Default. Each
 * property reads and writes the base class indexer under a key equal to its own name, so renaming
 * a property means renaming that key string too, or the stored value is lost.
 */
namespace Tiger.Properties
{
    /// <summary>
    /// User settings of the program. WindowLocation and WindowSize have no default value on
    /// purpose: FormMain keeps its own placement while they are unset, when their getters throw
    /// NullReferenceException (as .NET's unbox of the unset value does; Mono would give 0,0).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes through Default are locked
        /// across threads. Every caller shares this one object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Point WindowLocation
        {
            // The indexer is read first, so PropertyValues holds this property's entry by the time
            // UsingDefaultValue is checked.
            get { object value = this["WindowLocation"]; return ((global::System.Drawing.Point)(PropertyValues["WindowLocation"].UsingDefaultValue ? null : value)); }
            set { this["WindowLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Size WindowSize
        {
            get { object value = this["WindowSize"]; return ((global::System.Drawing.Size)(PropertyValues["WindowSize"].UsingDefaultValue ? null : value)); }
            set { this["WindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserId
        {
            get { return ((string)(this["UserId"])); }
            set { this["UserId"] = value; }
        }

        /// <summary>
        /// There is no default attribute here, so the collection stays null until a value is saved.
        /// UCSnapshots passes it as it stands to CtlGasTable.Init.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection GasTableView
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GasTableView"])); }
            set { this["GasTableView"] = value; }
        }

        /// <summary>
        /// The provider converts the "False" string, so the setting reads false until the user
        /// changes it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAdvanced
        {
            get { return ((bool)(this["ShowAdvanced"])); }
            set { this["ShowAdvanced"] = value; }
        }
    }
}
