namespace WelraTia.Properties {
    
    // Mono writes a setting that still holds its default as an empty value, which then reads back as ""
    // (Jacinto6IP) instead of the default; each value is set to itself before a save so that it is written.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += delegate {
                foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
    }
}
