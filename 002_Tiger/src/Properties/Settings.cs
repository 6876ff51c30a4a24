namespace Tiger.Properties
{
    /// <summary>
    /// User settings of the program. WindowLocation and WindowSize have no default value on
    /// purpose: FormMain keeps its own placement while they are unset.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Point WindowLocation
        {
            get { return ((global::System.Drawing.Point)(this["WindowLocation"])); }
            set { this["WindowLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Size WindowSize
        {
            get { return ((global::System.Drawing.Size)(this["WindowSize"])); }
            set { this["WindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserId
        {
            get { return ((string)(this["UserId"])); }
            set { this["UserId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection GasTableView
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["GasTableView"])); }
            set { this["GasTableView"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAdvanced
        {
            get { return ((bool)(this["ShowAdvanced"])); }
            set { this["ShowAdvanced"] = value; }
        }
    }
}
