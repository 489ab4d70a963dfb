/*
 * Checks the settings, log, language and user singletons as TestSettings has set them up. Settings
 * pass through to the shared ApplicationSettings, the log writes only while enabled and able to
 * open its file, dictionaries follow the current culture, and login checks the password. Tests
 * that change the language or a setting set it back, since the singletons outlive each test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using HelpOnLine;
using Localization;
using SafetyManagers;
using SafetyManagers.UserManager;
using SafetySystemModel;
using Xunit;

namespace Tests
{
    public class ManagersTests
    {
        /// <summary>
        /// Reaches the log's switch and file, which LogManager keeps for its subclasses.
        /// </summary>
        private class LogAccess : LogManager
        {
            public static bool Enabled { set { logEnabled = value; } }

            /// <summary>
            /// Closes the log and holds its file, so that the next Instance cannot open it.
            /// </summary>
            public static FileStream Hold()
            {
                // Closing the stream and clearing _instance makes the next LogManager.Instance
                // build a new log that must reopen logFileName; FileShare.None keeps that open
                // from succeeding while the returned stream lives.
                logFileStream.Dispose();
                logFileStream = null;
                _instance = null;
                return new FileStream(logFileName, FileMode.Open, FileAccess.Read, FileShare.None);
            }

            public static void Release()
            {
                // Clears the instance again once the hold is dropped, so the next Instance reopens
                // the file normally.
                _instance = null;
            }

            public static string Read()
            {
                // FileShare.ReadWrite lets this read succeed while the log still has the file
                // open.
                using (StreamReader reader = new StreamReader(new FileStream(logFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        [Fact]
        public void SettingsManagerReadsAndWritesTheProgramSettings()
        {
            SettingsManager.Current.SetValue(SettingsManager.KnownProperties.ENABLE_CRC_VIEWER, "True");

            // SetValue lands in the ApplicationSettings object that TestSettings hands out, so its
            // property shows the new value.
            Assert.Equal("True", TestSettings.Settings.EnablePswWindowCRCViewer);
            Assert.Equal("127.0.0.1", SettingsManager.Current.GetValue("DiscoveryAddress"));
            SettingsManager.Current.SetValue(SettingsManager.KnownProperties.ENABLE_CRC_VIEWER, "False");
        }

        [Fact]
        public void LogAppendsATimeStampedLineOnlyWhileEnabled()
        {
            // Fresh GUIDs cannot match lines left in the file by earlier runs.
            string enabledLine = Guid.NewGuid().ToString();
            string disabledLine = Guid.NewGuid().ToString();

            LogManager.Instance.persistentAndVolatileLog(enabledLine);
            LogAccess.Enabled = false;
            LogManager.Instance.persistentAndVolatileLog(disabledLine);
            LogAccess.Enabled = true;
            string heldLine = Guid.NewGuid().ToString();
            using (LogAccess.Hold())
            {
                // The log cannot open the held file, and the call must still not throw.
                LogManager.Instance.persistentAndVolatileLog(heldLine);
            }
            LogAccess.Release();

            string log = LogAccess.Read();
            // Each line starts with a bracketed stamp followed by a colon and a space.
            Assert.Matches(@"\[[^\]]+\]: " + enabledLine, log);
            Assert.DoesNotContain(disabledLine, log);
            Assert.DoesNotContain(heldLine, log);
        }

        [Fact]
        public void LanguagesTranslateAndSwitchCulture()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Dictionary><Entry ValueId=\"Programming.Button.WriteReport\" PropertyId=\"Content\">Scrivi</Entry></Dictionary>");
            CultureInfo italian = new CultureInfo("it-IT");
            LanguagesManager.Current.RegisterDictionary(italian, new XmlLanguageDictionary(file));

            // English is still current, so the text comes from en-US.xml; an unknown key returns
            // the given default.
            Assert.Equal("Write report", LanguagesManager.Current.Translate("Programming.Button.WriteReport", "Content"));
            Assert.Equal("fallback", LanguagesManager.Current.Translate("No.Such.Key", "Content", "fallback"));

            LanguagesManager.Current.SetCurrentLanguage(italian);
            try
            {
                Assert.Equal("Scrivi", LanguageDictionary.CurrentDictionary.Translate<string>("Programming.Button.WriteReport", "Content"));
                Assert.Equal(italian, HelpOnLineContext.Current.Culture);
                Assert.Equal("it-IT", SettingsManager.Current.GetValue(SettingsManager.KnownProperties.CURRENT_CULTURE));
                Assert.Contains(italian, LanguagesManager.Current.Cultures);
            }
            finally
            {
                // Restores English for later tests even if an assertion fails.
                LanguagesManager.Current.SetCurrentLanguage(TestSettings.English);
            }
        }

        [Fact]
        public void LoginNeedsTheUsersPassword()
        {
            User administrator = UserManager.Instance.Users.Single(user => user.Name == "Administrator");

            // A wrong password throws, and CurrentUser is set only by a login with the right one.
            Assert.Throws<UserPasswordNotValidException>(() => UserManager.Instance.UserLogin(administrator, "wrong"));
            UserManager.Instance.UserLogin(administrator, "admin");

            Assert.Same(administrator, UserManager.Instance.CurrentUser);
        }
    }
}
