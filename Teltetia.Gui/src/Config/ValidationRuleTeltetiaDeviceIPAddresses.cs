/*
 * Walks every world's MS1, TTS1, LSI and VoIP1 devices, in that order, and fills two address lists
 * that persist across all worlds: one for control interfaces and one for VoIP interfaces. Each
 * address is checked against the lists built so far, so a clash is reported on the device visited
 * later, never on the earlier one. Control addresses are added to the control list and then
 * checked against VoIP addresses already seen. VoIP addresses are checked against the control list
 * first and then against other VoIP addresses. Every message carries ManualResolver, which opens
 * the flagged device's property dialog.
 */
namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;
    using System.Net;

    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    /// <summary>
    /// Reports duplicate addresses across all worlds, keeping control interfaces (MS1, TTS1, LSI)
    /// apart from VoIP interfaces (dedicated MS1 VoIP ports, VoIP1 cards).
    /// </summary>
    public static class ValidationRuleTeltetiaDeviceIPAddresses
    {
        #region Methods

        /// <summary>
        /// Takes no argument and reads the current universe directly, so the result reflects every
        /// world at the moment of the call.
        /// </summary>
        public static List<ValidationMessage> Validate()
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Shared across every world, so a clash between devices in different worlds is also
            // reported.
            List<IPAddress> controlIPAddresses = new List<IPAddress>();
            // Only MS1 dedicated VoIP ports and enabled, non-DHCP VoIP1 cards ever add entries
            // here.
            List<IPAddress> voipIPAddresses = new List<IPAddress>();

            // Check devices for duplicate IP addresses
            foreach (World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach (MS1 ms1 in world.MS1s)
                {
                    // Check the first IP address for conflicts.
                    if (controlIPAddresses.Contains(ms1.ControlIPAddress))
                    {
                        // The duplicate is not added again, so a third device with the same
                        // address is compared against the first only.
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, ms1, string.Format(Resources.IdIPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s, ms1.ControlIPAddress), null, ManualResolver));
                    }
                    else if (!ms1.ControlIPAddress.Equals(IPAddress.Any))
                    {
                        // IPAddress.Any is never added to either list, so unset addresses never
                        // clash. For example, two MS1s both left at Any produce no message.
                        controlIPAddresses.Add(ms1.ControlIPAddress);

                        if (voipIPAddresses.Contains(ms1.ControlIPAddress))
                        {
                            validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, ms1, string.Format(Resources.IdIPAddressConflictsWithOtherVoIPDevices, ms1.ControlIPAddress), null, ManualResolver));
                        }
                    }

                    // When the dedicated inter-world port is in use, its LAN4 address is checked
                    // in place of the VoIP port, and it joins the control list.
                    if (Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging && ms1.IsExtendedHardware && ms1.UseDedicatedLiveInterworldPagingPort)
                    {
                        // Check the LAN4 IP address for conflicts.
                        if (controlIPAddresses.Contains(ms1.Lan4IPAddress))
                        {
                            // The MS1's own control address is already in the list at this point,
                            // so a LAN4 address equal to it is reported here as well.
                            validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, ms1, string.Format(Resources.IdIPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s, ms1.Lan4IPAddress), null, ManualResolver));
                        }
                        else if (!ms1.Lan4IPAddress.Equals(IPAddress.Any))
                        {
                            controlIPAddresses.Add(ms1.Lan4IPAddress);

                            if (voipIPAddresses.Contains(ms1.Lan4IPAddress))
                            {
                                validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, ms1, string.Format(Resources.IdIPAddressConflictsWithOtherVoIPDevices, ms1.Lan4IPAddress), null, ManualResolver));
                            }
                        }
                    }
                    else if (ms1.VoipEnabled && ms1.Voip.UseDedicatedVoIPPort)
                    {
                        // Check the second IP address (VoIP interface) for conflicts.
                        if (controlIPAddresses.Contains(ms1.Voip.IPAddress))
                        {
                            // A VoIP address already used by a control interface is an error.
                            validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, ms1, string.Format(Resources.IdIPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s, ms1.Voip.IPAddress), null, ManualResolver));
                        }
                        else if (!ms1.Voip.IPAddress.Equals(IPAddress.Any))
                        {
                            // Reached only when the VoIP address is neither a control address nor
                            // Any.
                            if (voipIPAddresses.Contains(ms1.Voip.IPAddress))
                            {
                                // A VoIP address shared with another VoIP interface is only a
                                // warning, the reverse of the control-side case, which is an
                                // error.
                                validationMessages.Add(new ValidationMessage(ValidationMessageType.Warning, ms1, string.Format(Resources.IdIPAddressConflictsWithOtherVoIPDevices, ms1.Voip.IPAddress), null, ManualResolver));
                            }
                            else
                            {
                                // Only the first occurrence is stored. Control addresses from
                                // later devices are compared against it.
                                voipIPAddresses.Add(ms1.Voip.IPAddress);
                            }
                        }
                    }
                }

                // Only the primary address of a TTS1 is checked.
                foreach (TTS1 tts1 in world.TTS1s)
                {
                    if (controlIPAddresses.Contains(tts1.PrimaryIPAddress))
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, tts1, string.Format(Resources.IdIPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s, tts1.PrimaryIPAddress), null, ManualResolver));
                    }
                    else if (!tts1.PrimaryIPAddress.Equals(IPAddress.Any))
                    {
                        controlIPAddresses.Add(tts1.PrimaryIPAddress);

                        if (voipIPAddresses.Contains(tts1.PrimaryIPAddress))
                        {
                            validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, tts1, string.Format(Resources.IdIPAddressConflictsWithOtherVoIPDevices, tts1.PrimaryIPAddress), null, ManualResolver));
                        }
                    }
                }

                foreach (LSI lsi in world.LSIs)
                {
                    // LSIs with TCP disabled are skipped entirely, so their addresses neither
                    // clash nor block others.
                    if (lsi.TCPEnabled)
                    {
                        if (controlIPAddresses.Contains(lsi.IpAddress))
                        {
                            validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, lsi, string.Format(Resources.IdIPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s, lsi.IpAddress), null, ManualResolver));
                        }
                        else if (!lsi.IpAddress.Equals(IPAddress.Any))
                        {
                            controlIPAddresses.Add(lsi.IpAddress);

                            if (voipIPAddresses.Contains(lsi.IpAddress))
                            {
                                validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, lsi, string.Format(Resources.IdIPAddressConflictsWithOtherVoIPDevices, lsi.IpAddress), null, ManualResolver));
                            }
                        }
                    }
                }

                foreach (VoIP1 voip1 in world.VoIP1s)
                {
                    foreach (VoIP1Card card in voip1.Cards)
                    {
                        // Cards that are not enabled are skipped and add nothing to either list.
                        if (Manager.VoIP1.IsVoIPCardEnabled(voip1, card))
                        {
                            // DHCP cards have no fixed address to compare, so they are skipped.
                            if (!card.DhcpEnable)
                            {
                                if (controlIPAddresses.Contains(card.IPAddress))
                                {
                                    // The message is attached to the VoIP1 device rather than the
                                    // card, so the resolver opens the device's dialog. Two
                                    // clashing cards on one device both report against it.
                                    validationMessages.Add(new ValidationMessage(ValidationMessageType.Error, voip1, string.Format(Resources.IdIPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s, card.IPAddress), null, ManualResolver));
                                }
                                else if (!card.IPAddress.Equals(IPAddress.Any))
                                {
                                    if (voipIPAddresses.Contains(card.IPAddress))
                                    {
                                        // Matches the MS1 VoIP case: a VoIP-to-VoIP clash is a
                                        // warning, and the address is not stored a second time.
                                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Warning, voip1, string.Format(Resources.IdIPAddressConflictsWithOtherVoIPDevices, card.IPAddress), null, ManualResolver));
                                    }
                                    else
                                    {
                                        voipIPAddresses.Add(card.IPAddress);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Empty when no device clashes. Errors and warnings are mixed in device-visit order.
            return validationMessages;
        }

        /// <summary>
        /// Used as the resolver for every message this rule produces. message.Entity is the MS1,
        /// TTS1, LSI or VoIP1 that was flagged.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion
    }
}
