namespace SYLENIA.Properties
{
    /// <summary>
    /// User-scoped settings, kept between starts by Save().
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("radioButton_None")]
        public string Info_RB
        {
            get { return (string)this["Info_RB"]; }
            set { this["Info_RB"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("0")]
        public int Direction
        {
            get { return (int)this["Direction"]; }
            set { this["Direction"] = value; }
        }

        /// <summary>
        /// True shows temperatures in Celsius, false in Fahrenheit.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool SelectiveUnit
        {
            get { return (bool)this["SelectiveUnit"]; }
            set { this["SelectiveUnit"] = value; }
        }
    }
}
