using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing the length message subblock.
    /// </summary>
    public class LengthMessageSubBlock : MessageSubBlock
    {
        /// <summary>
        /// Method to parse the length message subblock to a byte array.
        /// </summary>
        /// <param name="item">A Length item</param>
        /// <returns>The byte array of the LengthMessageSubBlock.</returns>
        public override byte[] toArray(object item)
        {
			MemoryStream mStream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(mStream);

			// This swap gives a 2-byte big-endian length on the wire. The length type is ushort,
			// so at most 65535 bytes can be described.
			bw.Write(changeEndian(((Length)item).getLength()));
			bw = null;

			mStream.Close();

			return mStream.ToArray();
        }

        /// <summary>
        /// Method to parse the length message subblock.
        /// </summary>
        /// <param name="sourceArray">The source array that is to be parsed.</param>
        /// <param name="item">The received LengthItem</param>
        /// <returns>The method returns the remaining part of the source array.</returns>
        public override byte[] Parse(byte[] sourceArray, out object item)
        {
            Stream currentStream;
            BinaryReader br;

            currentStream = beginParse(sourceArray);

            br = new BinaryReader(currentStream);

            // The swap undoes the one in toArray. Fewer than 2 source bytes throws
            // EndOfStreamException.
            item = new Length(changeEndian(br.ReadUInt16()));
            br = null;

            return endParse(currentStream);
        }
    }
}
