using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Localization;
using SafetyManagers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Sets the program's settings and English dictionary up once for the test assembly, as the
    /// start does: the managers are singletons that read them once.
    /// </summary>
    internal static class TestSettings
    {
        internal static readonly ApplicationSettings Settings = new ApplicationSettings();

        internal static readonly CultureInfo English = new CultureInfo("en-US");

        [ModuleInitializer]
        internal static void Initialize()
        {
            Settings.EnableLog = "True";
            Settings.DiscoveryAddress = "127.0.0.1";
            SettingsManager.RequestSettings += () => Settings;
            LanguagesManager.Current.RegisterDictionary(English, new XmlLanguageDictionary(Path.Combine(AppContext.BaseDirectory, "Localization", "en-US.xml")));
            LanguagesManager.Current.SetCurrentLanguage(English);
        }
    }
}
