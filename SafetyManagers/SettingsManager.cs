/*
 * Keeps one lazily created application settings object, supplied by a handler of the static
 * RequestSettings event, and reads, writes and saves named values through that object.
 */
using System.Configuration;

namespace SafetyManagers
{
    public class SettingsManager
    {
        private ApplicationSettingsBase _currentSettings = null;

        public delegate ApplicationSettingsBase SettingsEventHandler();
        public static event SettingsEventHandler RequestSettings;

        private SettingsManager()
        {
            // Settings are requested only once, when Current is first read, so a handler
            // subscribed after that is never asked.
            requestSettings();
        }

        private static SettingsManager _instance = null;

        public static SettingsManager Current
        {
            get { return _instance ?? (_instance = new SettingsManager()); }
        }

        public object GetValue(string name)
        {
            // Until a handler has supplied settings, every name reads as null.
            if (_currentSettings != null)
            {
                return _currentSettings[name];
            }
            else
            {
                return null;
            }
        }

        private void requestSettings()
        {
            if (RequestSettings != null)
            {
                // With several handlers subscribed, only the value returned by the last one
                // invoked is kept.
                _currentSettings = RequestSettings();
            }
        }

        public void SetValue(string name, object value)
        {
            _currentSettings[name] = value;
        }

        public void Save()
        {
            _currentSettings.Save();
        }

        public struct KnownProperties
        {
            public const string CURRENT_CULTURE = "CurrentCulture";
            public const string ENABLE_LOG = "EnableLog";
            public const string ENABLE_CRC_VIEWER = "EnablePswWindowCRCViewer";
        }
    }
}
