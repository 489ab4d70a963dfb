/*
 * Runs the write-report action of a programming side panel and keeps the captions of its write,
 * accept and reject buttons current. A click first decides whether to ask for a device
 * configuration password, based on whether the connected system is a cloner and on the firmware
 * versions of its light curtains or dongle. After that, it subscribes to the view model's
 * communication event and runs the view model's write command. That event drives the button
 * captions, and an end-of-write event restores the localized defaults and can show an error
 * message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using UIController;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using UIController.ViewModels.JobConfigurationMode;
using SafetySystemModel;
using SG4E.SG4ELightCurtainModel;
using Localization;
using SafetyManagers.CommunicationManager;

namespace SGExtendedGUI.Views.JobConfigurationMode.SafetyUserControls
{
    public partial class ProgrammingRightPanelUserControl : UserControl
    {
        public ProgrammingRightPanelUserControl()
        {
            InitializeComponent();
            // The captions from the start are those that the end of a write gives back.
            OnComunicazione(this, new ComunicazioneEventArgs(ComunicazioneEventArgs.pulsante.TerminaWriteCommand, null));
        }
        private void buttonWriteReport_Click(Object sender, RoutedEventArgs e)
        {
            Boolean authResult = false;
            // On a system that is not a cloner, one SG4E light curtain older than the
            // protection-enabled firmware version is enough to skip the password. Only when no
            // curtain is that old does the dialog appear.
            if (!CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.isCloner())
            {
                Boolean requestAuth = true;
                foreach (SafetyDevice device in CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem.CascadeDevices)
                {
                    if (device is SG4ELightCurtain)
                    {
                        SoftwareVersion sv = device.FirmwareVersion;
                        if (sv.OlderThan(CSafetyCommunicationManager.Instance.ConfigurationProtectionEnabledLCFWVersion)) 
                            //Software version < NON MODIFICARE I VALORI DEI SOFTWARE
                        {
                            requestAuth = false;
                        }
                    }
                }
                if (requestAuth)
                {
                    DeviceConfigurationPasswordWindow authDialog = new DeviceConfigurationPasswordWindow(false, false);
                    // Only a true dialog result lets the write go ahead.
                    authResult = (Boolean)authDialog.ShowDialog();
                }
                else
                {
                    authResult = true;
                }
            }
            else if (CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem is SG4E.SG4ESafetySystem)
            {
                // The dongle test is the reverse of the light curtain test: here the password is
                // asked only when the dongle firmware is at or above the protection-enabled
                // version. The dialog's second flag is set for this case.
                var v = ((SG4E.SG4ESafetySystem)CSafetyCommunicationManager.Instance.DriverCommands.ConnectedSafetySystem).getDongle().FirmwareVersion;
                if (!v.OlderThan(CSafetyCommunicationManager.Instance.ConfigurationProtectionEnabledDongleFWVersion)) 
                //Software version < NON MODIFICARE I VALORI DEI SOFTWARE
                {
                    DeviceConfigurationPasswordWindow authDialog = new DeviceConfigurationPasswordWindow(false, true);

                    authResult = (Boolean)authDialog.ShowDialog();
                }
                else
                {
                    authResult = true;
                }
            }
            else
            {
                // A cloner that is not an SG4E system writes without a password.
                authResult = true;
            }
            if (authResult)
            {
                // The DataContext must be a JobConfigurationModeViewModel, or this cast throws.
                JobConfigurationModeViewModel jcmvm = (JobConfigurationModeViewModel)DataContext;
                // Removed first, so that repeated writes keep one subscription.
                jcmvm.InviaComunicazione -= new JobConfigurationModeViewModel.ComunicazioneEventHandler(OnComunicazione);
                jcmvm.InviaComunicazione += new JobConfigurationModeViewModel.ComunicazioneEventHandler(OnComunicazione);
                // The subscription is made before Execute, so events raised while the command runs
                // already reach OnComunicazione.
                jcmvm.WriteReportCommand.Execute(null);
            }
        }
        public void changeButtonWriteReport(string text)
        {
            buttonWriteReport.Content = text;
        }
        /// <summary>
        /// Each event kind sets one button, with the text given by Comunicazione_b().
        /// Dispatcher.Invoke moves the change onto the control's own thread, because WPF controls
        /// can only be changed there. It also blocks the sender until the change is made.
        /// </summary>
        public void OnComunicazione(Object sender, ComunicazioneEventArgs a)
        {
            if (a.Pulsante == ComunicazioneEventArgs.pulsante.saveCalzeButton)
            {
                Dispatcher.Invoke(new Action(() => { buttonWriteReport.Content = a.Comunicazione_b(); }));
            }
            else if (a.Pulsante == ComunicazioneEventArgs.pulsante.acceptRep)
            {
                Dispatcher.Invoke(new Action(() => { AcceptReport.Content = a.Comunicazione_b(); }));
            }
            else if (a.Pulsante == ComunicazioneEventArgs.pulsante.rejectRep)
            {
                Dispatcher.Invoke(new Action(() => { RejectReport.Content = a.Comunicazione_b(); }));
            }
            else if (a.Pulsante == ComunicazioneEventArgs.pulsante.TerminaWriteCommand)
            {
                // End of the write: all three buttons go back to their localized default captions,
                // and a write that did not succeed is reported.
                Dispatcher.Invoke(new Action(() => {
                    buttonWriteReport.Content = LanguageDictionary.CurrentDictionary.Translate<String>("Programming.Button.WriteReport", "Content");
                    AcceptReport.Content = LanguageDictionary.CurrentDictionary.Translate<String>("Programming.Button.AcceptReport", "Content");
                    RejectReport.Content = LanguageDictionary.CurrentDictionary.Translate<String>("Programming.Button.RejectReport", "Content");
                    // A null text means there is nothing to report. The constructor's call passes
                    // null, so no message box appears at startup.
                    if (a.Comunicazione_b() != null)
                        MessageBox.Show(a.Comunicazione_b(), LanguageDictionary.CurrentDictionary.Translate<String>("MessageBox.WriteReportFailed.Title", "Content"));
                }));
            }
        }
    }
}
