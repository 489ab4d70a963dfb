using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing the checksum message subblock.
    /// </summary>
    public class ChecksumMessageSubBlock : MessageSubBlock
    {
        /// <summary>
        /// Method to parse the checksum message subblock to a byte array.
        /// </summary>
        /// <param name="item">A Checksum item</param>
        /// <returns>The byte array of the checksum message subblock.</returns>
        public override byte[] toArray(object item)
        {
			MemoryStream mStream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(mStream);

			// BinaryWriter writes little-endian, so the swap puts the 4 checksum bytes on the wire
			// most significant byte first.
			bw.Write(changeEndian(((Checksum)item).getChecksum()));
			bw = null;

			mStream.Close();

			// ToArray still works after a MemoryStream is closed, so the bytes can be returned
			// here.
			return mStream.ToArray();			
        }

        /// <summary>
        /// Method to parse the checksum message subblock.
        /// </summary>
        /// <param name="sourceArray">The source array that is to be parsed.</param>
        /// <param name="item">The received Checksum Block.</param>
        /// <returns>The method returns the remaining part of the source array.</returns>
        public override byte[] Parse(byte[] sourceArray, out object item)
        {
            Stream currentStream;
            BinaryReader br;

            currentStream = beginParse(sourceArray);

            br = new BinaryReader(currentStream);

            // ReadUInt32 reads little-endian. Swapping again restores the big-endian value written
            // by toArray. Fewer than 4 bytes throws EndOfStreamException.
            item = new Checksum(changeEndian(br.ReadUInt32()));
            br = null;

            return endParse(currentStream);
        }
    }
}
