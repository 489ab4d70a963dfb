using System;
using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Abstract base class (ABC) for message subblocks.
    /// </summary>
    public abstract class MessageSubBlock
    {
        /// <summary>
        /// Abstract method to convert the contents of the subblock to a byte array.
        /// </summary>
        /// <param name="item">A generic object.</param>
        /// <returns>The method returns the byte array.</returns>
        public abstract byte[] toArray(Object item);

        /// <summary>
        /// Abstract method to parse the subblock contents from a byte array.
        /// </summary>
        /// <param name="sourceArray">The source byte array.</param>
        /// <param name="item">An item that contains the subblock contents as a generic object after the method is executed.</param>
        /// <returns>The method returns the remaining part of the byte source array.</returns>
        public abstract byte[] Parse(byte[] sourceArray, out Object item);

        /// <summary>
        /// Method to change the endianness of an unsigned 16-bit integer.
        /// </summary>
        /// <param name="endian">An unsigned 16-bit integer whose bytes are to be swapped</param>
        /// <returns>The method returns the unsigned 16-bit with changed endianness.</returns>
        protected ushort changeEndian(ushort endian)
        {
			// The high byte is shifted down and the low byte is shifted up, for example 0x1234
			// becomes 0x3412.
			ushort low   = (ushort) (endian >> 8);
			ushort high  = (ushort) ((endian << 8) & 0xff00);

			return (ushort) (high | low);		// combine parts for return
        }

        /// <summary>
        /// Method to change the endianness of an unsigned 32-bit integer.
        /// </summary>
        /// <param name="endian">An unsigned 32-bit integer whose bytes are to be swapped</param>
        /// <returns>The method returns the unsigned 32-bit with changed endianness.</returns>
        protected uint changeEndian(uint endian)
        {
			// Each byte moves to the mirrored position, for example 0x11223344 becomes 0x44332211.
			// Applying the swap twice restores the value.
			uint byte3  = (endian & 0xff000000) >> 24;
			uint byte2  = (endian & 0x00ff0000) >>  8;
			uint byte1  = (endian & 0x0000ff00) <<  8;
			uint byte0  = (endian & 0x000000ff) << 24;

			return byte0 | byte1 | byte2 | byte3;		// combine parts in new order
        }

        /// <summary>
        /// Read byte from stream with size check.
        /// </summary>
        /// <param name="stream">Binary reader stream.</param>
        /// <param name="count">Count of bytes.</param>
        protected byte[] readBytesWithCheck(BinaryReader stream, int count)
        {
            byte[] bytes;

            bytes = stream.ReadBytes(count);

            // ReadBytes returns fewer bytes at end of stream instead of throwing, so a short read
            // has to be detected here.
            if(bytes.Length < count)
            {
				throw new SafetyProtocolTranslationException();
            }

            return bytes;
        }

        /// <summary>
        /// Method to invert the content of an array, e.g. to change between little and big endianness.
        /// </summary>
        /// <param name="array">The array to be inverted.</param>
        /// <returns>The method returns the inverted array.</returns>
        protected byte[] invertArray(byte[] array)
        {
            byte[] invertedByteArray = new byte[array.Length];

            int j = array.Length;
            for (int i = 0; i < array.Length; i++)
            {
                j--;
                invertedByteArray[j] = array[i];
            }

            return invertedByteArray;
        }

        /// <summary>
        /// The returned stream is positioned at 0. Subclasses read their field from it and then
        /// hand it to endParse.
        /// </summary>
        protected Stream beginParse(byte[] sourceArray)
        {
            Stream currentStream = new MemoryStream(sourceArray);

            return currentStream;
        }

        protected byte[] endParse(Stream currentStream)
        {
            BinaryReader br;
            BinaryWriter bw;

            MemoryStream mStream = new MemoryStream();

            br = new BinaryReader(currentStream);
            bw = new BinaryWriter(mStream);

            // Only the bytes after the current read position are copied, so the caller gets back
            // the part of the input that no subblock has consumed yet.
            long length = currentStream.Length - currentStream.Position;

            for(long i = 0; i < length; i++)
            {
                bw.Write(br.ReadByte());
            }

            bw.Close();
            br.Close();
            // Closing the reader also closes the stream. The remaining bytes were already copied
            // to mStream.
            currentStream.Close();

            return mStream.ToArray();
        }
    }
}
