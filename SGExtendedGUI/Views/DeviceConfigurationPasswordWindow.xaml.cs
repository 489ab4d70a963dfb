/*
 * Collects an old and a new password and stores them on the connected safety system before the
 * dialog closes with DialogResult true. The constructor reads the system configuration; for a
 * cloner in erase mode it reads the cloning template repository instead. It then sets view-model
 * flags: whether the old-password input is enabled, whether every cascade device has a BCM
 * configuration, and, for erase dialogs, the system programming id. On load, an erase dialog whose
 * devices are all BCM closes at once as accepted. OK checks the entries, then copies them to every
 * cascade device, or to the SG4E dongle when a cloner is connected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Localization;

using UIController.ViewModels;
using SafetyManagers.CommunicationManager;
using SafetyManagers.DeviceManager.Driver;
using SafetyManagers.DeviceManager;
using SG4E.SG4ELightCurtainModel;
using SG4E;

namespace SGExtendedGUI.Views
{
    /// <summary>
    /// Interaction logic for DeviceConfigurationPasswordWindow.xaml
    /// </summary>
    public partial class DeviceConfigurationPasswordWindow : Window
    {
        #region private fields
        DeviceConfigurationPasswordViewModel _viewModel;
        
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceConfigurationPasswordWindow(bool isEraseConfigurationDialog, bool isCloner)
            : base()
        {
            InitializeComponent();

            // The password CRC32 seed handed to the view model is the SG4E driver's; it does not
            // depend on the connected system or on the arguments.
            _viewModel = new DeviceConfigurationPasswordViewModel(SG4EDriver.PASSWORD_CRC_SEED);
            this.DataContext = _viewModel;

            _viewModel.IsEraseConfigurationDialog = isEraseConfigurationDialog;
            // A cloner skips the configuration read and the per-device BCM scan.
            if (!CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.isCloner())
            {
                ReadConfigurationResult rcrResult;
                // A failed read only shows a message; the scan below still runs on whatever
                // configuration each device currently holds.
                if (CSafetyCommunicationManager.Instance.DriverCommands.readSafetySystemConfiguration(out rcrResult) != CommandResult.COMMAND_OK)
                {
                    // The message depends on the cascade size: more than one device gives the
                    // cascade-specific text, otherwise the generic not-valid text.
                    if (CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.CascadeDevices.Count > 1)
                    {
                        string message = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.ReadConfigurationCascadeFailed", "Content");
                        string title = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.ReadConfigurationCascadeFailed.Title", "Content");
                        MessageBox.Show(message, title);
                    }
                    else
                    {
                        string message = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.ReadConfigurationNotValid", "Content");
                        string title = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.ReadConfigurationFailed.Title", "Content");
                        MessageBox.Show(message, title);
                    }
                }

                // Starts true so that any single non-BCM device turns it false; with no cascade
                // devices it stays true.
                bool isAllBCM = true;

                foreach (SafetySystemModel.SafetyDevice device in CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.CascadeDevices)
                {
                    // The id is system-wide, so the same value is added once for each SG4E light
                    // curtain that has a configuration.
                    if (isEraseConfigurationDialog && device is SG4ELightCurtain)
                    {
                        if (device.getConfiguration() != null && CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem is SG4ESafetySystem)
                        {
                            SG4ESafetySystem safetysystem = (SG4ESafetySystem)CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem;
                            _viewModel.AddSSPID(safetysystem.SafetySystemProgrammingId);
                        }
                    }

                    // A null configuration fails the type test and so counts as not BCM.
                    if (!(device.getConfiguration() is SG4EConfigurationBCM))
                    {
                        isAllBCM = false;
                    }
                }

                // The old password is asked for only when at least one device is not BCM.
                _viewModel.IsOldPasswordEnabled = !isAllBCM;
                _viewModel.IsAllBCM = isAllBCM;
            }
            else
            {
                // The cloner path always asks for the old password and never computes IsAllBCM.
                _viewModel.IsOldPasswordEnabled = true;
                if (isEraseConfigurationDialog && CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem is SG4ESafetySystem)
                {
                    // Runs before the programming id is taken from the system.
                    CSafetyCommunicationManager.Instance.DriverCommands.readSafetySystemCloningConfigurationTemplateReportRepository();
                    SG4ESafetySystem safetysystem = (SG4ESafetySystem)CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem;
                    _viewModel.AddSSPID(safetysystem.SafetySystemProgrammingId);
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// OK clicked event handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments for event</param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order, and each failure returns before any password is stored. A
            // mismatch clears both new-password boxes.
            if (NewPassword.Password != NewPasswordConfirm.Password)
            {
                string message = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.PasswordAndPasswordConfirmNotMatch", "Content");
                string title = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.PasswordAndPasswordConfirmNotMatch.Title", "Content");
                MessageBox.Show(message, title);
                NewPassword.Clear();
                NewPasswordConfirm.Clear();
                return;
            }

            // A hex password must be "0x" plus eight digits, ten characters in all: "0x1A2B3C4D"
            // passes and "0x123" (five) fails. The prefix test ignores case, and passwords without
            // the prefix get no length check.
            if ((NewPassword.Password.ToLower().StartsWith("0x")) && (NewPassword.Password.ToLower().Length != 10))
            {
                string message = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.NewPasswordHexWrongLength", "Content");
                string title = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.NewPasswordHexWrongLength.Title", "Content");
                MessageBox.Show(message, title);
                NewPassword.Clear();
                NewPasswordConfirm.Clear();
                return;
            }

            if ((OldPassword.Password.ToLower().StartsWith("0x")) && (OldPassword.Password.ToLower().Length != 10))
            {
                string message = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.OldPasswordHexWrongLength", "Content");
                string title = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.OldPasswordHexWrongLength.Title", "Content");
                MessageBox.Show(message, title);
                // Only the old-password box is cleared; the new entries are kept.
                OldPassword.Clear();
                return;
            }
            // Non-cloner systems get the passwords on every cascade device; a cloner gets them on
            // its dongle only when it is an SG4E system.
            if (!CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.isCloner())
            {
                foreach (SafetySystemModel.SafetyDevice device in CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.CascadeDevices)
                {
                    device.OldPassword = OldPassword.Password;
                    device.NewPassword = NewPassword.Password;
                }
            }
            else if (CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem is SG4ESafetySystem)
            {
                SG4ESafetySystem safetysystem = (SG4ESafetySystem)CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem;
                safetysystem.getDongle().OldPassword = OldPassword.Password;
                safetysystem.getDongle().NewPassword = NewPassword.Password;
            }

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be bound, so these handlers
        /// copy the text into the view model by hand.
        /// </summary>
        private void OldPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _viewModel.OldPassword = OldPassword.Password;
        }

        private void NewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            _viewModel.NewPassword = NewPassword.Password;
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Relies on the flags set in the constructor; it closes before the user can enter
            // anything.
            if (_viewModel.IsAllBCM && _viewModel.IsEraseConfigurationDialog)
            {
                DialogResult = true;
                Close();
            }
        }
    }
}
