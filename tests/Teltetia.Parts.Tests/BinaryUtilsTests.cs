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
    }
}
