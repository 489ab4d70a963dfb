/*
 * Starts the WPF program by hand rather than from markup. OnStartup turns the arguments into one
 * ApplicationSettings object that SettingsManager then serves to the rest of the program, and sets
 * the language and the protection firmware versions. It then shows the login dialog and builds the
 * main window in code only after a successful login.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Localization;
using SafetyManagers;
using SafetyManagers.CommunicationManager;
using SGExtendedGUI.Menu;
using SGExtendedGUI.Views;
using SGExtendedGUI.Views.DeviceJobSelection;
using SGExtendedGUI.Views.JobConfigurationMode.SafetyUserControls;
using UIController.ViewModels.JobConfigurationMode;
using UIController.ViewModels.MainWindow;

namespace SGExtendedGUI
{
    /// <summary>
    /// The program: settings, language and firmware versions first, then the login and the main
    /// window. Settings can be given as arguments Name=value, such as DiscoveryAddress=127.0.0.1.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            ApplicationSettings settings = new ApplicationSettings();
            foreach (string argument in e.Args)
            {
                string[] setting = argument.Split('=', 2);
                settings[setting[0]] = setting[1];
            }
            // Each request gets this same instance, so the argument values override the defaults
            // everywhere.
            SettingsManager.RequestSettings += () => settings;

            LanguagesManager.Current.RegisterDictionary(new CultureInfo("en-US"), new XmlLanguageDictionary(Path.Combine(AppContext.BaseDirectory, "Localization", "en-US.xml")));
            // Comes after the arguments are read, so a CurrentCulture argument takes effect.
            LanguagesManager.Current.SetCurrentLanguage(new CultureInfo(settings.CurrentCulture));

            CSafetyCommunicationManager.Instance.SetConfigurationProtectionEnabledDongleFWVersion("3");
            CSafetyCommunicationManager.Instance.SetConfigurationProtectionEnabledLCFWVersion("3");

            // While the login dialog is the only window, closing it must not end the program
            // before the main window exists.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            if (new UserChangeWindow().ShowDialog() != true)
            {
                Shutdown();
                return;
            }

            DockPanel content = new DockPanel();
            ToolBarUserControl toolBar = new ToolBarUserControl();
            DockPanel.SetDock(toolBar, Dock.Top);
            content.Children.Add(toolBar);
            MainWindowViewModel mainWindowViewModel = new MainWindowViewModel();
            ProgrammingRightPanelUserControl programmingPanel = new ProgrammingRightPanelUserControl();
            programmingPanel.DataContext = new JobConfigurationModeViewModel();
            // The Source is set explicitly because the panel's own DataContext is the job
            // configuration view model.
            programmingPanel.SetBinding(UIElement.VisibilityProperty, new Binding("IsProgrammingPanelVisible")
                { Source = mainWindowViewModel, Converter = new BooleanToVisibilityConverter() });
            DockPanel.SetDock(programmingPanel, Dock.Right);
            content.Children.Add(programmingPanel);
            // Added last with no dock, so it fills the space the toolbar and panel leave.
            content.Children.Add(new DeviceJobSelectionView(true, false, false, false, false, mainWindowViewModel,
                SafetyManagers.UserManager.UserManager.Instance.CurrentUser));

            // From here on, closing the main window ends the program.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow = new Window { Title = "Light curtain cascade configuration", Content = content, WindowState = WindowState.Maximized };
            MainWindow.Show();
        }
    }
}
