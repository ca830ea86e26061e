using System;
using System.Text;
using Teltetia.Network.Config;
using Teltetia.Network.Time;

namespace Teltetia.Network.Security
{
    /// <summary>
    /// The lost system password reset. The user reads out the system identification (the world's
    /// time and the time sync master's configuration id) and types in the unlock code given for it.
    /// The code's 16 bytes are then sent in place of the system password hash; only the devices
    /// judge whether it unlocks the system.
    /// </summary>
    public static class SystemPasswordUnlock
    {
        private const int UnlockKeyLength = 16;

        /// <summary>
        /// The world time, the configuration's source machine and its compilation time, each as 8 hex
        /// digits: XXXXXXXX-XXXXXXXX-XXXXXXXX.
        /// </summary>
        public static string ComputeSystemIdentification(DateTime timeInWorld, ConfigId configId)
        {
            return KermitTime.ConvertToTimeTFromDateTime(timeInWorld).ToString("X8") + "-" +
                configId.SourceMachineId.ToString("X8") + "-" +
                KermitTime.ConvertToTimeTFromDateTime(configId.ProjectCompilationTime).ToString("X8");
        }

        /// <summary>
        /// An unlock code is 32 hex digits (16 bytes); dashes and spaces between them are allowed.
        /// </summary>
        public static bool ValidateBackdoorPasswordFormat(string unlockCode)
        {
            string digits = HexDigitsOf(unlockCode);
            if (digits.Length != UnlockKeyLength * 2)
            {
                return false;
            }
            foreach (char c in digits)
            {
                if (!Uri.IsHexDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        public static byte[] ConvertSystemPasswordUnlockToBytes(string unlockCode)
        {
            string digits = HexDigitsOf(unlockCode);
            byte[] key = new byte[UnlockKeyLength];
            for (int i = 0; i < UnlockKeyLength; i++)
            {
                key[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
            }
            return key;
        }

        private static string HexDigitsOf(string unlockCode)
        {
            StringBuilder digits = new StringBuilder();
            foreach (char c in unlockCode ?? String.Empty)
            {
                if (c != '-' && c != ' ')
                {
                    digits.Append(c);
                }
            }
            return digits.ToString();
        }
    }
}
