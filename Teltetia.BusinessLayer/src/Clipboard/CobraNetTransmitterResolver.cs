/*
 * Re-binds copied CobraNet transmitters to a target non-Teltetia device and to the matching
 * sources in that device's world. The list overload hands each transmitter to the single-item
 * Resolve, which first sets the owning device and then dispatches on the transmitter's Type to a
 * private helper. Each helper casts the Assignment to its expected subtype and swaps the source
 * reference it holds for the target world's counterpart. Bundles and background inputs are matched
 * by bundle number, while devices are matched by Id and may be set to null by extra checks. Types
 * with no case keep their assignment unchanged and only get the new owning device.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Re-points copied CobraNet transmitters at the target device and the matching sources in the
    /// target's world, clearing those with no valid counterpart.
    /// </summary>
    public class CobraNetTransmitterResolver
    {
        #region Public Methods

        /// <summary>
        /// Resolves each transmitter in place and returns nothing; the list itself is not changed,
        /// and an empty list does nothing.
        /// </summary>
        public void Resolve(IList<CobraNetTransmitter> transmitters, NonTeltetiaCobraNetDevice targeNonTeltetiaDevice)
        {
            // Nothing is removed from the list, so walking from the last index to the first keeps
            // every index valid.
            for (int i = transmitters.Count - 1; i >= 0; i--)
                this.Resolve(transmitters[i], targeNonTeltetiaDevice);
        }

        /// <summary>
        /// Mutates both the transmitter and its Assignment. The target device must not be null,
        /// because its World is read first.
        /// </summary>
        public void Resolve(CobraNetTransmitter transmitter, NonTeltetiaCobraNetDevice targeNonTeltetiaDevice)
        {
            // Every lookup below searches the target device's world, not the world the transmitter
            // was copied from.
            World targetWorld = targeNonTeltetiaDevice.World;

            // Assigned before the switch, so it applies to every Type, including types with no
            // case and transmitters whose source later resolves to null.
            transmitter.Device = targeNonTeltetiaDevice;

            // Each helper casts the Assignment with as, so an Assignment of an unexpected subtype
            // casts to null and that helper makes no change.
            switch (transmitter.Type)
            {
                case CobraNetTransmitterType.CobraNetBackgroundInput:
                    this.ResolveCobraNetBackgroundInputTransmitter(transmitter.Assignment, targetWorld);
                    break;

                case CobraNetTransmitterType.LocalCobraNetInput:
                    this.ResolveLocalCobraNetInputTransmitter(transmitter.Assignment, targetWorld);
                    break;

                case CobraNetTransmitterType.VI8CobraNetInput:
                    this.ResolveVI8CobraNetInputTransmitter(transmitter.Assignment, targetWorld);
                    break;

                case CobraNetTransmitterType.NonTeltetiaBundle:
                    this.ResolveNonTeltetiaBundleTransmitter(transmitter.Assignment, targetWorld);
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A null Bundle is left as is. Otherwise it is replaced by the target world's bundle with
        /// the same BundleNumber.
        /// </summary>
        private void ResolveNonTeltetiaBundleTransmitter(TransmitterAssignmentBase transmitterAssignment, World world)
        {
            TransmitterForNonTeltetiaBundle transmitterForNonTeltetiaBundle = transmitterAssignment as TransmitterForNonTeltetiaBundle;

            // For example, a copied bundle with BundleNumber 5 becomes the target world's bundle
            // 5, or null if that world has no bundle 5.
            if (transmitterForNonTeltetiaBundle != null && transmitterForNonTeltetiaBundle.Bundle != null)
                transmitterForNonTeltetiaBundle.Bundle = world.FindNonTeltetiaBundleByBundleNumber(transmitterForNonTeltetiaBundle.Bundle.BundleNumber);
        }

        /// <summary>
        /// Works in two steps: the VI8 is first swapped for the target world's VI8 with the same
        /// Id, then cleared unless the assignment's Bundle is a key in that VI8's active CobraNet
        /// paging channel details.
        /// </summary>
        private void ResolveVI8CobraNetInputTransmitter(TransmitterAssignmentBase transmitterAssignment, World world)
        {
            TransmitterForVI8CobraNetInput transmitterForVI8CobraNetInput = transmitterAssignment as TransmitterForVI8CobraNetInput;

            // Looks up the VI8 by Id in the target world. The result can be null when the target
            // world has no such device.
            if (transmitterForVI8CobraNetInput != null && transmitterForVI8CobraNetInput.Device != null)
                transmitterForVI8CobraNetInput.Device = world.FindVI8ById(transmitterForVI8CobraNetInput.Device.Id);

            // If our VI8 transmitter assignment's VI8 device is not null, then it indicates that our transmitter could possibly be resolved.
            // Let's check the VI8's TX channels. If our assignment's bundle # is not found, then that TX channel doesn't exist on our new VI8. Set device to null
            // to delete that transmitter assignment.
            if (transmitterForVI8CobraNetInput.Device != null && !VI8Manager.GetActiveCobraNetPagingChannelDetails(transmitterForVI8CobraNetInput.Device).ContainsKey(transmitterForVI8CobraNetInput.Bundle))
                transmitterForVI8CobraNetInput.Device = null;
        }

        /// <summary>
        /// The background input's Bundle value is the search key, and when nothing matches,
        /// BackgroundInput is left null.
        /// </summary>
        private void ResolveCobraNetBackgroundInputTransmitter(TransmitterAssignmentBase transmitterAssignment, World world)
        {
            TransmitterForCobraNetBackgroundInput transmitterForCobraNetBackgroundInput = transmitterAssignment as TransmitterForCobraNetBackgroundInput;

            // Background inputs are matched by bundle number, not by identity, because the source
            // object belongs to another world.
            if (transmitterForCobraNetBackgroundInput != null && transmitterForCobraNetBackgroundInput.BackgroundInput != null)
                transmitterForCobraNetBackgroundInput.BackgroundInput = world.FindCobraNetBackgroundInputByBundleNumber(transmitterForCobraNetBackgroundInput.BackgroundInput.Bundle);
        }

        /// <summary>
        /// Every case below repeats one pattern for its own device type: find the device by Id,
        /// test its output channels for an enabled local CobraNet input, then keep the device or
        /// clear it.
        /// </summary>
        private void ResolveLocalCobraNetInputTransmitter(TransmitterAssignmentBase transmitterAssignment, World world)
        {
            TransmitterForLocalCobraNetInput transmitterForLocalCobraNetInput = transmitterAssignment as TransmitterForLocalCobraNetInput;

            // For each amplifier or output type, the transmitter is kept only if the matching
            // device in the target world has a local CobraNet input enabled on its output
            // channels. Otherwise Device is set to null.
            if (transmitterForLocalCobraNetInput != null && transmitterForLocalCobraNetInput.Device != null)
            {
                // Device types not listed below keep their current device reference.
                bool isLocalCobraNetInputEnabled = false;

                // The switch dispatches on the copied device's type, so the lookup uses the Find
                // method for that same type, and a device of another type with the same Id is not
                // matched.
                switch (transmitterForLocalCobraNetInput.Device.DeviceType)
                {
                    case DeviceType.VO4:
                        {
                            VO4 relatedVO4 = world.FindVO4ById(transmitterForLocalCobraNetInput.Device.Id);
                            // The && short-circuits, so IsLocalCobraNetInputEnabled is only called
                            // once the VO4 has been found, and OutputChannels is never read from a
                            // null device.
                            isLocalCobraNetInputEnabled = relatedVO4 != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVO4.OutputChannels);
                            // For example, a copied VO4 with Id 12 stays bound only if the target
                            // world has a VO4 with Id 12 and an enabled local input. Otherwise
                            // Device becomes null.
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVO4 : null;
                            break;
                        }
                    // VO4e follows the VO4 case exactly, with a lookup of its own type.
                    case DeviceType.VO4e:
                        {
                            VO4e relatedVO4e = world.FindVO4eById(transmitterForLocalCobraNetInput.Device.Id);
                            isLocalCobraNetInputEnabled = relatedVO4e != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVO4e.OutputChannels);
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVO4e : null;
                            break;
                        }
                    // The amplifier cases from here on use the same find, check and assign steps,
                    // each with the Find method for its own type.
                    case DeviceType.VA2060:
                        {
                            VA2060 relatedVA2060 = world.FindVA2060ById(transmitterForLocalCobraNetInput.Device.Id);
                            isLocalCobraNetInputEnabled = relatedVA2060 != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVA2060.OutputChannels);
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVA2060 : null;
                            break;
                        }
                    case DeviceType.VA4030:
                        {
                            VA4030 relatedVA4030 = world.FindVA4030ById(transmitterForLocalCobraNetInput.Device.Id);
                            isLocalCobraNetInputEnabled = relatedVA4030 != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVA4030.OutputChannels);
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVA4030 : null;
                            break;
                        }
                    case DeviceType.VA8600:
                        {
                            VA8600 relatedVA8600 = world.FindVA8600ById(transmitterForLocalCobraNetInput.Device.Id);
                            isLocalCobraNetInputEnabled = relatedVA8600 != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVA8600.OutputChannels);
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVA8600 : null;
                            break;
                        }
                    case DeviceType.VA8150CV:
                        {
                            VA8150CV relatedVA8150CV = world.FindVA8150CVById(transmitterForLocalCobraNetInput.Device.Id);
                            isLocalCobraNetInputEnabled = relatedVA8150CV != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVA8150CV.OutputChannels);
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVA8150CV : null;
                            break;
                        }
                    case DeviceType.VA4300CV:
                        {
                            VA4300CV relatedVA4300CV = world.FindVA4300CVById(transmitterForLocalCobraNetInput.Device.Id);
                            isLocalCobraNetInputEnabled = relatedVA4300CV != null && AudioOutputDeviceManager<HardwareDevice>.IsLocalCobraNetInputEnabled(relatedVA4300CV.OutputChannels);
                            transmitterForLocalCobraNetInput.Device = isLocalCobraNetInputEnabled ? relatedVA4300CV : null;
                            break;
                        }
                }
            }
        }

        #endregion
    }
}
