using System.Globalization;

namespace Localization
{
    /// <summary>
    /// Holds the culture whose dictionary translates the user interface.
    /// </summary>
    public class LanguageContext
    {
        private static LanguageContext _instance;

        private LanguageContext()
        {
            Culture = CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// The only instance.
        /// </summary>
        public static LanguageContext Current
        {
            get { return _instance ?? (_instance = new LanguageContext()); }
        }

        /// <summary>
        /// The current culture.
        /// </summary>
        public CultureInfo Culture { get; set; }
    }
}
