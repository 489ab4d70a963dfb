using System;
using System.Collections.Generic;
using System.Globalization;

namespace Localization
{
    /// <summary>
    /// Translations of one culture, keyed by the ValueId and PropertyId of their entries. The
    /// registered dictionaries are shared by the whole program.
    /// </summary>
    public class LanguageDictionary
    {
        /// <summary>
        /// The registered dictionaries by culture.
        /// </summary>
        private static Dictionary<CultureInfo, LanguageDictionary> registeredDictionaries = new Dictionary<CultureInfo, LanguageDictionary>();

        /// <summary>
        /// The translations by ValueId and PropertyId.
        /// </summary>
        protected Dictionary<Tuple<string, string>, string> entries = new Dictionary<Tuple<string, string>, string>();

        /// <summary>
        /// The cultures that have a registered dictionary.
        /// </summary>
        public static IEnumerable<CultureInfo> RegisteredCultures
        {
            get { return registeredDictionaries.Keys; }
        }

        /// <summary>
        /// The dictionary of the culture of the language context, or null when none is registered.
        /// </summary>
        public static LanguageDictionary CurrentDictionary
        {
            get
            {
                LanguageDictionary dictionary;
                registeredDictionaries.TryGetValue(LanguageContext.Current.Culture, out dictionary);
                return dictionary;
            }
        }

        /// <summary>
        /// Registers the dictionary of a culture, replacing any registered before.
        /// </summary>
        public static void RegisterDictionary(CultureInfo cultureInfo, XmlLanguageDictionary languageDictionary)
        {
            registeredDictionaries[cultureInfo] = languageDictionary;
        }

        /// <summary>
        /// Translates the entry with the given ValueId and PropertyId, converted to the type;
        /// defaultValue when there is no such entry.
        /// </summary>
        public object Translate(string valueId, string propertyId, object defaultValue, Type type)
        {
            string value;
            if (!this.entries.TryGetValue(Tuple.Create(valueId, propertyId), out value))
            {
                return defaultValue;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Translates the entry with the given ValueId and PropertyId; the type's default when
        /// there is no such entry.
        /// </summary>
        public T Translate<T>(string valueId, string propertyId)
        {
            return (T)Translate(valueId, propertyId, default(T), typeof(T));
        }
    }
}
