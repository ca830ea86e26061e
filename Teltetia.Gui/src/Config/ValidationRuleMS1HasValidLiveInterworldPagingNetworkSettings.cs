using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validate MS1 settings for Live Interworld Paging network settings.
    /// </summary>
    /// <remarks>
    /// Rules:
    /// 1) LAN4 IP Address must be on the same subnet as Network LAN4, by extension the subnet mask and gateway IP.
    /// 2) Certain LAN4 addresses such as the broadcast address are forbidden due to being only used for special purposes. 
    /// </remarks>
    public static class ValidationRuleMS1HasValidLiveInterworldPagingNetworkSettings
    {
        /// <summary>
        /// Validate the configuration tool's master station's settings for correct network set up configuration.
        /// </summary>
        /// <returns></returns>
        public static List<ValidationMessage> Validate(MS1 ms1)
        {
            List<ValidationMessage> result = new List<ValidationMessage>();

            // Only check against Moxa devices, Teltetia V2 and above.
            if (Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging && ms1.IsExtendedHardware && ms1.UseDedicatedLiveInterworldPagingPort)
            {
                // Every string returned becomes its own error message on this MS1.
                List<String> validationMessage = Validate(ms1, ms1.ControlIPAddress, ms1.Lan4IPAddress, ms1.Lan4SubNetMaskIPAddress, ms1.Lan4GatewayIPAddress);
                foreach  (string error in validationMessage)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Error,ms1, error, (ValidationAutoCorrection)null, new ValidationManualResolver(ManualResolver));
                    result.Add(message);
                }    
            }
  
            return result;
        }

        /// <summary>
        /// Checks if MS1 LAN4 IPs are not the same as the Gateway IP for the worlds.
        /// This is solely used to clear up user interface ambiguity in choosing IP address
        /// for gateway, as well does not make sense from a technical perspective.
        /// </summary>
        /// <param name="device">MS1 Device</param>
        /// <returns></returns>
        public static List<ValidationMessage> ValidateMS1Lan4IPIsNotGateway(MS1 device)
        {
            List<ValidationMessage> result = new List<ValidationMessage>();

            // Only check against Moxa devices, Teltetia V2 and above
            if (Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging && device.IsExtendedHardware && device.UseDedicatedLiveInterworldPagingPort)
            {
                foreach (World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
                {
                    foreach (MS1 ms1 in world.MS1s)
                    {
                        if (ms1 != device) // don't check ourselves.
                        {
                            // If we are using a moxa as a primary station, make sure the gateway is not the same as any other
                            // MS1 device on the network that is also a moxa.

                            if ((ms1.IsExtendedHardware && device.Lan4IPAddress.Equals(ms1.Lan4GatewayIPAddress)))
                            {
                                // The id is shown in hexadecimal with at least two digits, for
                                // example 10 becomes "0A".
                                String error = String.Format(Resources.IdLAN4IpIsUsedInGateway, ms1.Name, ms1.Id.ToString("X2"), ms1.World.Id);
                                result.Add(new ValidationMessage(ValidationMessageType.Error, device, error, new ValidationManualResolver(ManualResolver)));
                            }                            
                        }
                    }
                }
            } 
            return result;
        }

        public static List<String> Validate(MS1 device, IPAddress controlIPAddress, IPAddress lan4IPAddress, IPAddress lan4NetMask, IPAddress lan4Gateway)
        {
            string message = string.Empty;
            List<String> result = new List<String>();

            // Make sure LAN4 IP Address, Subnet mask is valid first, since everything else depends on this.
            message = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(lan4IPAddress, lan4NetMask);
            if( message != null)
            {
                result.Add(String.Format(Resources.IdMS1LAN4IPAddressOrSubnetMaskInvalid,message));
            }

            // An invalid LAN4 address or mask returns at once, because the later subnet checks
            // would give meaningless results.
            if (result.Count > 0)
                return result;
        
            // We can allow the subnet to be Any (0.0.0.0), since this gives the option of simply not using a gateway.
            if (!lan4Gateway.Equals(IPAddress.Any))
            {
                // Now it can be either invalid or valid depending on what a user chooses.
                message = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(lan4Gateway, lan4NetMask);
                if (message != null)
                {
                    result.Add(String.Format(Resources.IdMS1LAN4GatewayInvalid,message));
                }

                // Make sure gateway is not the same IP as the LAN4 IP for this device.
                if (lan4Gateway.Equals(lan4IPAddress))
                {
                    result.Add(String.Format(Resources.IdMS1LAN4GatewayMustBeDifferentFromLAN4IPAddress, lan4Gateway));
                }

                // Make sure the lan4 gateway falls on the same subnet as it's own ip address!
                if (ValidationToolIPAddressIsOnSubnet.Validate(lan4Gateway, lan4IPAddress, lan4NetMask) == false)
                {
                    message = String.Format(Resources.IdMS1LAN4GatewayMustFallOnLAN4Subnet, lan4Gateway);
                    result.Add(message);
                }
            }


            // Make sure LAN4 IP does not collide with any other LAN4s in other worlds for Large networks
            // Note that we don't check for collisions with the primary's control LAN1 network, as they
            // reside on the same network and hence will be allowed.
            foreach (World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach (MS1 cfg in world.MS1s)
                {
                    if (cfg != device)
                    {
                        // For non Moxa devices, we don't have backup LAN4 networks, so use LAN1 network instead.
                        if (ValidationToolIPAddressIsOnSubnet.Validate(cfg.ControlIPAddress, lan4IPAddress, lan4NetMask))
                        {
                            message = String.Format(Resources.IdLan4CollidesWithControlNetworkOfMS1World,
                                                     cfg.Name,
                                                     cfg.Id.ToString("X2"),
                                                     cfg.ControlIPAddress,
                                                     world.Name,
                                                     lan4IPAddress);
                            result.Add(message);
                        }
                    }
                }
            }
                    
            // The control address checks run only when all earlier checks passed, so they never
            // add to existing errors.
            if (result.Count > 0)
                return result;
            
            // An equal address is reported as equality only; the else branch keeps the same case
            // from also being reported as falling on the subnet.
            if (controlIPAddress.Equals(lan4IPAddress))
            {
                message = String.Format(Resources.IdMS1ControlIPMustNotEqualToLAN4IP, new object[0]);
                result.Add(message);
            }
            else if (ValidationToolIPAddressIsOnSubnet.Validate(controlIPAddress, lan4IPAddress, lan4NetMask))
            {
                message = String.Format(Resources.IdMS1ControlIPMustNotFallOnLAN4Subnet, controlIPAddress);
                result.Add(message);
            }

            return result;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
    }
}
