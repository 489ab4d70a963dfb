using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing the typeID message subblock.
    /// </summary>
    public class TypeIDMessageSubBlock : MessageSubBlock
    {
        /// <summary>
        /// Method to parse the typeID message subblock to a byte array.
        /// </summary>
        /// <param name="item">A TypeID item</param>
        /// <returns>The byte array of the TypeIDMessageSubBlock.</returns>
        public override byte[] toArray(object item)
        {
			MemoryStream mStream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(mStream);

			// A single byte, so endianness does not apply.
			bw.Write(((TypeID)item).getTypeID());
			bw = null;

			mStream.Close();

            return mStream.ToArray();
        }

        /// <summary>
        /// Method to parse the typeID message subblock.
        /// </summary>
        /// <param name="sourceArray">The source array that is to be parsed.</param>
        /// <param name="item">The received TypeIDMessageSubBlock</param>
        /// <returns>The method returns the remaining part of the source array.</returns>
        public override byte[] Parse(byte[] sourceArray, out object item)
        {
            Stream currentStream;
            BinaryReader br;

            currentStream = beginParse(sourceArray);

            br = new BinaryReader(currentStream);

            // A single byte. An empty source throws EndOfStreamException.
            item = new TypeID(br.ReadByte());
            br = null;

            return endParse(currentStream);
        }
    }
}
