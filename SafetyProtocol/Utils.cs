using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace SafetyProtocol
{
    /// <summary>
    /// General utility functions.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Unpacks a Message with typeID, timestamp, content and checksum format.
        /// </summary>
        public static void unpackMessage(byte[] messageBytes, TypeID typeID, out Timestamp timestamp, uint checksumSeed, out byte[] unpackedMessageBytes, out byte[] remainingMessageBytes)
        {
            // The header is TypeID and Length, each followed by its complement: 1+1+2+2 = 6 bytes.
            MessageItem[] mcituMessageItems = new MessageItem[]
                    {
                        new MessageItemComplemented(new TypeIDMessageSubBlock()),
                        new MessageItemComplemented(new LengthMessageSubBlock()),
                    };
            Message mcituMessage = new Message(mcituMessageItems);
            object[] mcituMessageData = null;

            byte[] remainderArray = mcituMessage.parse(messageBytes, out mcituMessageData);

            TypeID mcitu_myTypeID = (TypeID)mcituMessageData[0];
            // The type is checked before the length or checksum, so an unexpected message type
            // fails first.
            if (!mcitu_myTypeID.Equals(typeID))
            {
                throw new UnexpectedTypeIDException();
            }
            Length length_fromMessage = (Length)mcituMessageData[1];

            MessageItem[] cituMessageItems = new MessageItem[]
                                {
                                    new MessageItemComplemented(new TimestampMessageSubBlock()),
                                };
            Message cituMessage = new Message(cituMessageItems);
            MessageItem[] cucituMessageItems = new MessageItem[]
                                {
                                    new MessageItem(new ChecksumMessageSubBlock())
                                };
            Message cucituMessage = new Message(cucituMessageItems);
            object[] cituMessageData_pack = new object[]
                                {
                                    new Timestamp()
                                };
            object[] cicituMessageData_pack = new object[]
                                {
                                    new Checksum()
                                };

            // The payload sizes are measured by serializing dummy values: the timestamp block is
            // 8+8 = 16 bytes and the checksum is 4, so PayloadSize is 20.
            int cituMessageData_length = cituMessage.toArray(cituMessageData_pack).Length;
            int cicituMessageData_length = cucituMessage.toArray(cicituMessageData_pack).Length;

            int PayloadSize = cituMessageData_length + cicituMessageData_length;

            int headerLength = messageBytes.Length - remainderArray.Length;
            // The declared length covers the whole frame. It must fit in the buffer and be at
            // least 6 + 20 = 26 bytes. Bytes beyond it belong to the next message.
            if (length_fromMessage.getLength() > messageBytes.Length ||
                length_fromMessage.getLength() < headerLength + PayloadSize)
            {
                throw new SafetyProtocolTranslationException();
            }

            // The trailer is the last 20 bytes inside the declared length, made of the
            // complemented timestamp followed by the checksum.
            byte[] fromEnd = messageBytes.ToList().GetRange(length_fromMessage.getLength() - PayloadSize, PayloadSize).ToArray();
            object[] fromEnd_cituData = null;
            object[] fromEnd_cicituData = null;
            cucituMessage.parse(cituMessage.parse(fromEnd, out fromEnd_cituData), out fromEnd_cicituData);

            timestamp = (Timestamp)fromEnd_cituData.Last();

            List<byte> lMessageBytes = messageBytes.ToList();
            // The CRC covers everything in the frame up to the checksum, including the header and
            // timestamp. It must match how packMessage computes it.
            byte[] pureMessageBytes = lMessageBytes.GetRange(0, length_fromMessage.getLength() - cicituMessageData_length).ToArray();

            Checksum calc_checksum = new Checksum(CRC32Calculator.EvaluateCRC32(pureMessageBytes, checksumSeed));

            Checksum read_checksum = (Checksum)fromEnd_cicituData.Last();

            if (!read_checksum.Equals(calc_checksum))
            {
                throw new SafetyProtocolChecksumException();
            }

            int trailingLength = messageBytes.Length - length_fromMessage.getLength();
            // The content lies between the header and the trailer. For example, a declared length
            // of 30 in a 35-byte buffer gives 35-6-5-20 = 4 content bytes.
            unpackedMessageBytes = remainderArray.ToList().GetRange(0, remainderArray.Length - trailingLength - PayloadSize).ToArray();
            // Bytes after the declared length are returned untouched so the caller can unpack a
            // following message.
            remainingMessageBytes = lMessageBytes.GetRange((int)length_fromMessage.getLength(), messageBytes.Length - length_fromMessage.getLength()).ToArray();

        }

        /// <summary>
        /// Packs a Message with typeID, timestamp, content and checksum format.
        /// </summary>
        public static void packMessage(byte[] messageBytes, TypeID typeID, Timestamp timestamp, uint checksumSeed, out byte[] packedMessageBytes)
        {
            // ---
            // Check subblock length for further length operations
            // ---
            MessageItem[] cituMessageItems = new MessageItem[]
                                {
                                    new MessageItemComplemented(new TimestampMessageSubBlock()),
                                };
            Message cituMessage = new Message(cituMessageItems);
            MessageItem[] cicituMessageItems = new MessageItem[]
                                {
                                    new MessageItem(new ChecksumMessageSubBlock())
                                };
            Message cicituMessage = new Message(cicituMessageItems);

            object[] cituMessageData = new object[]
                                {
                                    new Timestamp()
                                };
            object[] cicituMessageData = new object[]
                                {
                                    new Checksum()
                                };

            // The trailer size is measured the same way as in unpackMessage so that the two stay
            // consistent: 16 + 4 = 20 bytes.
            int cituMessageData_length = cituMessage.toArray(cituMessageData).Length;
            int cicituMessageData_length = cicituMessage.toArray(cicituMessageData).Length;

            int PayloadSize = cituMessageData_length + cicituMessageData_length;

            // ---
            // TypeID | Length - Block
            // ---

            MessageItem[] mcituMessageItems = new MessageItem[]
                    {
                        new MessageItemComplemented(new TypeIDMessageSubBlock()),
                        new MessageItemComplemented(new LengthMessageSubBlock()),
                    };
            Message mcituMessage = new Message(mcituMessageItems);

            object[] mcituMessageData = new object[]
                                {
                                    new TypeID(),
                                    new Length()
                                };

            // The header size is 6. The length is computed before the header is built, because the
            // header includes its own size.
            int mcituMessageData_length = mcituMessage.toArray(mcituMessageData).Length;

            object[] mcituMessageData_avail = new object[]
                                {
                                    typeID,
                                    new Length((ushort)(mcituMessageData_length + messageBytes.Length + PayloadSize))
                                };

            // ---
            // assembly of the packet
            // ---
            List<byte> currentMessageArray = mcituMessage.toArray(mcituMessageData_avail).ToList();
            currentMessageArray.AddRange(messageBytes);


            // ---
            // Append Timestamp - Block
            // ---

            object[] cituMessageData_avail = new object[]
                                {
                                    timestamp
                                };

            currentMessageArray.AddRange(cituMessage.toArray(cituMessageData_avail));

            // ---
            // Append ChecksumBlock
            // ---

            object[] cicituMessageData_avail = new object[]
                                {
                                    new Checksum(CRC32Calculator.EvaluateCRC32(currentMessageArray.ToArray(), checksumSeed))
                                };

            currentMessageArray.AddRange(cicituMessage.toArray(cicituMessageData_avail));

            packedMessageBytes = currentMessageArray.ToArray();
        }
    }
}
