using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Localization;
using SafetyManagers.CommunicationManager;
using SafetyManagers.DeviceManager.Driver;
using SafetySystemModel;

namespace UIController.ViewModels.JobConfigurationMode
{
    /// <summary>
    /// View model of the programming panel: writes the configuration report of the connected
    /// system and tells the panel the captions of its buttons meanwhile.
    /// </summary>
    public class JobConfigurationModeViewModel : ViewModelBase
    {
        public delegate void ComunicazioneEventHandler(object sender, ComunicazioneEventArgs e);

        /// <summary>
        /// Raised from the writing thread when a caption changes.
        /// </summary>
        public event ComunicazioneEventHandler InviaComunicazione;

        /// <summary>
        /// Constructor
        /// </summary>
        public JobConfigurationModeViewModel()
        {
            WriteReportCommand = new RelayCommand(writeReport);
        }

        /// <summary>
        /// Writes the report of the connected system off the UI thread: saveCalzeButton with the
        /// progress caption first, TerminaWriteCommand when it ends, with the report of a write that
        /// did not succeed.
        /// </summary>
        public RelayCommand WriteReportCommand { get; private set; }

        private void writeReport()
        {
            ISafetyDriverCommands commands = CSafetyCommunicationManager.Instance.DriverCommands;
            string caption = LanguageDictionary.CurrentDictionary.Translate<string>("Programming.Button.WriteReport.Writing", "Content");
            Task.Run(() =>
            {
                CommandResult result = CommandResult.COMMAND_FAILED;
                try
                {
                    raiseComunicazione(ComunicazioneEventArgs.pulsante.saveCalzeButton, caption);
                    result = commands.writeSafetySystemConfiguration(new SafetySystemConfigurationReport(commands.ConnectedSafetySystem));
                }
                finally
                {
                    raiseComunicazione(ComunicazioneEventArgs.pulsante.TerminaWriteCommand,
                        describeFailure(result, "MessageBox.WriteReportRejected", "MessageBox.WriteReportFailed"));
                }
            });
        }

        /// <summary>
        /// The dictionary message of a rejected or failed command, with the light curtain that
        /// refused the old password or the text of the driver's last exception; null for COMMAND_OK.
        /// </summary>
        public static string describeFailure(CommandResult result, string rejectedKey, string failedKey)
        {
            if (result == CommandResult.COMMAND_OK)
            {
                return null;
            }
            CSafetyCommunicationManager manager = CSafetyCommunicationManager.Instance;
            string key = result == CommandResult.COMMAND_REJECTED ? rejectedKey : failedKey;
            object detail = result == CommandResult.COMMAND_REJECTED ? (object)manager.InvalidPassword : manager.LastDriveException?.Message;
            return LanguageDictionary.CurrentDictionary.Translate<string>(key, "Content") + Environment.NewLine + detail;
        }

        private void raiseComunicazione(ComunicazioneEventArgs.pulsante button, string comunicazione)
        {
            ComunicazioneEventHandler handler = InviaComunicazione;
            if (handler != null)
            {
                handler(this, new ComunicazioneEventArgs(button, comunicazione));
            }
        }
    }
}
