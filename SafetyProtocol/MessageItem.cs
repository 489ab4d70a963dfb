using System;

namespace SafetyProtocol
{
    /// <summary>
    /// Virtual base class for a message item.
    /// </summary>
    public class MessageItem
    {
        /// <summary>
        /// The message subblock.
        /// </summary>
        protected MessageSubBlock messageSubBlock;

        /// <summary>
        /// Constructor for a message item.
        /// </summary>
        /// <param name="messageSubBlock">The message subblock.</param>
        public MessageItem(MessageSubBlock messageSubBlock)
        {
            this.messageSubBlock = messageSubBlock;
        }

        /// <summary>
        /// Method to convert a message item to a byte array.
        /// </summary>
        /// <param name="item">The item is described by a generic object that represents the message sub block.</param>
        /// <returns>The byte array of the converted message is returned.</returns>
        public virtual byte[] toArray(Object item)
        {
            // All encoding is delegated to the subblock, and the bytes are not changed.
            return messageSubBlock.toArray(item);
        }

        /// <summary>
        /// Method to parse the message item with a byte array.
        /// </summary>
        /// <param name="sourceArray">The source byte array.</param>
        /// <param name="item">Contains the parsed message subblock as a generic object.</param>
        /// <returns>The remaining part of the source byte array is returned.</returns>
        public virtual byte[] Parse(byte[] sourceArray, out Object item)
        {
            // The subblock returns whatever input it did not consume.
            return messageSubBlock.Parse(sourceArray, out item);
        }
    }
}
