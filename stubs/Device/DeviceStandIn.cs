// Device stand-in, not the device: it plays one programming dongle with its light curtains on
// 127.0.0.1 only, for the program and its tests. It answers discovery and the driver's commands in
// the framed safety protocol and keeps the state they read and change: the configuration (basic
// or programmed) and password CRC32 of each light curtain, and the SSPID.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SafetyManagers.DeviceManager.Driver;
using SafetyProtocol;
using TaldaTor;

namespace Stubs
{
    /// <summary>
    /// A light curtain of the stand-in and its state.
    /// </summary>
    public class StandInLightCurtain
    {
        public byte Resolution;
        public byte MmPerModule;
        public ushort Beams;
        public byte BeamsPerModule;
        public string Serial;
        public string Firmware;
        public bool Programmed;
        public uint PasswordCRC;
    }

    /// <summary>
    /// The stand-in device: a dongle and its light curtains answering on 127.0.0.1.
    /// </summary>
    public class DeviceStandIn : IDisposable
    {
        private const uint SERIES_ID = 4;
        private const uint CHECKSUM_SEED = 0xFFFFFFFF;
        private const byte DISCOVERY = 1, CONNECT = 2, DISCONNECT = 3, READ_CONFIGURATION = 4,
            READ_CLONING_TEMPLATE = 5, ERASE_CONFIGURATION = 6, WRITE_CONFIGURATION = 7;

        private readonly bool cloner;
        private readonly List<StandInLightCurtain> lightCurtains;
        private uint sspid;
        private UdpClient udpClient;
        private Thread thread;
        private volatile bool stopped;

        public DeviceStandIn(bool cloner, List<StandInLightCurtain> lightCurtains)
        {
            this.cloner = cloner;
            this.lightCurtains = lightCurtains;
        }

        /// <summary>
        /// Reads "[cloner] resolution,mmPerModule,beams,beamsPerModule,firmware ...".
        /// </summary>
        public static DeviceStandIn FromArguments(string[] args)
        {
            List<StandInLightCurtain> lightCurtains = new List<StandInLightCurtain>();
            foreach (string arg in args.Where(arg => arg != "cloner"))
            {
                string[] fields = arg.Split(',');
                lightCurtains.Add(new StandInLightCurtain
                {
                    Resolution = byte.Parse(fields[0]),
                    MmPerModule = byte.Parse(fields[1]),
                    Beams = ushort.Parse(fields[2]),
                    BeamsPerModule = byte.Parse(fields[3]),
                    Firmware = fields[4],
                    Serial = "LC-" + (lightCurtains.Count + 1),
                });
            }
            return new DeviceStandIn(args.Contains("cloner"), lightCurtains);
        }

        /// <summary>
        /// Binds 127.0.0.1 on the discovery port and answers on a thread of its own.
        /// </summary>
        public void Start()
        {
            udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, SafetyNetworkExplorerConfiguration.GetDiscoveryPortRemote()));
            thread = new Thread(serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            stopped = true;
            udpClient.Close();
            thread.Join();
        }

        private void serve()
        {
            while (!stopped)
            {
                IPEndPoint from = null;
                byte[] request;
                try
                {
                    request = udpClient.Receive(ref from);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return;
                }
                if (stopped)
                {
                    return;
                }

                try
                {
                    Timestamp timestamp;
                    byte[] content, remaining, answerFrame;
                    Utils.unpackMessage(request, new TypeID(request[0]), out timestamp, CHECKSUM_SEED, out content, out remaining);
                    byte[] answerContent;
                    lock (lightCurtains)
                    {
                        answerContent = answer(request[0], new BinaryReader(new MemoryStream(content)));
                    }
                    if (answerContent != null)
                    {
                        Utils.packMessage(answerContent, new TypeID(request[0]), timestamp, CHECKSUM_SEED, out answerFrame);
                        udpClient.Send(answerFrame, answerFrame.Length, from);
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Request not answered: " + e.Message);
                }
            }
        }

        private byte[] answer(byte typeID, BinaryReader request)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter answer = new BinaryWriter(stream);
            switch (typeID)
            {
                case DISCOVERY:
                    writeSystem(answer);
                    break;
                case CONNECT:
                case DISCONNECT:
                    answer.Write((byte)CommandResult.COMMAND_OK);
                    break;
                case READ_CONFIGURATION:
                    answer.Write((byte)CommandResult.COMMAND_OK);
                    writeSystem(answer);
                    break;
                case READ_CLONING_TEMPLATE:
                    answer.Write((byte)CommandResult.COMMAND_OK);
                    answer.Write(sspid);
                    break;
                case ERASE_CONFIGURATION:
                case WRITE_CONFIGURATION:
                    changeConfiguration(typeID == WRITE_CONFIGURATION, request, answer);
                    break;
                default:
                    return null;
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Checks the old password of every programmed light curtain, then erases them all, or
        /// programs them all with the new password and a new SSPID.
        /// </summary>
        private void changeConfiguration(bool write, BinaryReader request, BinaryWriter answer)
        {
            if (request.ReadByte() != lightCurtains.Count)
            {
                answer.Write((byte)CommandResult.COMMAND_FAILED);
                return;
            }
            uint[] newPasswordCRCs = new uint[lightCurtains.Count];
            for (int i = 0; i < lightCurtains.Count; i++)
            {
                uint oldPasswordCRC = request.ReadUInt32();
                newPasswordCRCs[i] = write ? request.ReadUInt32() : 0;
                if (lightCurtains[i].Programmed && lightCurtains[i].PasswordCRC != oldPasswordCRC)
                {
                    answer.Write((byte)CommandResult.COMMAND_REJECTED);
                    answer.Write((byte)i);
                    return;
                }
            }
            for (int i = 0; i < lightCurtains.Count; i++)
            {
                lightCurtains[i].Programmed = write;
                lightCurtains[i].PasswordCRC = newPasswordCRCs[i];
            }
            sspid = write ? sspid + 1 : 0;
            answer.Write((byte)CommandResult.COMMAND_OK);
            if (write)
            {
                answer.Write(sspid);
            }
        }

        private void writeSystem(BinaryWriter answer)
        {
            answer.Write(SERIES_ID);
            answer.Write(cloner);
            answer.Write("DGL-1");
            answer.Write("3.0");
            answer.Write(sspid);
            answer.Write((byte)lightCurtains.Count);
            foreach (StandInLightCurtain lightCurtain in lightCurtains)
            {
                answer.Write(lightCurtain.Resolution);
                answer.Write(lightCurtain.MmPerModule);
                answer.Write(lightCurtain.Beams);
                answer.Write(lightCurtain.BeamsPerModule);
                answer.Write(lightCurtain.Serial);
                answer.Write(lightCurtain.Firmware);
                answer.Write(!lightCurtain.Programmed);
            }
        }
    }
}
