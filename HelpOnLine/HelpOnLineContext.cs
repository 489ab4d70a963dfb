using System;
using System.Globalization;
using System.IO;

namespace HelpOnLine
{
    /// <summary>
    /// Holds the culture and the page of the online help.
    /// </summary>
    public class HelpOnLineContext
    {
        private static HelpOnLineContext _instance;

        private HelpOnLineContext()
        {
        }

        /// <summary>
        /// The only instance.
        /// </summary>
        public static HelpOnLineContext Current
        {
            get { return _instance ?? (_instance = new HelpOnLineContext()); }
        }

        /// <summary>
        /// The culture of the help.
        /// </summary>
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// File name of the help page shown.
        /// </summary>
        public string SourceUriFileName { get; set; }

        /// <summary>
        /// File address of the help page: Help/culture name/SourceUriFileName beside the program.
        /// </summary>
        public Uri SourceUri
        {
            get { return new Uri(Path.Combine(AppContext.BaseDirectory, "Help", Culture.Name, SourceUriFileName)); }
        }
    }
}
