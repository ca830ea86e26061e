using System.Collections.Generic;
using System.Net;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationToolSubnetMaskIsValid
    {
        /// <summary>
        /// Each mask byte must be one of these values, the bytes whose set bits are packed to the
        /// left.
        /// </summary>
        private static List<byte> AllowedSubnetMaskByteList = new List<byte>() { (byte)255, (byte)254, (byte)252, (byte)248, (byte)240, (byte)224, (byte)192, (byte)128, (byte)0 };

        public static string Validate(IPAddress subnetMask)
        {
            string validationErrors = null;

            if (subnetMask == null)
            {
                validationErrors = Resources.IdSubnetMaskIsNull;
            }
            else if (subnetMask.Equals(IPAddress.Any))
            {
                validationErrors = string.Format(Resources.IdSubnetMaskMustNotBeBlank, subnetMask);
            }
            else if (CheckIfBogusNetmask(subnetMask))
            {
                validationErrors = string.Format(Resources.IdSubnetMaskIsInvalid, subnetMask);
            }

            return validationErrors;
        }

        private static bool CheckIfBogusNetmask(IPAddress subnetMask)
        {
            bool isBogus = false;
            byte prevByte = 0xFF;
            foreach (byte nextByte in subnetMask.GetAddressBytes())
            {
                if (!AllowedSubnetMaskByteList.Contains(nextByte))
                {
                    isBogus = true;
                    break;
                }

                if (prevByte != 0xFF && nextByte != 0)
                {
                    isBogus = true;
                    break;
                }

                prevByte = nextByte;
            }

            return isBogus;
        }
    }
}
