using System;
using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing the timestamp message subblock.
    /// </summary>
    public class TimestampMessageSubBlock : MessageSubBlock
    {
        /// <summary>
        /// Method to parse the timestamp message subblock to a byte array.
        /// </summary>
        /// <param name="item">The timestamp item.</param>
        /// <returns>The byte array of the TimestampMessageSubBlock.</returns>
        public override byte[] toArray(object item)
        {
			MemoryStream mStream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(mStream);

			// ToBinary encodes ticks and Kind in 8 bytes. Local times are converted to UTC, then
			// the local offset is applied again by FromBinary.
			bw.Write(((Timestamp)item).getTimestamp().ToBinary());
			bw = null;

			mStream.Close();

            return mStream.ToArray();
        }

        /// <summary>
        /// Method to parse the timestamp message subblock.
        /// </summary>
        /// <param name="sourceArray">The source byte array.</param>
        /// <param name="item">The received timestamp message subblock.</param>
        /// <returns>The remaining part of the source array is returned.</returns>
        public override byte[] Parse(byte[] sourceArray, out object item)
        {
            Stream currentStream;
            BinaryReader br;

            currentStream = beginParse(sourceArray);

            br = new BinaryReader(currentStream);

            // An 8-byte little-endian read that mirrors ToBinary. Fewer bytes throws
            // EndOfStreamException.
            item = new Timestamp(DateTime.FromBinary(br.ReadInt64()));

            br = null;

            return endParse(currentStream);
        }
    }
}
