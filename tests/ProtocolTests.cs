/*
 * Exercises the framing in Utils, the CRC32 calculator, Message parsing and the text of two
 * protocol exceptions. Frames are built with Pack and then changed byte by byte, so each check in
 * unpackMessage is reached by its own kind of damage.
 */
using System;
using System.Linq;
using System.Text;
using SafetyProtocol;
using SafetySystemModel;
using Utilities;
using Xunit;

namespace Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// All-ones seed; with it the calculator gives the standard CRC-32 check value for
        /// 123456789.
        /// </summary>
        private const uint Seed = 0xFFFFFFFF;

        private static byte[] Pack(byte[] content, byte typeID, DateTime time)
        {
            byte[] packed;
            Utils.packMessage(content, new TypeID(typeID), new Timestamp(time), Seed, out packed);
            return packed;
        }

        [Fact]
        public void Crc32OfCheckString()
        {
            Assert.Equal(0xCBF43926u, CRC32Calculator.EvaluateCRC32(Encoding.ASCII.GetBytes("123456789"), Seed));
        }

        [Fact]
        public void PackThenUnpackGivesContentTimestampAndFollowingBytes()
        {
            DateTime time = new DateTime(2026, 12, 13, 10, 0, 0, DateTimeKind.Utc);
            byte[] content = { 1, 2, 3, 4, 5 };
            // Two trailing bytes show that unpack stops at the frame's end and hands the rest back
            // in remaining.
            byte[] buffer = Pack(content, 7, time).Concat(new byte[] { 0xAA, 0xBB }).ToArray();

            Timestamp timestamp;
            byte[] unpacked, remaining;
            Utils.unpackMessage(buffer, new TypeID(7), out timestamp, Seed, out unpacked, out remaining);

            Assert.Equal(content, unpacked);
            Assert.Equal(time, timestamp.getTimestamp());
            Assert.Equal(new byte[] { 0xAA, 0xBB }, remaining);
        }

        [Fact]
        public void UnpackRejectsDamagedFrames()
        {
            byte[] frame = Pack(new byte[] { 1, 2, 3, 4 }, 7, DateTime.UtcNow);
            Timestamp timestamp;
            byte[] unpacked, remaining;
            Action<byte[], byte> unpack = (bytes, typeID) =>
                Utils.unpackMessage(bytes, new TypeID(typeID), out timestamp, Seed, out unpacked, out remaining);

            // A type other than the packed 7 is rejected.
            Assert.Throws<UnexpectedTypeIDException>(() => unpack(frame, 8));

            byte[] changedContent = (byte[])frame.Clone();
            // One content byte flipped, so the checksum no longer matches.
            changedContent[6] ^= 0xFF;
            Assert.Throws<SafetyProtocolChecksumException>(() => unpack(changedContent, 7));

            byte[] changedComplement = (byte[])frame.Clone();
            // One bit flipped in byte 1 trips the comparison between sub-blocks rather than the
            // checksum.
            changedComplement[1] ^= 0x01;
            Assert.Throws<SafetyProtocolDifferentSubBlocksException>(() => unpack(changedComplement, 7));

            // Dropping the last byte leaves a frame that cannot be translated.
            Assert.Throws<SafetyProtocolTranslationException>(() => unpack(frame.Take(frame.Length - 1).ToArray(), 7));

            byte[] tooShort = (byte[])frame.Clone();
            // 0x000A and 0xFFF5 are bitwise complements, so this pair still agrees with itself and
            // the failure comes from translation.
            tooShort[2] = 0; tooShort[3] = 10; tooShort[4] = 0xFF; tooShort[5] = 0xF5;
            Assert.Throws<SafetyProtocolTranslationException>(() => unpack(tooShort, 7));
        }

        [Fact]
        public void SeriesIDRoundTripInsideAMessage()
        {
            Message message = new Message(new MessageItem[] { new MessageItemComplemented(new SeriesIDMessageSubBlock()) });
            // The extra byte 9 shows that parse consumes only the complemented series id and
            // returns the rest.
            byte[] bytes = message.toArray(new object[] { new SeriesID(0x12345678) }).Concat(new byte[] { 9 }).ToArray();

            object[] items;
            byte[] remaining = message.parse(bytes, out items);

            Assert.Equal(0x12345678u, ((SeriesID)items[0]).getID());
            Assert.Equal(new byte[] { 9 }, remaining);
        }

        [Fact]
        public void PasswordMismatchDescribesSerialsPasswordKindAndBothCrcs()
        {
            // The flag and the second serial change the text: with them it has New password lines
            // and a Light Curtain part; without them, Old password lines and no Light Curtain.
            string withCurtain = new SafetyProtocolPasswordMismatchException(new SerialNumber("D-1"), new SerialNumber("LC-2"), 11, 22, true).ToString();
            string withoutCurtain = new SafetyProtocolPasswordMismatchException(new SerialNumber("D-1"), new SerialNumber(""), 11, 22, false).ToString();

            Assert.Contains("D-1", withCurtain);
            Assert.Contains("LC-2", withCurtain);
            Assert.Contains("New Password from GUI (CRC32) = 11", withCurtain);
            Assert.Contains("New Password echoed by device (CRC32) = 22", withCurtain);
            Assert.DoesNotContain("Light Curtain", withoutCurtain);
            Assert.Contains("Old Password from GUI (CRC32) = 11", withoutCurtain);
        }

        [Fact]
        public void InvalidPasswordIsAProtocolExceptionAndDescribesBothSerialsButNotTheOldPassword()
        {
            SafetyProtocolInvalidPassword invalidPassword = new SafetyProtocolInvalidPassword(new SerialNumber("D-1"), new SerialNumber("LC-2"), "secret");
            string text = invalidPassword.ToString();

            Assert.IsAssignableFrom<SafetyProtocolException>(invalidPassword);
            Assert.Contains("Dongle S/N = D-1", text);
            Assert.Contains("Light Curtain S/N = LC-2", text);
            // The text names both serials but never includes the old password itself.
            Assert.DoesNotContain("secret", text);
        }
    }
}
