/*
 * Compares, formats and parses six-byte MAC addresses held as plain byte arrays.
 */
using System;
using System.Globalization;

namespace Teltetia.Network.NetworkInterface
{
    public static class MACAddress
    {
        public const int SizeInBytes = 6;

        public static bool IsTheSameMACAddress(byte[] mac1, byte[] mac2)
        {
            return IsTheSameMACAddress(mac1, 0, mac2, 0);
        }

        public static bool IsTheSameMACAddress(byte[] mac1, int offset1, byte[] mac2, int offset2)
        {
            // Two null arrays compare equal; one null against a non-null array compares unequal.
            if(mac1 == null || mac2 == null)
                return ReferenceEquals(mac1, mac2);
            // Both arrays must be exactly SizeInBytes long regardless of the offsets.
            if(mac1.Length != SizeInBytes || mac2.Length != SizeInBytes)
                return false;
                
            for(int i=0; i<SizeInBytes; i++)
            {
                if(mac1[offset1+i] != mac2[offset2+i])
                    return false;
            }
            
            return true;
        }

        public static string ToString(byte[] macAddress)
        {
            // Reads indexes 0 to 5 and writes upper-case hex pairs joined by colons, so bytes 0A
            // 1B 2C 3D 4E 5F give 0A:1B:2C:3D:4E:5F.
            return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", macAddress[0], macAddress[1], macAddress[2], macAddress[3], macAddress[4], macAddress[5]);
        }

        public static byte[] FromString(string macAddress)
        {
            // Reads two hex digits at positions 0, 3, 6, 9, 12 and 15 and never checks the
            // separators, so 0a-1b-2c-3d-4e-5f parses as well; a string shorter than 17 characters
            // makes Substring throw.
            byte[] macBytes = new byte[6];
            macBytes[0] = byte.Parse(macAddress.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            macBytes[1] = byte.Parse(macAddress.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            macBytes[2] = byte.Parse(macAddress.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
            macBytes[3] = byte.Parse(macAddress.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            macBytes[4] = byte.Parse(macAddress.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
            macBytes[5] = byte.Parse(macAddress.Substring(15, 2), System.Globalization.NumberStyles.HexNumber);

            return macBytes;
        }
    }
}
