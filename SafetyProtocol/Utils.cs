/*
 * Builds and reads framed messages laid out as a complemented TypeID and Length header, the raw
 * payload, a complemented timestamp and a CRC32 checksum. packMessage writes the header with a
 * Length covering the whole frame, appends the payload and timestamp, then computes the CRC32 with
 * the given seed over all bytes so far and appends it. unpackMessage reverses this: it parses the
 * header, checks the type, locates the trailer from Length, recomputes and compares the CRC, and
 * hands back the payload plus any bytes past the frame. Both methods build the same block layouts,
 * so the sizes they derive agree.
 */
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
            MessageItem[] headerMessageItems = new MessageItem[]
                    {
                        new MessageItemComplemented(new TypeIDMessageSubBlock()),
                        new MessageItemComplemented(new LengthMessageSubBlock()),
                    };
            Message headerMessage = new Message(headerMessageItems);
            object[] headerMessageData = null;

            // Parsing the complemented header consumes 6 bytes (1+1 for TypeID, 2+2 for Length)
            // and throws SafetyProtocolDifferentSubBlocksException if a copy is not the bitwise
            // complement of its value.
            byte[] remainderArray = headerMessage.parse(messageBytes, out headerMessageData);

            TypeID typeID_fromMessage = (TypeID)headerMessageData[0];
            // Compares the type bytes; a null expected typeID also lands here and throws.
            if (!typeID_fromMessage.Equals(typeID))
            {
                throw new UnexpectedTypeIDException();
            }
            Length length_fromMessage = (Length)headerMessageData[1];

            MessageItem[] timestampMessageItems = new MessageItem[]
                                {
                                    new MessageItemComplemented(new TimestampMessageSubBlock()),
                                };
            Message timestampMessage = new Message(timestampMessageItems);
            MessageItem[] checksumMessageItems = new MessageItem[]
                                {
                                    new MessageItem(new ChecksumMessageSubBlock())
                                };
            Message checksumMessage = new Message(checksumMessageItems);
            object[] timestampMessageData_pack = new object[]
                                {
                                    new Timestamp()
                                };
            object[] checksumMessageData_pack = new object[]
                                {
                                    new Checksum()
                                };

            // The trailer sizes are measured by serializing dummy values: the timestamp block is
            // 8+8 = 16 bytes and the checksum is 4, so trailerSize is 20.
            int timestampMessageData_length = timestampMessage.toArray(timestampMessageData_pack).Length;
            int checksumMessageData_length = checksumMessage.toArray(checksumMessageData_pack).Length;

            int trailerSize = timestampMessageData_length + checksumMessageData_length;

            // Length counts header, payload and trailer but not any trailing bytes, so it must fit
            // in messageBytes and be at least header plus trailer; this also keeps trailingLength
            // and the GetRange counts below non-negative.
            int headerLength = messageBytes.Length - remainderArray.Length;
            if (length_fromMessage.getLength() > messageBytes.Length ||
                length_fromMessage.getLength() < headerLength + trailerSize)
            {
                throw new SafetyProtocolTranslationException();
            }

            // The trailer is read from where Length ends, not from the array end. Example: a
            // 10-byte payload gives Length 6+10+20 = 36; with 40 bytes received, fromEnd covers
            // bytes 16 to 35.
            byte[] fromEnd = messageBytes.ToList().GetRange(length_fromMessage.getLength() - trailerSize, trailerSize).ToArray();
            object[] fromEnd_timestampData = null;
            object[] fromEnd_checksumData = null;
            // The timestamp parse checks its complement and leaves the 4 checksum bytes for the
            // checksum parse.
            checksumMessage.parse(timestampMessage.parse(fromEnd, out fromEnd_timestampData), out fromEnd_checksumData);

            timestamp = (Timestamp)fromEnd_timestampData.Last();

            List<byte> lMessageBytes = messageBytes.ToList();
            // The CRC input is everything before the checksum (header, payload and timestamp),
            // matching what packMessage hashes; in the example, the first 32 bytes.
            byte[] pureMessageBytes = lMessageBytes.GetRange(0, length_fromMessage.getLength() - checksumMessageData_length).ToArray();

            Checksum calc_checksum = new Checksum(CRC32Calculator.EvaluateCRC32(pureMessageBytes, checksumSeed));

            Checksum read_checksum = (Checksum)fromEnd_checksumData.Last();

            if (!read_checksum.Equals(calc_checksum))
            {
                throw new SafetyProtocolChecksumException();
            }

            int trailingLength = messageBytes.Length - length_fromMessage.getLength();
            // remainderArray holds everything after the header, so dropping the trailing bytes and
            // the trailer leaves the payload: 34 − 4 − 20 = 10 bytes in the example.
            unpackedMessageBytes = remainderArray.ToList().GetRange(0, remainderArray.Length - trailingLength - trailerSize).ToArray();
            // Bytes past Length, 4 in the example, are returned unchanged.
            remainingMessageBytes = lMessageBytes.GetRange(length_fromMessage.getLength(), messageBytes.Length - length_fromMessage.getLength()).ToArray();

        }

        /// <summary>
        /// Packs a Message with typeID, timestamp, content and checksum format.
        /// </summary>
        public static void packMessage(byte[] messageBytes, TypeID typeID, Timestamp timestamp, uint checksumSeed, out byte[] packedMessageBytes)
        {
            // ---
            // Check subblock length for further length operations
            // ---
            MessageItem[] timestampMessageItems = new MessageItem[]
                                {
                                    new MessageItemComplemented(new TimestampMessageSubBlock()),
                                };
            Message timestampMessage = new Message(timestampMessageItems);
            MessageItem[] checksumMessageItems = new MessageItem[]
                                {
                                    new MessageItem(new ChecksumMessageSubBlock())
                                };
            Message checksumMessage = new Message(checksumMessageItems);

            object[] timestampMessageData = new object[]
                                {
                                    new Timestamp()
                                };
            object[] checksumMessageData = new object[]
                                {
                                    new Checksum()
                                };

            // Block sizes come from serializing default values, so they follow the subblock
            // encodings: 16 bytes for the timestamp, 4 for the checksum.
            int timestampMessageData_length = timestampMessage.toArray(timestampMessageData).Length;
            int checksumMessageData_length = checksumMessage.toArray(checksumMessageData).Length;

            int trailerSize = timestampMessageData_length + checksumMessageData_length;

            // ---
            // TypeID | Length - Block
            // ---

            MessageItem[] headerMessageItems = new MessageItem[]
                    {
                        new MessageItemComplemented(new TypeIDMessageSubBlock()),
                        new MessageItemComplemented(new LengthMessageSubBlock()),
                    };
            Message headerMessage = new Message(headerMessageItems);

            object[] headerMessageData = new object[]
                                {
                                    new TypeID(),
                                    new Length()
                                };

            // The header size, 6 bytes, is found the same way.
            int headerMessageData_length = headerMessage.toArray(headerMessageData).Length;

            // Length is header plus payload plus trailer; the ushort cast keeps only the low 16
            // bits, so the whole frame must not exceed 65535 bytes.
            object[] headerMessageData_avail = new object[]
                                {
                                    typeID,
                                    new Length((ushort)(headerMessageData_length + messageBytes.Length + trailerSize))
                                };

            // ---
            // assembly of the packet
            // ---
            List<byte> currentMessageArray = headerMessage.toArray(headerMessageData_avail).ToList();
            // The payload is copied as is, with no complement.
            currentMessageArray.AddRange(messageBytes);


            // ---
            // Append Timestamp - Block
            // ---

            object[] timestampMessageData_avail = new object[]
                                {
                                    timestamp
                                };

            // The timestamp goes in as the 8 bytes from ToBinary, followed by their complement.
            currentMessageArray.AddRange(timestampMessage.toArray(timestampMessageData_avail));

            // ---
            // Append ChecksumBlock
            // ---

            object[] checksumMessageData_avail = new object[]
                                {
                                    new Checksum(CRC32Calculator.EvaluateCRC32(currentMessageArray.ToArray(), checksumSeed))
                                };

            // The CRC was computed over header, payload and timestamp before this append; the
            // checksum is written most significant byte first and is not complemented.
            currentMessageArray.AddRange(checksumMessage.toArray(checksumMessageData_avail));

            packedMessageBytes = currentMessageArray.ToArray();
        }
    }
}
