/*
 * Talks to an SG4E dongle over UDP, one datagram per request and one per answer. connect creates
 * the socket and stores the target system, and every device command then goes through runCommand,
 * which raises DriverStateUpdated around the work and turns any exception into COMMAND_FAILED.
 * sendCommand frames the request with its type id and a fresh timestamp and accepts only an answer
 * echoing both. readSafetySystem decodes the same system layout for discovery answers and for
 * configuration reads. Commands that this driver does not carry out return COMMAND_REJECTED at
 * once.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SafetyManagers.DeviceManager.Driver;
using SafetyProtocol;
using SafetySystemModel;
using SG4E.SG4ELightCurtainModel;
using SG4EBrand;
using Utilities;

namespace SG4E
{
    /// <summary>
    /// Driver of the SG4E safety systems. Every datagram is one frame of SafetyProtocol.Utils with
    /// the type id of its command; an answer carries the type id and the timestamp of its request,
    /// and its content starts with the CommandResult of the device.
    /// </summary>
    public class SG4EDriver : ISafetyDriver, ISafetyDriverCommands, ISafetyDriverEvents
    {
        /// <summary>
        /// Type ids of the commands; DISCOVERY is also the type id of the explorer's request.
        /// </summary>
        public const byte DISCOVERY = 1;
        /// <summary>
        /// Each answer is unpacked with the type id of its own request, so an answer of another
        /// command fails to unpack.
        /// </summary>
        protected const byte CONNECT = 2;
        protected const byte DISCONNECT = 3;
        protected const byte READ_CONFIGURATION = 4;
        protected const byte READ_CLONING_TEMPLATE = 5;
        protected const byte ERASE_CONFIGURATION = 6;
        protected const byte WRITE_CONFIGURATION = 7;

        /// <summary>
        /// Seed of the frame checksums.
        /// </summary>
        public const uint CHECKSUM_SEED = 0xFFFFFFFF;

        /// <summary>
        /// Seed of the password CRC32 that the device compares.
        /// </summary>
        public const uint PASSWORD_CRC_SEED = 0xFFFFFFFF;

        /// <summary>
        /// Milliseconds that the driver waits for an answer.
        /// </summary>
        protected const int ANSWER_TIMEOUT = 2000;

        /// <summary>
        /// Created by connect and set to null by closeConnection; sendCommand needs it, so connect
        /// must come before any device command.
        /// </summary>
        protected UdpClient client;
        /// <summary>
        /// Set by connect; its EndPoint is where every request goes, and its cascade is compared
        /// with and updated from what the device reports.
        /// </summary>
        protected SG4ESafetySystem connectedSafetySystem;
        /// <summary>
        /// Cleared at the start of each runCommand, so it only describes a failure of the most
        /// recent command.
        /// </summary>
        protected Exception lastException;
        /// <summary>
        /// Filled only when erase or write is rejected for a wrong password, and cleared with
        /// lastException.
        /// </summary>
        protected SafetyProtocolInvalidPassword invalidPassword;
        protected SoftwareVersion configurationProtectionEnabledDongleFWVersion;
        protected SoftwareVersion configurationProtectionEnabledLCFWVersion;

        /// <summary>
        /// Raised when the state of the safety device changes.
        /// </summary>
        public event EventHandler<DeviceStateEventArgs> DeviceStateUpdated;

        /// <summary>
        /// Raised when the driver starts a command and when it ends it.
        /// </summary>
        public event EventHandler<DriverStateEventArgs> DriverStateUpdated;

        /// <summary>
        /// The CRC32 of a configuration password; a password typed as "0x" and 8 hex digits is
        /// that CRC itself.
        /// </summary>
        public static uint getPasswordCRC32(string password, uint seed)
        {
            uint crc;
            // A null password is treated as empty and hashed like any other text.
            password = password ?? string.Empty;
            // Example: "0x1A2B3C4D" (or "0X1A2B3C4D", since the test uses ToLower) has length 10
            // and parses, so 0x1A2B3C4D is sent as is; "0x12" is too short and is hashed as text.
            if (password.ToLower().StartsWith("0x") && password.Length == 10 &&
                uint.TryParse(password.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out crc))
            {
                return crc;
            }
            // The text is hashed as UTF-8 bytes.
            return CRC32Calculator.EvaluateCRC32(Encoding.UTF8.GetBytes(password), seed);
        }

        public SeriesID getSeriesID()
        {
            // Returns the single shared instance, so callers can compare series by reference.
            return SG4ESafetySystem.SERIES_ID;
        }

        public SafetySystem ConnectedSafetySystem
        {
            get { return this.connectedSafetySystem; }
        }

        public CommandResult connect(SafetySystem safetySystem, User user)
        {
            // The cast runs before runCommand, so a system of another series throws
            // InvalidCastException to the caller instead of returning COMMAND_FAILED.
            this.connectedSafetySystem = (SG4ESafetySystem)safetySystem;
            this.client = new UdpClient();
            // After 2000 ms without an answer, Receive throws a SocketException, which sendCommand
            // maps to ConnectionResultConnectionNotAvailableException.
            this.client.Client.ReceiveTimeout = ANSWER_TIMEOUT;

            // The first content byte of the answer is the device's CommandResult; an empty answer
            // throws on the index and comes back as COMMAND_FAILED.
            CommandResult result = runCommand(DRIVER_STATE.IDLE, () => (CommandResult)sendCommand(CONNECT, new byte[0])[0]);
            // Only a failure closes the socket; a rejected connect leaves the client and target
            // system in place.
            if (result == CommandResult.COMMAND_FAILED)
            {
                closeConnection();
            }
            return result;
        }

        public CommandResult disconnect()
        {
            CommandResult result = runCommand(DRIVER_STATE.IDLE, () => (CommandResult)sendCommand(DISCONNECT, new byte[0])[0]);
            // The connection is closed whatever the device answers.
            closeConnection();
            return result;
        }

        /// <summary>
        /// Reads a discovery answer; throws InvalidDiscoveredDeviceStreamException for a stream that
        /// is not an SG4E system's.
        /// </summary>
        public SafetySystem parseSafetySystem(byte[] discoveredDeviceStream)
        {
            try
            {
                Timestamp timestamp;
                byte[] content, remaining;
                // The stream must be a DISCOVERY frame; anything after that frame is ignored.
                Utils.unpackMessage(discoveredDeviceStream, new TypeID(DISCOVERY), out timestamp, CHECKSUM_SEED, out content, out remaining);
                SG4ESafetySystem safetySystem = readSafetySystem(content);
                // Only systems built from a discovery answer are marked online here.
                safetySystem.IsOnline = true;
                return safetySystem;
            }
            catch (Exception)
            {
                // Unpacking, checksum, series and layout errors all surface as this one exception.
                throw new InvalidDiscoveredDeviceStreamException();
            }
        }

        public Exception getLastException()
        {
            return this.lastException;
        }

        public SafetyProtocolInvalidPassword getSafetyProtocolInvalidPassword()
        {
            return this.invalidPassword;
        }

        public ISafetyDriverCommands getCommands()
        {
            // The driver implements both interfaces itself, so commands and events are the same
            // object.
            return this;
        }

        public ISafetyDriverEvents getEvents()
        {
            return this;
        }

        public void SetConfigurationProtectionEnabledDongleFWVersion(SoftwareVersion version)
        {
            this.configurationProtectionEnabledDongleFWVersion = version;
        }

        public void SetConfigurationProtectionEnabledLCFWVersion(SoftwareVersion version)
        {
            this.configurationProtectionEnabledLCFWVersion = version;
        }

        /// <summary>
        /// Reads the configuration of every light curtain: SG4EConfigurationBCM where the device
        /// reports the basic configuration. A cascade other than the connected one is not
        /// consistent and fails.
        /// </summary>
        public CommandResult readSafetySystemConfiguration(out ReadConfigurationResult result)
        {
            // The result object exists before the command runs, so the out value is never null,
            // even when the command fails.
            ReadConfigurationResult readResult = new ReadConfigurationResult();
            result = readResult;
            return runCommand(DRIVER_STATE.READING, () =>
            {
                byte[] answer = sendCommand(READ_CONFIGURATION, new byte[0]);
                if (answer[0] != (byte)CommandResult.COMMAND_OK)
                {
                    return (CommandResult)answer[0];
                }
                // Skips the result byte; the rest uses the same layout as a discovery answer.
                SG4ESafetySystem read = readSafetySystem(answer.Skip(1).ToArray());
                // Serial numbers are compared in order, so the same curtains in another order, or
                // one more or fewer, count as inconsistent.
                readResult.IsConsistent = read.CascadeDevices.Select(device => device.SerialNumber.getSerialNumber())
                    .SequenceEqual(this.connectedSafetySystem.CascadeDevices.Select(device => device.SerialNumber.getSerialNumber()));
                if (!readResult.IsConsistent)
                {
                    // Throwing makes runCommand answer COMMAND_FAILED with this exception in
                    // getLastException, while IsConsistent stays false for the caller.
                    throw new SafetyProtocolNoConsistencyException();
                }
                // Pairing by index is valid only because the serial sequences were just found
                // equal.
                for (int i = 0; i < read.CascadeDevices.Count; i++)
                {
                    this.connectedSafetySystem.CascadeDevices[i].setConfiguration(read.CascadeDevices[i].getConfiguration());
                }
                this.connectedSafetySystem.SafetySystemProgrammingId = read.SafetySystemProgrammingId;
                return CommandResult.COMMAND_OK;
            });
        }

        /// <summary>
        /// Reads the SSPID of the cloning template in the dongle.
        /// </summary>
        public CommandResult readSafetySystemCloningConfigurationTemplateReportRepository()
        {
            return runCommand(DRIVER_STATE.READING, () =>
            {
                byte[] answer = sendCommand(READ_CLONING_TEMPLATE, new byte[0]);
                if (answer[0] == (byte)CommandResult.COMMAND_OK)
                {
                    // After the OK byte come four bytes of the SSPID, read in the machine's byte
                    // order by BitConverter.
                    this.connectedSafetySystem.SafetySystemProgrammingId = BitConverter.ToUInt32(answer, 1);
                }
                return (CommandResult)answer[0];
            });
        }

        /// <summary>
        /// Erases the configuration with each device's old password; a wrong one is rejected and
        /// described by getSafetyProtocolInvalidPassword.
        /// </summary>
        public CommandResult eraseSafetySystemConfiguration()
        {
            return runCommand(DRIVER_STATE.WRITING, () =>
            {
                // Erase sends only the old password CRCs.
                byte[] answer = sendCommand(ERASE_CONFIGURATION, passwordsContent(this.connectedSafetySystem, false));
                if (answer[0] == (byte)CommandResult.COMMAND_REJECTED)
                {
                    // The byte after the result is the cascade index of the device whose password
                    // was wrong.
                    describeInvalidPassword(this.connectedSafetySystem, answer[1]);
                }
                return (CommandResult)answer[0];
            });
        }

        /// <summary>
        /// Programs the light curtains of the report's system with each device's new password; the
        /// device gives the system a new SSPID.
        /// </summary>
        public CommandResult writeSafetySystemConfiguration(SafetySystemConfigurationReport report)
        {
            // The cast runs outside runCommand and throws directly; the request still goes to the
            // connected system's endpoint.
            SG4ESafetySystem safetySystem = (SG4ESafetySystem)report.getSafetySystem();
            return runCommand(DRIVER_STATE.WRITING, () =>
            {
                // Write sends old and new CRCs for each curtain.
                byte[] answer = sendCommand(WRITE_CONFIGURATION, passwordsContent(safetySystem, true));
                if (answer[0] == (byte)CommandResult.COMMAND_REJECTED)
                {
                    describeInvalidPassword(safetySystem, answer[1]);
                }
                else if (answer[0] == (byte)CommandResult.COMMAND_OK)
                {
                    // The new SSPID is stored on the report's system, which is updated even when
                    // it is not the connected object.
                    safetySystem.SafetySystemProgrammingId = BitConverter.ToUInt32(answer, 1);
                }
                return (CommandResult)answer[0];
            });
        }

        public CommandResult readSafetySystemState()
        {
            // This and each command below returns COMMAND_REJECTED without sending anything or
            // raising DriverStateUpdated, and leaves getLastException as it was.
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult confirmSafetySystemConfiguration()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult executeSafetySystemTeachIn(out TeachInResult result, int deviceIndex)
        {
            // The out result is null because no teach-in runs.
            result = null;
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult readSafetySystemCloningConfigurationReportsRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult eraseSafetySystemCloningConfigurationReportsRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult readSafetySystemLogRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult readSafetySystemConnectionConfiguration()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult writeSafetySystemConnectionConfiguration(SafetySystemConnectionConfiguration report)
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult eraseSafetySystemLogRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult readSafetySystemLogRepositoryState()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult readSafetySystemCloningConfigurationReportsRepositoryState()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult rejectSafetySystemConfiguration()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult eraseSafetySystemCloningConfigurationTemplateReportRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult readSafetySystemProgrammingLog()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult writeSafetySystemCloningConfigurationTemplateReportRepository(SafetySystemConfigurationReportCloner report)
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult confirmSafetySystemCloningConfigurationTemplateReportRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult rejectSafetySystemCloningConfigurationTemplateReportRepository()
        {
            return CommandResult.COMMAND_REJECTED;
        }

        public CommandResult configurationPasswordWriteRequestSafetySystem(out WritePasswordResult result, string oldPassword, string newPassword)
        {
            result = null;
            // The out result is null because no password write is sent.
            return CommandResult.COMMAND_REJECTED;
        }

        /// <summary>
        /// Runs a command between the given state and IDLE; a failure goes to getLastException, the
        /// state becomes ERROR and the command answers COMMAND_FAILED.
        /// </summary>
        protected CommandResult runCommand(DRIVER_STATE state, Func<CommandResult> command)
        {
            // Both are cleared first so that the getters describe only this command.
            this.lastException = null;
            this.invalidPassword = null;
            // Listeners see the working state at 0 percent, then IDLE or ERROR at 100.
            updateDriverState(0, state);
            try
            {
                CommandResult result = command();
                updateDriverState(100, DRIVER_STATE.IDLE);
                return result;
            }
            catch (Exception e)
            {
                this.lastException = e;
                updateDriverState(100, DRIVER_STATE.ERROR);
                return CommandResult.COMMAND_FAILED;
            }
        }

        /// <summary>
        /// Sends the request and returns the content of its answer.
        /// </summary>
        protected byte[] sendCommand(byte typeID, byte[] content)
        {
            // The device must echo this exact timestamp, which ties each answer to this request.
            Timestamp timestamp = new Timestamp(DateTime.UtcNow);
            byte[] request, answer, answerContent, remaining;
            Utils.packMessage(content, new TypeID(typeID), timestamp, CHECKSUM_SEED, out request);
            try
            {
                IPEndPoint from = null;
                this.client.Send(request, request.Length, this.connectedSafetySystem.EndPoint);
                // Whatever datagram arrives first on the socket is taken as the answer; its type
                // id and timestamp are checked below.
                answer = this.client.Receive(ref from);
            }
            catch (SocketException)
            {
                // Timeouts and other socket errors become one connection exception.
                throw new ConnectionResultConnectionNotAvailableException();
            }

            Timestamp answerTimestamp;
            Utils.unpackMessage(answer, new TypeID(typeID), out answerTimestamp, CHECKSUM_SEED, out answerContent, out remaining);
            if (!answerTimestamp.Equals(timestamp))
            {
                // An answer left over from an earlier request carries an older timestamp and is
                // refused here.
                throw new SafetyProtocolTimestampException();
            }
            return answerContent;
        }

        /// <summary>
        /// Reads the series, the dongle and the light curtains of a system from its bytes.
        /// </summary>
        protected SG4ESafetySystem readSafetySystem(byte[] content)
        {
            object seriesID;
            // Parse returns the bytes that follow the series block.
            byte[] fields = new SeriesIDMessageSubBlock().Parse(content, out seriesID);
            // Numeric ids are compared, since the parsed SeriesID is a new object.
            if (((SeriesID)seriesID).getID() != SG4ESafetySystem.SERIES_ID.getID())
            {
                throw new InvalidDiscoveredDeviceStreamException();
            }

            // Layout: cloner flag, dongle serial and firmware as length-prefixed strings, 32-bit
            // SSPID, curtain count byte, then per curtain resolution, mm per module, 16-bit beam
            // count, beams per module, serial, firmware and a BCM flag; too few bytes throws
            // EndOfStreamException.
            BinaryReader reader = new BinaryReader(new MemoryStream(fields));
            bool cloner = reader.ReadBoolean();
            SafetyDevice dongle = new SafetyDevice(new ModelID(SGDongleModelIDNaming.GetDeviceName(), SG4ESafetySystem.SERIES_ID),
                new SerialNumber(reader.ReadString()), new SoftwareVersion(reader.ReadString()));
            SG4ESafetySystem safetySystem = new SG4ESafetySystem(dongle, cloner);
            safetySystem.SafetySystemProgrammingId = reader.ReadUInt32();
            // A count of 0 yields a system with an empty cascade.
            for (int count = reader.ReadByte(); count > 0; count--)
            {
                // C# evaluates arguments left to right, so the reads follow the parameter order.
                SG4ELightCurtain lightCurtain = new SG4ELightCurtain(reader.ReadByte(), reader.ReadByte(), reader.ReadUInt16(), reader.ReadByte(),
                    new SerialNumber(reader.ReadString()), new SoftwareVersion(reader.ReadString()));
                // True marks a curtain still in its basic configuration.
                lightCurtain.setConfiguration(reader.ReadBoolean() ? new SG4EConfigurationBCM() : new SafetyDeviceConfiguration());
                safetySystem.CascadeDevices.Add(lightCurtain);
            }
            return safetySystem;
        }

        /// <summary>
        /// The password CRCs of every light curtain: its own, or the dongle's on a cloner.
        /// </summary>
        protected byte[] passwordsContent(SG4ESafetySystem safetySystem, bool withNewPassword)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // Example: two curtains give 1 + 2 x 8 = 17 bytes for write and 1 + 2 x 4 = 9 for
            // erase.
            writer.Write((byte)safetySystem.CascadeDevices.Count);
            foreach (SafetyDevice device in safetySystem.CascadeDevices)
            {
                // On a cloner the dongle's passwords stand in for every curtain, so its CRC
                // repeats once per curtain.
                SafetyDevice holder = safetySystem.isCloner() ? safetySystem.getDongle() : device;
                writer.Write(getPasswordCRC32(holder.OldPassword, PASSWORD_CRC_SEED));
                if (withNewPassword)
                {
                    writer.Write(getPasswordCRC32(holder.NewPassword, PASSWORD_CRC_SEED));
                }
            }
            return stream.ToArray();
        }

        protected void describeInvalidPassword(SG4ESafetySystem safetySystem, int deviceIndex)
        {
            // An index outside the cascade throws, and runCommand then reports COMMAND_FAILED.
            SafetyDevice device = safetySystem.CascadeDevices[deviceIndex];
            SafetyDevice holder = safetySystem.isCloner() ? safetySystem.getDongle() : device;
            // The report names the dongle, the rejected device and the old password that was
            // actually sent for it.
            this.invalidPassword = new SafetyProtocolInvalidPassword(safetySystem.getDongle().SerialNumber, device.SerialNumber, holder.OldPassword);
        }

        protected void closeConnection()
        {
            this.client.Close();
            this.client = null;
            this.connectedSafetySystem = null;
            // Listeners get DISCONNECTED at 100 percent after the socket is gone.
            updateDriverState(100, DRIVER_STATE.DISCONNECTED);
        }

        protected void updateDriverState(byte percentCompleted, DRIVER_STATE state)
        {
            // Copying to a local keeps the check and the call on the same handler if a listener
            // unsubscribes in between.
            EventHandler<DriverStateEventArgs> handler = DriverStateUpdated;
            if (handler != null)
            {
                handler(this, new DriverStateEventArgs(percentCompleted, state));
            }
        }
    }
}
