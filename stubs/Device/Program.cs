// Device stand-in, not the device: see DeviceStandIn.cs.
using System;

namespace Stubs
{
    public static class Program
    {
        /// <summary>
        /// Plays the dongle until Enter is pressed, for example
        /// "dotnet run --project stubs/Device -- 14,150,64,8,3.0 30,150,24,8,3.0" (add "cloner" for a cloner).
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Device [cloner] resolution,mmPerModule,beams,beamsPerModule,firmware ...");
                return;
            }
            using (DeviceStandIn device = DeviceStandIn.FromArguments(args))
            {
                device.Start();
                Console.WriteLine("Device stand-in on 127.0.0.1; press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
