/*
 * Validates the network settings of an MS1's VoIP port and its list of additional VoIP routes. The
 * entity-level Validate calls the list-level Validate, which clears and refills the shared static
 * errMessages list, then reads that static list rather than the return value and wraps each entry
 * as an error on the MS1. Checks run in stages: first the VoIP address and mask, then the gateway,
 * returning early if either stage failed, then the control address, the route count and each route
 * in turn. Valid routes are recorded in two static dictionaries that the final duplicate,
 * multi-gateway and overlap checks read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMS1HasValidVoIPNetworkSettings
    {
        #region Private members
        private static List<byte> AllowedSubnetMaskByteList = new List<byte>(new byte[] { 255, 254, 252, 248, 240, 224, 192, 128, 0 });


        private const int NumberOfIPAddressParts = 4;

        /// <summary>
        /// Shared by every call: the list-level Validate clears these at the start, and the list it
        /// returns is this same object, so a caller that keeps it sees it cleared and refilled by
        /// the next validation.
        /// </summary>
        private static List<string> errMessages = new List<string>();
        private static List<string> warningMessages = new List<string>();
        /// <summary>
        /// Count of valid routes keyed by their network/mask/gateway text, filled by
        /// StoreVoIPRouteEntries and read by FindDuplicateVoIPRoutes.
        /// </summary>
        private static Dictionary<string, byte> voipRouteCollection = new Dictionary<string, byte>();
        /// <summary>
        /// Gateways seen for each route network string, filled by StoreSubnetAndItsGateway and read
        /// by FindSubnetsReachedByMoreThanOneGateway.
        /// </summary>
        private static Dictionary<string, List<string>> subnetCollection = new Dictionary<string, List<string>>();
        #endregion

        #region Public methods
        public static List<ValidationMessage> Validate(MS1 ms1)
        {
            var result = new List<ValidationMessage>();

            if (ms1.VoipEnabled)
            {
                // The returned list is ignored here because errMessages and warningMessages are
                // the static fields this call has just filled.
                Validate(ms1.Voip.UseDedicatedVoIPPort, ms1.ControlIPAddress, ms1.Voip.IPAddress, ms1.Voip.NetMask,
                    ms1.Voip.Gateway, ms1.VoIPRoutes.ToList());

                foreach (string errMessage in errMessages)
                {
                    var message = new ValidationMessage(ValidationMessageType.Error, ms1, errMessage, null, ManualResolver);
                    result.Add(message);
                }

                foreach (string warningMessage in warningMessages)
                {
                    var message = new ValidationMessage(ValidationMessageType.Warning, ms1, warningMessage, null, ManualResolver);
                    result.Add(message);
                }
            }

            return result;
        }

        public static List<string> Validate(bool useDedicatedVoIPPort, IPAddress controlIPAddress,
            IPAddress voipIPAddress, IPAddress voipNetMask, IPAddress voipGateway, List<VoIPRoute> voipRoutes)
        {
            errMessages.Clear();
            warningMessages.Clear();

            string errMessage = string.Empty;

            // Without a dedicated VoIP port, the only check is that no extra routes exist; the
            // address, gateway and control IP checks below are skipped.
            if (!useDedicatedVoIPPort)
            {
                if (voipRoutes.Count > 0)
                {
                    errMessages.Add(Resources.IdMS1AdditionalVoIPRouteNotAllowedWhenVoIPPortNotUsed);
                }
            }
            else
            {
                var bControIPAddress = controlIPAddress.GetAddressBytes();
                var bVOIPIPAddress = voipIPAddress.GetAddressBytes();
                var bVoIPNetMask = voipNetMask.GetAddressBytes();
                var bVoIPGateway = voipGateway.GetAddressBytes();

                errMessage = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(voipIPAddress, voipNetMask);
                if (errMessage != null)
                {
                    errMessages.Add(string.Format(Resources.IdMS1VoIPIPAddressOrSubnetMaskInvalid, errMessage));
                }
                // Later checks depend on a valid VoIP address and mask, so any failure here
                // returns at once with just this message.
                if (errMessages.Count > 0)
                {
                    return errMessages;
                }

                if (!voipGateway.Equals(IPAddress.Any))
                {
                    errMessage = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(voipGateway, voipNetMask);
                    if (errMessage != null)
                    {
                        errMessages.Add(string.Format(Resources.IdMS1VoIPGatewayInvalid, errMessage));
                    }

                    if (voipGateway.Equals(voipIPAddress))
                    {
                        errMessages.Add(string.Format(Resources.IdMS1VoIPGatewayMustBeDifferentFromVoIPIPAddress, voipGateway));
                    }
                    if (!ValidationToolIPAddressIsOnSubnet.Validate(voipGateway, voipIPAddress, voipNetMask))
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPGatewayMustFallOnVoIPSubnet, voipGateway);
                        errMessages.Add(errMessage);
                    }
                }
                // Gateway errors also stop validation before the control address and route checks
                // run.
                if (errMessages.Count > 0)
                {
                    return errMessages;
                }

                // Equality is reported first, and only a distinct control address is then tested
                // against the VoIP subnet, so one address gives at most one of the two messages.
                if (controlIPAddress.Equals(voipIPAddress))
                {
                    errMessage = string.Format(Resources.IdMS1ControlIPMustNotEqualToVoIPIP, controlIPAddress);
                    errMessages.Add(errMessage);
                }
                else if (ValidationToolIPAddressIsOnSubnet.Validate(controlIPAddress, voipIPAddress, voipNetMask))
                {
                    errMessage = string.Format(Resources.IdMS1ControlIPMustNotFallOnVoIPSubnet, controlIPAddress);                 
                    errMessages.Add(errMessage);
                }

                // More than 10 routes is an error, but every route is still validated below.
                if (voipRoutes.Count > 10)
                {
                    errMessage = string.Format(Resources.IdMS1ExceedsMaximumNumberOfAdditionalVoIPRoutes,
                        voipRoutes.Count, 10);
                    errMessages.Add(errMessage);
                }


                voipRouteCollection.Clear();
                subnetCollection.Clear();
                IPAddress voipRouteNetwork = null;
                IPAddress voipRouteSubnetMask = null;
                IPAddress voipRouteGateway = null;

                // Each route stops at its first failed check through continue. It therefore yields
                // at most one per-route message, and only fully valid routes reach the stored
                // collections used by the final checks.
                foreach (VoIPRoute voipRoute in voipRoutes)
                {
                    // Validate VoIP Route network, subnet mask and gateway if they are valid IP addresses
                    if (!IPAddress.TryParse(voipRoute.Network, out voipRouteNetwork) ||
                        !IPAddress.TryParse(voipRoute.SubnetMask, out voipRouteSubnetMask) ||
                        !IPAddress.TryParse(voipRoute.Gateway, out voipRouteGateway))
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPRouteMustHaveValidEntry,
                            voipRoute.Network, voipRoute.SubnetMask, voipRoute.Gateway);
                        errMessages.Add(errMessage);
                        continue;
                    }

                    // Validate VoIP Route network, subnet mask and gateway entry if they are in four part address format
                    var network = voipRoute.Network.Split('.');
                    var subnet = voipRoute.SubnetMask.Split('.');
                    var gateway = voipRoute.Gateway.Split('.');
                    // IPAddress.TryParse also accepts shortened forms such as "10.1", so the raw
                    // strings split on dots must each have exactly four parts.
                    if (network.Length != NumberOfIPAddressParts ||
                        subnet.Length != NumberOfIPAddressParts ||
                        gateway.Length != NumberOfIPAddressParts)
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPRouteEntryMustBeInFourPartAddressFormat,
                            voipRoute.Network, voipRoute.SubnetMask, voipRoute.Gateway);
                        errMessages.Add(errMessage);
                        continue;
                    }

                    // The route destination must be a valid network address with its own mask,
                    // while the route gateway is checked against the VoIP port's mask rather than
                    // the route's mask.
                    errMessage = ValidationToolNetworkAddressAndSubnetMaskAreValid.Validate(voipRouteNetwork, voipRouteSubnetMask);
                    if (errMessage != null)
                    {
                        errMessages.Add(string.Format(Resources.IdMS1VoIPRouteNetworkAddressOrSubnetMaskInvalid, errMessage));
                        continue;
                    }

                    errMessage = ValidationToolIPAddressAndSubnetMaskAreValid.Validate(voipRouteGateway, voipNetMask);
                    if (errMessage != null)
                    {
                        errMessages.Add(string.Format(Resources.IdMS1VoIPRouteGatewayInvalid, errMessage));
                        continue;
                    }

                    if (voipRouteGateway.Equals(voipIPAddress))
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPRouteGatewayMustBeDifferentFromVoIPIPAddress, voipRouteGateway);
                        errMessages.Add(errMessage);
                        continue;
                    }

                    var bVoIPRouteNetwork = voipRouteNetwork.GetAddressBytes();
                    var bVoIPRouteSubnetMask = voipRouteSubnetMask.GetAddressBytes();
                    var bVoIPRouteGateway = voipRouteGateway.GetAddressBytes();

                    // The route's destination subnet, tested with the route's own mask, must
                    // contain neither the control address nor the VoIP port's address.
                    if (ValidationToolIPAddressIsOnSubnet.Validate(bControIPAddress, bVoIPRouteNetwork, bVoIPRouteSubnetMask))
                    {
                        errMessage = string.Format(Resources.IdMS1ControlIPMustNotFallOnVoIPRouteDestinationSubnet,
                            controlIPAddress, voipRouteNetwork, voipRouteSubnetMask);
                        errMessages.Add(errMessage);                        
                        continue;
                    }

                    if (ValidationToolIPAddressIsOnSubnet.Validate(bVOIPIPAddress, bVoIPRouteNetwork, bVoIPRouteSubnetMask))
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPIPMustNotFallOnVoIPRouteDestinationSubnet,
                            voipIPAddress, voipRouteNetwork, voipRouteSubnetMask);
                        errMessages.Add(errMessage);                        
                        continue;
                    }

                    // Last, the route gateway must lie on the VoIP port subnet, the same rule
                    // applied to the default gateway above.
                    if (!ValidationToolIPAddressIsOnSubnet.Validate(voipRouteGateway, voipIPAddress, voipNetMask))
                    {
                        errMessage = string.Format(Resources.IdMS1VoIPRouteGatewayMustFallOnVoIPSubnet,
                            voipRouteGateway);
                        errMessages.Add(errMessage);
                        continue;
                    }

                    // Only routes that passed every check above are recorded for the duplicate and
                    // multi-gateway checks.
                    StoreVoIPRouteEntries(voipRoute.Network, voipRoute.SubnetMask, voipRoute.Gateway);
                    StoreSubnetAndItsGateway(voipRoute.Network, voipRoute.Gateway);
                }
                // These run after the loop because they compare routes with one another.
                // FindOverlappingSubnets takes the full list, including routes rejected above, and
                // skips only those whose network or mask fails to parse.
                FindDuplicateVoIPRoutes();
                FindSubnetsReachedByMoreThanOneGateway();
                FindOverlappingSubnets(voipRoutes);
            }

            return errMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
        #endregion

        #region Private methods
        private static byte[] GetNetworkAddressBytes(byte[] ipAddressBytes, byte[] subnetMaskBytes)
        {
            var networkAddressBytes = new byte[NumberOfIPAddressParts];
            for (int i = 0; i < NumberOfIPAddressParts; i++)
            {
                networkAddressBytes[i] = (byte)(ipAddressBytes[i] & subnetMaskBytes[i]);
            }
            return networkAddressBytes;
        }

        private static void StoreVoIPRouteEntries(string network, string subnetMask, string gateway)
        {
            var voipRouteEntry = string.Format("{0}/{1}/{2}", network, subnetMask, gateway);
            if (voipRouteCollection.ContainsKey(voipRouteEntry))
            {
                voipRouteCollection[voipRouteEntry]++;
            }
            else
            {
                voipRouteCollection[voipRouteEntry] = 1;
            }
        }

        private static void StoreSubnetAndItsGateway(string network, string gateway)
        {
            if (subnetCollection.ContainsKey(network))
            {
                var gateways = subnetCollection[network];
                if (!gateways.Contains(gateway))
                {
                    gateways.Add(gateway);
                }
            }
            else
            {
                var gateways = new List<string>();
                gateways.Add(gateway);
                subnetCollection[network] = gateways;
            }
        }

        private static void FindDuplicateVoIPRoutes()
        {
            foreach (KeyValuePair<string, byte> pair in voipRouteCollection)
            {
                // The key is split back on '/' into network, mask and gateway for the message; a
                // route listed three times still gives one message.
                if (pair.Value > 1)
                {
                    var voipRoute = pair.Key.Split('/');
                    var errMessage = string.Format(Resources.IdMS1ContainsDuplicateAdditionalVoIPRoutes,
                        voipRoute[0], voipRoute[1], voipRoute[2]);
                    errMessages.Add(errMessage);
                }
            }
        }

        private static void FindSubnetsReachedByMoreThanOneGateway()
        {
            foreach (KeyValuePair<string,List<string>> pair in subnetCollection)
            {
                // The message reports the network and how many distinct gateways reach it.
                if (pair.Value.Count > 1)
                {
                    var errMessage =
                        string.Format(Resources.IdMS1VoIPDestinationNetworkReachedByDifferentGateways,
                                      pair.Key, pair.Value.Count);
                    errMessages.Add(errMessage);
                }
            }
        }

        private static void FindOverlappingSubnets(List<VoIPRoute> voipRoutes)
        {
            // Visits each unordered pair once by skipping j <= i; with three routes it compares
            // 0-1, 0-2 and 1-2.
            for (int i = 0; i < voipRoutes.Count; i++)
            {
                for (int j = 0; j < voipRoutes.Count; j++)
                {
                    if (j <= i)
                    {
                        continue;
                    }

                    IPAddress network1 = null;
                    IPAddress subnet1 = null;
                    IPAddress network2 = null;
                    IPAddress subnet2 = null;

                    // Routes whose network or mask text does not parse are skipped here without a
                    // message, since the per-route loop already reported them.
                    if (IPAddress.TryParse(voipRoutes[i].Network, out network1) &&
                        IPAddress.TryParse(voipRoutes[i].SubnetMask, out subnet1) &&
                        IPAddress.TryParse(voipRoutes[j].Network, out network2) &&
                        IPAddress.TryParse(voipRoutes[j].SubnetMask, out subnet2))
                    {
                        if (ValidationToolTwoSubnetsOverlap.Validate(network1.GetAddressBytes(), subnet1.GetAddressBytes(),
                            network2.GetAddressBytes(), subnet2.GetAddressBytes()))
                        {
                            var errMessage = string.Format(Resources.IdMS1VoIPRouteDestinationSubnetsOverlap,
                                network1, subnet1, network2, subnet2);
                            errMessages.Add(errMessage);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
