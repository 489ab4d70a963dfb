using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing the SeriesID message subblock.
    /// </summary>
    public class SeriesIDMessageSubBlock : MessageSubBlock
    {
        /// <summary>
        /// Method to parse the SeriesID message subblock to a byte array.
        /// </summary>
        /// <param name="item">The SeriesID item.</param>
        /// <returns>The byte array of the SeriesID message subblock.</returns>
        public override byte[] toArray(object item)
        {
            MemoryStream mStream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(mStream);

            // Unlike length and checksum, the ID is written without an endian swap, so it stays
            // little-endian.
            bw.Write(((SafetySystemModel.SeriesID)item).getID());
            bw = null;

            mStream.Close();

            return mStream.ToArray();
        }

        /// <summary>
        /// Method to parse the SeriesID.
        /// </summary>
        /// <param name="sourceArray">The source byte array.</param>
        /// <param name="item">The received SeriesID message subblock.</param>
        /// <returns>The remaining part of the source array is returned.</returns>
        public override byte[] Parse(byte[] sourceArray, out object item)
        {
            Stream currentStream;
            BinaryReader br;

            currentStream = beginParse(sourceArray);

            br = new BinaryReader(currentStream);

            // This reads 4 little-endian bytes to match toArray. There is no complement or swap
            // applied.
            item = new SafetySystemModel.SeriesID(br.ReadUInt32());

            br = null;

            return endParse(currentStream);
        }
    }
}
