using System;
using System.Collections.Generic;
using System.Linq;

namespace SafetyProtocol
{
    /// <summary>
    /// Class, representing a message after shuffling.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// An array of message items.
        /// </summary>
        protected MessageItem[] messageItems;

        /// <summary>
        /// Constructor for a message item.
        /// </summary>
        /// <param name="messageItems">A list of message items associated with the message.</param>
        public Message(MessageItem[] messageItems)
        {
            this.messageItems = messageItems;
        }

        /// <summary>
        /// Method to parse the message items to a byte array.
        /// </summary>
        /// <param name="items">An array with generic objects that represent the message subblock items.</param>
        /// <returns>The byte array ot the message items.</returns>
        public virtual byte[] toArray(Object[] items)
        {
            List<byte> byteArrayList = new List<byte>();

            for (int i = 0; i < messageItems.Length; i++)
            {
                // items must have at least as many entries as messageItems, in the same order.
                // Entry i is serialized by item i.
                byteArrayList.AddRange(messageItems[i].toArray(items[i]));
            }


            return byteArrayList.ToArray();
        }

        /// <summary>
        /// Method to parse the message for a given byte array.
        /// </summary>
        /// <param name="sourceArray">The byte source array that is to be parsed.</param>
        /// <param name="items">An array with generic objects that represent the message sublock items.</param>
        /// <returns>The method returns the remaining part of the source array.</returns>
        public virtual byte[] parse(byte[] sourceArray, out Object[] items)
        {
            byte[] remainingByteArray = sourceArray;
            items = new Object[messageItems.Length];

            for (int i = 0; i < messageItems.Length; i++)
            {
				items[i] = null;
                // Items parse in order, and each one consumes from the remainder left by the one
                // before. Reordering messageItems changes the wire layout.
                remainingByteArray = messageItems[i].Parse(remainingByteArray, out items[i]);
            }

            return remainingByteArray;
        }

        /// <summary>Gets the message items.</summary>
        public MessageItem[] getMessageItems()
        {
            return this.messageItems;
        }
    }
}
