/*
 * Checks the byte-order and CRC helpers. BigEndian.InsertBytes writes a uint most significant byte
 * first and returns the number of bytes written. CRC32 is computed over a slice in both forms and
 * over little-endian words.
 */
using Teltetia.BinaryUtils;
using Xunit;

namespace Teltetia.Parts.Tests
{
    public class BinaryUtilsTests
    {
        [Fact]
        public void BigEndianWritesMostSignificantByteFirst()
        {
            var bytes = new byte[4];
            Assert.Equal(4, BigEndian.InsertBytes(0x01020304u, bytes, 0));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, bytes);
        }

        [Fact]
        public void Crc32MatchesTheCheckValuesOfBothForms()
        {
            byte[] check = System.Text.Encoding.ASCII.GetBytes("x123456789");
            // Offset 1 and length 9 skip the leading 'x', so only "123456789" is hashed;
            // 0xCBF43926 is the well-known CRC-32 check value for those digits. The bool selects
            // the form.
            Assert.Equal(0xCBF43926u, CRC32.ComputeCRC(check, 1, 9, true));
            Assert.Equal(0x0376E6E7u, CRC32.ComputeCRC(check, 1, 9, false));
            // Little-endian words: "4321" is the word "1234".
            Assert.Equal(CRC32.ComputeCRC(System.Text.Encoding.ASCII.GetBytes("1234"), false),
                         CRC32.ComputeCRCInLittleEndian(System.Text.Encoding.ASCII.GetBytes("4321"), false));
        }
    }
}
