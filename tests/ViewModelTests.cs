/*
 * Checks two UI view models: the CRC32 shown by the password view model, and the write-report
 * command run against a connected DeviceStandIn device, including the events it raises.
 */
using System.Collections.Generic;
using System.Threading;
using SafetyManagers.CommunicationManager;
using SafetyManagers.DeviceManager.Driver;
using SafetyManagers.UserManager;
using SG4E;
using SG4E.SG4ELightCurtainModel;
using UIController.ViewModels;
using UIController.ViewModels.JobConfigurationMode;
using Xunit;

namespace Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void PasswordViewModelGivesTheCrc32OfTextAndTakesHexEntriesAsTheCrc()
        {
            DeviceConfigurationPasswordViewModel viewModel = new DeviceConfigurationPasswordViewModel(SG4EDriver.PASSWORD_CRC_SEED);

            viewModel.NewPassword = "123456789";
            viewModel.OldPassword = "0x1a2b3c4d";

            // The same value as the check string in ProtocolTests, so PASSWORD_CRC_SEED gives the
            // standard CRC-32 here; output is 0x with upper-case hex.
            Assert.Equal("0xCBF43926", viewModel.NewPasswordCRC32);
            // A 0x entry is taken as the CRC itself and only upper-cased.
            Assert.Equal("0x1A2B3C4D", viewModel.OldPasswordCRC32);
        }

        [Fact]
        public void WriteReportCommandProgramsTheConnectedSystemTellsTheCaptionsAndReportsARefusal()
        {
            CSafetyCommunicationManager manager = CSafetyCommunicationManager.Instance;
            using (CommunicationTests.StartDevice("14,150,64,8,3.0"))
            {
                SG4ESafetySystem system = CommunicationTests.Discover();
                manager.stopDiscovery();
                manager.connect(system, UserManager.Instance.Users[0]);
                try
                {
                    system.CascadeDevices[0].NewPassword = "secret";
                    JobConfigurationModeViewModel viewModel = new JobConfigurationModeViewModel();
                    List<ComunicazioneEventArgs> events = new List<ComunicazioneEventArgs>();
                    ManualResetEventSlim ended = new ManualResetEventSlim();
                    // The handler collects every event and sets ended on TerminaWriteCommand,
                    // which closes one write.
                    viewModel.InviaComunicazione += (sender, e) =>
                    {
                        events.Add(e);
                        if (e.Pulsante == ComunicazioneEventArgs.pulsante.TerminaWriteCommand)
                        {
                            ended.Set();
                        }
                    };

                    viewModel.WriteReportCommand.Execute(null);

                    Assert.True(ended.Wait(10000));
                    Assert.Equal(ComunicazioneEventArgs.pulsante.saveCalzeButton, events[0].Pulsante);
                    Assert.Equal("Writing report...", events[0].Comunicazione_b());
                    // A successful write raises exactly two events: the caption, then the end.
                    Assert.Equal(2, events.Count);
                    ReadConfigurationResult read;
                    // Reading back shows the write reached the device, since the configuration is
                    // no longer SG4EConfigurationBCM.
                    Assert.Equal(CommandResult.COMMAND_OK, manager.DriverCommands.readSafetySystemConfiguration(out read));
                    Assert.IsNotType<SG4EConfigurationBCM>(system.CascadeDevices[0].getConfiguration());
                    Assert.Null(events[1].Comunicazione_b());

                    system.CascadeDevices[0].OldPassword = "wrong";
                    ended.Reset();
                    viewModel.WriteReportCommand.Execute(null);

                    Assert.True(ended.Wait(10000));
                    // The second run adds events 2 and 3, so events[3] closes the refused write;
                    // its text names the device serial but not the password sent.
                    Assert.Contains(system.CascadeDevices[0].SerialNumber.getSerialNumber(), events[3].Comunicazione_b());
                    Assert.DoesNotContain("wrong", events[3].Comunicazione_b());
                }
                finally
                {
                    manager.disconnect();
                }
            }
        }
    }
}
