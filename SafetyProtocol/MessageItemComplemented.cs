using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing a complemented message item.
    /// </summary>
    public class MessageItemComplemented : MessageItem
    {
        /// <summary>
        /// Constructor for a complemented message item.
        /// </summary>
        /// <param name="messageSubBlock">The message subblock.</param>
        public MessageItemComplemented(MessageSubBlock messageSubBlock) : base(messageSubBlock)
        {
        }

        /// <summary>
        /// Method to convert a complemented message item to a byte array.
        /// </summary>
        /// <param name="item">The item is described by a generic object that represents the message sub block.</param>
        /// <returns>The byte array of the complemented message is returned.</returns>
        public override byte[] toArray(object item)
        {
			List<byte> byteArrayList = new List<byte>();

			byte[] byteArray = base.toArray(item);
			byte[] complementByteArray = new byte[byteArray.Length];

			for (int i = 0; i < complementByteArray.Length; i++)
			{
				// The wire form is the value bytes followed by their bitwise complement. For
				// example, TypeID 0x05 gives 05 FA.
				complementByteArray[i] = (byte)~byteArray[i];
			}

			byteArrayList.AddRange(byteArray);
			byteArrayList.AddRange(complementByteArray);

            return byteArrayList.ToArray();
        }

        /// <summary>
        /// Method to parse complemented message item with a byte array.
        /// </summary>
        /// <param name="sourceArray">The source byte array.</param>
        /// <param name="item">Contains the parsed complemented message subblock as a generic object.</param>
        /// <returns>The remaining part of the source byte array is returned.</returns>
        public override byte[] Parse(byte[] sourceArray, out Object item)
        {
            byte[] remainderArray;
            byte[] consumedByteArray;

            // The subblock parses only the plain copy. Its returned remainder starts with the
            // complement copy.
            remainderArray = messageSubBlock.Parse(sourceArray, out item);

            // The bytes the subblock consumed, which are the first N bytes of the source. For
            // example, a 2-byte length gives N = 2.
            consumedByteArray = sourceArray.ToList().GetRange(0, sourceArray.Length - remainderArray.Length).ToArray();

			byte complementByte;

			MemoryStream msMStream = new MemoryStream();
			BinaryWriter msBW = new BinaryWriter(msMStream);

			// Fewer remaining bytes than consumed bytes means the complement copy cannot be
			// present.
			if (remainderArray.Length < consumedByteArray.Length)
			{
				throw new SafetyProtocolDifferentSubBlocksException();
			}

			for (int i = 0; i < remainderArray.Length; i++)
			{
				// The first N bytes of the remainder must be the complement of the consumed bytes.
				// Any mismatch rejects the item.
				if (i < consumedByteArray.Length)
				{
					complementByte = (byte)~remainderArray[i];
					if (complementByte != consumedByteArray[i])
					{
						throw new SafetyProtocolDifferentSubBlocksException();
					}
				}
				else
				{
					// Bytes past the complement copy are returned as the new remainder.
					msBW.Write(remainderArray[i]);
				}
			}

			msBW.Close();
			msMStream.Close();

			return msMStream.ToArray();
        }
    }
}
