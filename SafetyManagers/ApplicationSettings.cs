using System.Configuration;

namespace SafetyManagers
{
    /// <summary>
    /// The program's settings, handed to <see cref="SettingsManager"/> through
    /// SettingsManager.RequestSettings. The names are those of SettingsManager.KnownProperties.
    /// </summary>
    public class ApplicationSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Name of the culture of the user interface.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string CurrentCulture
        {
            get { return (string)this["CurrentCulture"]; }
            set { this["CurrentCulture"] = value; }
        }

        /// <summary>
        /// "True" or "False": whether LogManager writes its log file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public string EnableLog
        {
            get { return (string)this["EnableLog"]; }
            set { this["EnableLog"] = value; }
        }

        /// <summary>
        /// "True" or "False": whether the password window shows the CRC32 of the typed passwords.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public string EnablePswWindowCRCViewer
        {
            get { return (string)this["EnablePswWindowCRCViewer"]; }
            set { this["EnablePswWindowCRCViewer"] = value; }
        }

        /// <summary>
        /// Address that the discovery request is sent to.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("255.255.255.255")]
        public string DiscoveryAddress
        {
            get { return (string)this["DiscoveryAddress"]; }
            set { this["DiscoveryAddress"] = value; }
        }
    }
}
