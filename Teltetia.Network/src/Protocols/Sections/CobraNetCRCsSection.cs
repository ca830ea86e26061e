/*
 * Carries a flag plus three 32-bit CRCs for the bootloader and the DSP A and DSP B images. The
 * section is either built from values or decoded from a buffer. The decoder and
 * ConvertSectionToBytes share one fixed layout after the two header bytes: the flag byte, then
 * each CRC big-endian at 4-byte steps.
 */
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

using Teltetia.Network;

using Teltetia.Network.Alarms;

namespace Teltetia.Network.Protocols.Sections
{
    public class CobraNetCRCsSection : BaseSection
    {
        /// <summary>
        /// 2 header + 1 flag + 3 × 4 CRC bytes = 15 bytes, which fits in 16, giving 8.
        /// </summary>
        private const byte COBRANET_CRCS_SECTION_LENGTH = 8;

        private bool haveCRC32s;
        private uint bootloaderCRC32;
        private uint dspACRC32;
        private uint dspBCRC32;

        public CobraNetCRCsSection(bool haveCRC32s, uint bootloaderCRC32, uint dspACRC32, uint dspBCRC32)
            : base(43, COBRANET_CRCS_SECTION_LENGTH)
        {
            this.haveCRC32s = haveCRC32s;
            this.bootloaderCRC32 = bootloaderCRC32;
            this.dspACRC32 = dspACRC32;
            this.dspBCRC32 = dspBCRC32;
        }

        public CobraNetCRCsSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Field offsets: the flag at +2, the bootloader CRC at +3 to +6, DSP A at +7 to +10,
            // DSP B at +11 to +14. A change here must be made in ConvertSectionToBytes too.
            haveCRC32s = BigEndian.ExtractBool(bytes,offsetToSection+2);
            bootloaderCRC32 = BigEndian.ExtractUInt32(bytes, offsetToSection + 3);
            dspACRC32 = BigEndian.ExtractUInt32(bytes, offsetToSection + 7);
            dspBCRC32 = BigEndian.ExtractUInt32(bytes, offsetToSection + 11);
        }

        public bool HaveCRC32s { get { return haveCRC32s; } }
        public uint BootloaderCRC32 { get { return bootloaderCRC32; } }
        public uint DSPACRC32 { get { return dspACRC32; } }
        public uint DSPBCRC32 { get { return dspBCRC32; } }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);

            // These writes mirror the decoder's offsets, so a section encoded here decodes back to
            // the same four values.
            BigEndian.InsertBytes(HaveCRC32s, bytes, offsetToSection + 2);
            BigEndian.InsertBytes(BootloaderCRC32, bytes, offsetToSection + 3);
            BigEndian.InsertBytes(DSPACRC32, bytes, offsetToSection + 7);
            BigEndian.InsertBytes(DSPBCRC32, bytes, offsetToSection + 11);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("CobraNet CRC Section: \r\n");
            sb.Append("\t Have CRCs?: " + HaveCRC32s.ToString() + "\r\n");
            sb.Append("\t Bootloader CRC32: " + BootloaderCRC32.ToString() + "\r\n");
            sb.Append("\t DSPA CRC32: " + DSPACRC32.ToString() + "\r\n");
            sb.Append("\t DSPB CRC32: " + DSPBCRC32.ToString() + "\r\n");
            return sb.ToString();
        }

    }
}
