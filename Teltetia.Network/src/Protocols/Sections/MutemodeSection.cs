/*
 * Carries one BackgroundMuteModeDuringPaging value as a single byte after the section header, in a
 * fixed two-word section. ToDisplayString gives a short form for single-line display.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Text;
    using Teltetia.Devices;

    // Required length of packet
    public class MutemodeSection : BaseSection
    {
        /// <summary>
        /// Two words: the header, and a word whose first byte holds the mode. ConvertSectionToBytes
        /// leaves the second byte, at offset 3, untouched.
        /// </summary>
        private const byte MUTEMODE_SECTION_LENGTH = 2;
        private BackgroundMuteModeDuringPaging _mutemode;

        public MutemodeSection(BackgroundMuteModeDuringPaging mutemode)
            : base(Convert.ToByte(KermitSectionTags.MuteModeSection), Convert.ToUInt16(MUTEMODE_SECTION_LENGTH))
        {
            _mutemode = mutemode;
        }

        public MutemodeSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // The byte is cast without checking, so a value not defined in the enum is kept as its
            // number.
            _mutemode = (BackgroundMuteModeDuringPaging)bytes[offsetToSection + 2];
        }

        public BackgroundMuteModeDuringPaging Mutemode
        {
            get
            {
                return _mutemode;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // Written at offset 2, the same place the byte constructor reads it from.
            bytes[offsetToSection + 2] = (byte)_mutemode;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Mutemode Section: \r\n");
            builder.Append("\t Mutemode: " + _mutemode.ToString() + "\r\n");
            return builder.ToString();
        }

        public string ToDisplayString()
        {
            return "Mutemode: " + _mutemode.ToString();
        }


    }
}
