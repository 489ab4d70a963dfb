using System;
using System.Windows;
using System.Windows.Controls;

namespace SGExtendedGUI.Controls
{
    /// <summary>
    /// The page of a WebBrowser as a property that can be bound: the browser navigates to each
    /// address set.
    /// </summary>
    public static class WebBrowserSource
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(Uri), typeof(WebBrowserSource),
            new PropertyMetadata(null, (browser, e) => ((WebBrowser)browser).Navigate((Uri)e.NewValue)));

        public static Uri GetSource(DependencyObject browser)
        {
            return (Uri)browser.GetValue(SourceProperty);
        }

        public static void SetSource(DependencyObject browser, Uri value)
        {
            browser.SetValue(SourceProperty, value);
        }
    }
}
