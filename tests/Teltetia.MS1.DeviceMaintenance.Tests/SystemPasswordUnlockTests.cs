using Teltetia.Network.Security;
using Xunit;

namespace Teltetia.MS1.DeviceMaintenance.Tests
{
    public class SystemPasswordUnlockTests
    {
        /// <summary>
        /// The lost password reset: the code typed in is taken only as 32 hex digits, and its 16
        /// bytes are what is sent in place of the password hash.
        /// </summary>
        [Fact]
        public void UnlockCodeIsThirtyTwoHexDigitsGivingTheSixteenKeyBytes()
        {
            const string code = "00112233-44556677 8899AABB-ccddeeff";

            Assert.True(SystemPasswordUnlock.ValidateBackdoorPasswordFormat(code));
            Assert.Equal(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF },
                         SystemPasswordUnlock.ConvertSystemPasswordUnlockToBytes(code));
            Assert.False(SystemPasswordUnlock.ValidateBackdoorPasswordFormat("00112233445566778899AABBCCDDEEF"));
            Assert.False(SystemPasswordUnlock.ValidateBackdoorPasswordFormat("00112233445566778899AABBCCDDEEFG"));
        }
    }
}
