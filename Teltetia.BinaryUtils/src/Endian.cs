/*
 * Holds byte-order helpers shared by BigEndian and LittleEndian, which inherit ChangeEndian and
 * the trim character set.
 */
namespace Teltetia.BinaryUtils
{
    public abstract class Endian
    {
        /// <summary>
        /// Reverses the byte order; for example, 0x11223344 becomes 0x44332211.
        /// </summary>
        public static uint ChangeEndian(uint orig)
        {
            return ((orig >> 24) & 0x000000ff) | ((orig >> 8) & 0x0000ff00) | ((orig << 24) & 0xff000000) | ((orig << 8) & 0x00ff0000);
        }

        public static int ChangeEndian(int orig)
        {
            return (int)((orig >> 24) & 0x000000ff) | (int)((orig >> 8) & 0x0000ff00) | (int)((orig << 24) & 0xff000000) | (int)((orig << 8) & 0x00ff0000);
        }

        public static ushort ChangeEndian(ushort orig)
        {
            return (ushort)(((orig >> 8) & 0x00ff) | ((orig << 8) & 0xff00));
        }

        public static short ChangeEndian(short orig)
        {
            return (short)(((orig >> 8) & 0x00ff) | ((orig << 8) & 0xff00));
        }

        /// <summary>
        /// Strings have no byte order here, so the input is returned unchanged.
        /// </summary>
        public static string ChangeEndian(string orig)
        {
            return orig;
        }

        /// <summary>
        /// Both ExtractString methods trim with this array. Because it is a public mutable array,
        /// editing it changes trimming everywhere.
        /// </summary>
        public static char[] WhiteSpaceCharacters = new[] { '\r', '\n', '\0' };
    }
}
