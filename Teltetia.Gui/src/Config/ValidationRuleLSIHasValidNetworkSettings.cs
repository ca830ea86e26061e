using System.Net;
using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Save library set validation rule to validate that an LSI's network settings are
    /// valid. If network interface is enabled the IP addresses and bitmask are checked
    /// for correct ranges. (0-> 255 per octet decimal or hex)
    /// </summary>
    public static class ValidationRuleLSIHasValidNetworkSettings
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>Null if valid, or a validation message if not.</returns>
        public static ValidationMessage Validate(World world)
        {
            // Every LSI is checked, but only the last failing one is returned, as a single
            // message.
            ValidationMessage ret = null;
            foreach(LSI lsi in world.LSIs)
            {
                string error = Validate(lsi.TCPEnabled, lsi.IpAddress, lsi.SubnetMask, lsi.DefaultGateway);
                if(error != null)
                {
                    ret = new ValidationMessage(ValidationMessageType.Error,
                                                lsi,
                                                error,
                                                null,
                                                ManualResolver);
                }
            }
            return ret;
        }

        /// <summary>
        /// Validates the specified network settings.
        /// </summary>
        /// <param name="isTCPEnabled"></param>
        /// <param name="ipAddress"></param>
        /// <param name="subnetMask"></param>
        /// <param name="gateway"></param>
        /// <returns>A validation message if the IP parameters are invalid, otherwise null</returns>
        public static string Validate(bool isTCPEnabled, IPAddress ipAddress, IPAddress subnetMask, IPAddress gateway)
        {
            string error = null;
            // With TCP disabled the address fields are not checked at all, so any values pass.
            if(isTCPEnabled)
            {
                error = ValidationToolIPAddressAndSubnetMaskAndGatewayAreValid.Validate(ipAddress, subnetMask, gateway);
            }
            return error;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            if(message.Entity is LSI)
            {
                Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as LSI);
            }
        }

    }
}
