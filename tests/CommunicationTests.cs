/*
 * Drives CSafetyCommunicationManager through discovery, connect and disconnect order,
 * configuration write and erase, and the driver's parsing of discovery streams. It talks either to
 * a DeviceStandIn on the local machine or to a bare UdpClient that answers by hand. Each test uses
 * the one manager singleton, so connected tests stop discovery first and disconnect before they
 * end.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using SafetyManagers.CommunicationManager;
using SafetyManagers.DeviceManager;
using SafetyManagers.DeviceManager.Driver;
using SafetyManagers.UserManager;
using SafetyProtocol;
using SafetySystemModel;
using SG4E;
using SG4E.SG4ELightCurtainModel;
using SG4EBrand;
using Stubs;
using Xunit;

namespace Tests
{
    public class CommunicationTests
    {
        /// <summary>
        /// Every access returns the same singleton, so connection and discovery state carry over
        /// between tests; TestSettings turns off parallel test runs, so tests reach it one at a
        /// time.
        /// </summary>
        private static CSafetyCommunicationManager Manager
        {
            get { return CSafetyCommunicationManager.Instance; }
        }

        /// <summary>
        /// Builds the device from one argument string per light curtain, in cascade order, and
        /// starts it; the caller owns the result and must dispose it, which the tests do with
        /// using.
        /// </summary>
        internal static DeviceStandIn StartDevice(params string[] args)
        {
            DeviceStandIn device = DeviceStandIn.FromArguments(args);
            device.Start();
            return device;
        }

        /// <summary>
        /// Runs the discovery until the stand-in's system is listed.
        /// </summary>
        internal static SG4ESafetySystem Discover()
        {
            // Polls up to 100 times at 50 ms, about five seconds, until a model is listed. Single
            // then throws if none or more than one came up, and the cast fails for any other
            // system type.
            Assert.True(Manager.restartDiscovery());
            for (int i = 0; i < 100 && Manager.OnlineDeviceModels.Count == 0; i++)
            {
                Thread.Sleep(50);
            }
            return (SG4ESafetySystem)Manager.OnlineDeviceModels.Single();
        }

        [Fact]
        public void DiscoveryListsTheSystemWithItsNamedLightCurtains()
        {
            using (StartDevice("14,150,64,8,3.0", "30,150,24,8,2.0"))
            {
                SG4ESafetySystem system = Discover();

                Assert.True(system.IsOnline);
                Assert.Equal(IPAddress.Loopback, system.EndPoint.Address);
                Assert.Equal(SG4ESafetySystemNaming.GetDeviceName(), system.Name);
                Assert.Equal(SGDongleModelIDNaming.GetDeviceName(), system.getDongle().getModelID().Name);
                // The two argument strings come back as two cascade devices in the same order,
                // each named by SG4EModelIDNaming from its first four numbers.
                Assert.Equal(new[] { SG4EModelIDNaming.GetDeviceName(14, 150, 64, 8), SG4EModelIDNaming.GetDeviceName(30, 150, 24, 8) },
                    system.CascadeDevices.Select(device => device.getModelID().Name));
                Assert.Same(SG4ESafetySystem.SERIES_ID, system.CascadeDevices[0].getModelID().getSeriesID());

                Assert.True(Manager.stopDiscovery());
                Assert.Empty(Manager.OnlineDeviceModels);
            }
        }

        [Fact]
        public void ConnectAndDisconnectKeepTheirOrder()
        {
            User user = UserManager.Instance.Users[0];
            SG4ESafetySystem system;
            using (StartDevice("14,150,64,8,3.0"))
            {
                system = Discover();
                Manager.stopDiscovery();

                Assert.Throws<NotConnectedException>(() => Manager.DriverCommands);
                Assert.Equal(CommandResult.COMMAND_OK, Manager.connect(system, user));
                Assert.True(Manager.IsConnected);
                Assert.Same(system, Manager.DriverCommands.ConnectedSafetySystem);
                // A second connect or disconnect in the same state throws, while the first one
                // returns COMMAND_OK.
                Assert.Throws<AlreadyConnectedException>(() => Manager.connect(system, user));
                Assert.Equal(CommandResult.COMMAND_OK, Manager.disconnect());
                Assert.Throws<AlreadyDisconnectedException>(() => Manager.disconnect());
            }

            // With the device disposed, a system of series 99 makes connect throw, while the known
            // system makes it return COMMAND_FAILED and leave the cause in LastDriveException, so
            // callers must handle both ways of failing.
            Assert.Throws<SafetySystemDriverNotAvailableException>(() => Manager.connect(new SafetySystem("other", new SeriesID(99), false), user));
            Assert.Equal(CommandResult.COMMAND_FAILED, Manager.connect(system, user));
            Assert.IsType<ConnectionResultConnectionNotAvailableException>(Manager.LastDriveException);
            Assert.False(Manager.IsConnected);
        }

        [Fact]
        public void ConnectFailsOnAnAnswerOfAnotherTypeOrTimestamp()
        {
            // Port 0 lets the OS pick a free loopback port; pointing the system's EndPoint at it
            // sends connect's request to this client.
            using (UdpClient fakeDevice = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                SG4ESafetySystem system = new SG4ESafetySystem(null, false);
                system.EndPoint = (IPEndPoint)fakeDevice.Client.LocalEndPoint;

                Assert.IsType<UnexpectedTypeIDException>(ConnectAnsweredBy(fakeDevice, system, 9, DateTime.UtcNow));
                // Type 2 gets past the type check, so here only the day-old timestamp makes
                // connect fail.
                Assert.IsType<SafetyProtocolTimestampException>(ConnectAnsweredBy(fakeDevice, system, 2, DateTime.UtcNow.AddDays(-1)));
            }
        }

        private static Exception ConnectAnsweredBy(UdpClient fakeDevice, SafetySystem system, byte typeID, DateTime timestamp)
        {
            // connect must wait for an answer, so it runs on a pool thread while this thread acts
            // as the device; no user is passed.
            Task<CommandResult> connect = Task.Run(() => Manager.connect(system, null));
            IPEndPoint driver = null;
            fakeDevice.Receive(ref driver);
            byte[] answer;
            // The answer is packed with the driver's own CHECKSUM_SEED, so the checksum passes and
            // only the caller's type or timestamp can be rejected.
            Utils.packMessage(new byte[] { (byte)CommandResult.COMMAND_OK }, new TypeID(typeID), new Timestamp(timestamp), SG4EDriver.CHECKSUM_SEED, out answer);
            fakeDevice.Send(answer, answer.Length, driver);

            Assert.Equal(CommandResult.COMMAND_FAILED, connect.Result);
            return Manager.LastDriveException;
        }

        [Fact]
        public void ConfigurationIsWrittenAndErasedWithThePasswords()
        {
            using (StartDevice("14,150,64,8,3.0", "30,150,24,8,3.0"))
            {
                SG4ESafetySystem system = Discover();
                Manager.stopDiscovery();
                Manager.connect(system, UserManager.Instance.Users[0]);
                try
                {
                    ISafetyDriverCommands commands = Manager.DriverCommands;
                    ReadConfigurationResult read;
                    Assert.Equal(CommandResult.COMMAND_OK, commands.readSafetySystemConfiguration(out read));
                    Assert.True(read.IsConsistent);
                    Assert.All(system.CascadeDevices, device => Assert.IsType<SG4EConfigurationBCM>(device.getConfiguration()));
                    uint basicSSPID = system.SafetySystemProgrammingId;

                    system.CascadeDevices.ForEach(device => device.NewPassword = "secret");
                    Assert.Equal(CommandResult.COMMAND_OK, commands.writeSafetySystemConfiguration(new SafetySystemConfigurationReport(system)));
                    // Restoring the saved id before reading lets the NotEqual below show that the
                    // read itself brought back a new id after the write.
                    system.SafetySystemProgrammingId = basicSSPID;
                    Assert.Equal(CommandResult.COMMAND_OK, commands.readSafetySystemConfiguration(out read));
                    Assert.All(system.CascadeDevices, device => Assert.IsNotType<SG4EConfigurationBCM>(device.getConfiguration()));
                    Assert.NotEqual(basicSSPID, system.SafetySystemProgrammingId);

                    // With a wrong old password erase is rejected, and InvalidPassword records
                    // that password and the serial of the first cascade device.
                    system.CascadeDevices.ForEach(device => device.OldPassword = "wrong");
                    Assert.Equal(CommandResult.COMMAND_REJECTED, commands.eraseSafetySystemConfiguration());
                    Assert.Equal("wrong", Manager.InvalidPassword.OldPassword);
                    Assert.Equal(system.CascadeDevices[0].SerialNumber, Manager.InvalidPassword.LCID);

                    // An old password of 0x plus eight hex digits is taken as the CRC32 itself;
                    // here it is the CRC of secret under PASSWORD_CRC_SEED, matching the password
                    // written above.
                    system.CascadeDevices.ForEach(device => device.OldPassword = "0x" + SG4EDriver.getPasswordCRC32("secret", SG4EDriver.PASSWORD_CRC_SEED).ToString("x8"));
                    Assert.Equal(CommandResult.COMMAND_OK, commands.eraseSafetySystemConfiguration());
                    Assert.Equal(CommandResult.COMMAND_OK, commands.readSafetySystemConfiguration(out read));
                    Assert.All(system.CascadeDevices, device => Assert.IsType<SG4EConfigurationBCM>(device.getConfiguration()));
                }
                finally
                {
                    Manager.disconnect();
                }
            }
        }

        [Fact]
        public void DiscoveryStreamOfAnotherSeriesIsNotTheDriversOwn()
        {
            ISafetyDriver driver = CSafetyDeviceManager.Instance.getDrivers()[SG4ESafetySystem.SERIES_ID.getID()];
            byte[] otherSeries;
            // A well-formed DISCOVERY frame packed with the driver's seed, whose content is series
            // 99 as four bytes followed by 20 zero bytes.
            Utils.packMessage(BitConverter.GetBytes(99u).Concat(new byte[20]).ToArray(), new TypeID(SG4EDriver.DISCOVERY), new Timestamp(DateTime.UtcNow), SG4EDriver.CHECKSUM_SEED, out otherSeries);

            Assert.Throws<InvalidDiscoveredDeviceStreamException>(() => driver.parseSafetySystem(otherSeries));
            Assert.Throws<InvalidDiscoveredDeviceStreamException>(() => driver.parseSafetySystem(new byte[] { 1, 2, 3 }));
        }
    }
}
