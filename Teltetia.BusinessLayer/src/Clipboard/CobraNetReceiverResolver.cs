/*
 * Re-points copied CobraNet receivers at a target non-Teltetia device and swaps their assignment
 * references for entities found in that device's world. The list overload walks the receivers and
 * calls the single-receiver overload. That overload sets the device first and then dispatches on
 * the receiver type to one of two private helpers. Bundle assignments are looked up again by
 * bundle number, and CobraNet output assignments by device id for VO4 and VO4e devices. Receiver
 * types other than these two keep their assignment unchanged.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Re-points copied CobraNet receivers at the target non-Teltetia device and the matching entities
    /// in the target's world.
    /// </summary>
    public class CobraNetReceiverResolver
    {
        #region Public Methods

        public void Resolve(IList<CobraNetReceiver> receivers, NonTeltetiaCobraNetDevice targeNonTeltetiaDevice)
        {
            // Walks from the last index down; receivers are changed in place and none are removed,
            // so the order has no effect on the result.
            for (int i = receivers.Count - 1; i >= 0; i--)
                this.Resolve(receivers[i], targeNonTeltetiaDevice);
        }

        public void Resolve(CobraNetReceiver receiver, NonTeltetiaCobraNetDevice targeNonTeltetiaDevice)
        {
            // The world comes from the target device, so every lookup below searches the paste
            // target's world, not the world the receiver was copied from.
            World targetWorld = targeNonTeltetiaDevice.World;

            receiver.Device = targeNonTeltetiaDevice;

            switch (receiver.Type)
            {
                case CobraNetReceiverType.CobraNetOutput:
                    this.ResolveCobraNetOutputReceiver(receiver.Assignment, targetWorld);
                    break;

                case CobraNetReceiverType.NonTeltetiaBundle:
                    this.ResolveNonTeltetiaBundleReceiver(receiver.Assignment, targetWorld);
                    break;
            }

        }

        #endregion

        #region Private Methods

        private void ResolveNonTeltetiaBundleReceiver(ReceiverAssignmentBase receiverAssignment, World world)
        {
            // The as-cast yields null when the assignment is some other subtype, and then nothing
            // changes; a null Bundle is also left as it is.
            ReceiverForNonTeltetiaBundle receiverForNonTeltetiaBundle = receiverAssignment as ReceiverForNonTeltetiaBundle;

            if (receiverForNonTeltetiaBundle != null && receiverForNonTeltetiaBundle.Bundle != null)
                receiverForNonTeltetiaBundle.Bundle = world.FindNonTeltetiaBundleByBundleNumber(receiverForNonTeltetiaBundle.Bundle.BundleNumber);
        }

        private void ResolveCobraNetOutputReceiver(ReceiverAssignmentBase receiverAssignment, World world)
        {
            ReceiverForCobraNetOutput receiverForCobraNetOutput = receiverAssignment as ReceiverForCobraNetOutput;

            // Output devices of types other than VO4 and VO4e fall through the switch and keep
            // pointing at the copied device object.
            if (receiverForCobraNetOutput != null && receiverForCobraNetOutput.Device != null)
            {
                switch (receiverForCobraNetOutput.Device.DeviceType)
                {
                    case DeviceType.VO4:
                        {
                            VO4 relatedVO4 = world.FindVO4ById(receiverForCobraNetOutput.Device.Id);
                            // The receiver is kept only if the matching VO4 has CobraNet output
                            // enabled. Otherwise it is cleared to null. A VO4 missing from the
                            // world also clears it.
                            receiverForCobraNetOutput.Device = relatedVO4 != null && relatedVO4.CobraNetOutputEnabled ? relatedVO4 : null;
                            break;
                        }

                    case DeviceType.VO4e:
                        {
                            VO4e relatedVO4e = world.FindVO4eById(receiverForCobraNetOutput.Device.Id);
                            // Same rule as the VO4 case: a match without CobraNet output enabled,
                            // or no match at all, leaves the receiver with a null device.
                            receiverForCobraNetOutput.Device = relatedVO4e != null && relatedVO4e.CobraNetOutputEnabled ? relatedVO4e : null;
                            break;
                        }
                }
            }
        }

        #endregion
    }
}
