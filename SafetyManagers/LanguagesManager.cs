using Localization;
using System.Collections.Generic;
using System.Globalization;

namespace SafetyManagers
{
    public class LanguagesManager
    {
        /// <summary>
        /// Created lazily without locking, so the first access is expected on a single thread.
        /// </summary>
        private static LanguagesManager _instance;

        private LanguagesManager()
        {
        }

        public static LanguagesManager Current
        {
            // Returns the same instance on every later call once one has been created.
            get { return _instance ?? (_instance = new LanguagesManager()); }
        }

        /// <summary>
        /// Allow to get all the currently available cultures
        /// </summary>
        public IEnumerable<CultureInfo> Cultures
        {
            get { return LanguageDictionary.RegisteredCultures; }
        }

        /// <summary>
        /// Translates the value found in inner xaml dictionary as valueId and propertyId parameters
        /// expect, from &lt;Entry ValueId="valueId" PropertyId="propertyId"/&gt;
        /// </summary>
        /// <param name="valueId">Entry Key attribute</param>
        /// <param name="propertyId">Entry Key attribute</param>
        /// <param name="defaultValue">If provided and the entry is not found, it is used instead</param>
        /// <returns></returns>
        public string Translate(string valueId, string propertyId, string defaultValue = "")
        {
            // The cast assumes the dictionary returns a string for a string target type;
            // defaultValue is passed through when no entry is found.
            return (string)LanguageDictionary.CurrentDictionary.Translate(valueId, propertyId, defaultValue, typeof(string));
        }

        /// <summary>
        /// Allows to register loaded xaml dictionaries
        /// </summary>
        /// <param name="cultureInfo">The culture Info for these groups entries</param>
        /// <param name="languageDictionary">The xaml file dictionary that contains entries for a specific media group and culture</param>
        public void RegisterDictionary(CultureInfo cultureInfo, XmlLanguageDictionary languageDictionary)
        {
            // Registration is global, so every instance and caller sees the same set of
            // dictionaries.
            Localization.LanguageDictionary.RegisterDictionary(cultureInfo, languageDictionary);
        }

        /// <summary>
        /// Allows to change the current application language
        /// </summary>
        public void SetCurrentLanguage(CultureInfo cultureInfo)
        {
            // The language context and the online help are switched together so both stay on the
            // same culture.
            LanguageContext.Current.Culture = cultureInfo;
            HelpOnLine.HelpOnLineContext.Current.Culture = cultureInfo;

            // Only stores the name; SettingsManager.Save must be called for it to persist. Throws
            // if settings were never supplied.
            SafetyManagers.SettingsManager.Current.SetValue("CurrentCulture", cultureInfo.Name);
        }
    }
}
