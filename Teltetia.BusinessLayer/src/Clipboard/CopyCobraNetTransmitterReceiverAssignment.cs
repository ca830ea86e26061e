/*
 * Builds new transmitter and receiver assignments for copied CobraNet channels. The supplied type,
 * not the source object's class, decides which assignment class is created. Background inputs and
 * non-Teltetia bundles are copied through their own copiers. Hardware devices are replaced by new,
 * empty instances of the matching device class that carry only the source device's Id. If the
 * source is null or not of the class the type calls for, the matching assignment is still created,
 * but with a null device, input or bundle.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public static class CopyCobraNetTransmitterReceiverAssignment
    {
        /// <summary>
        /// Returns a new transmitter assignment for the given type, a bare base assignment for
        /// None, and null for any type not listed.
        /// </summary>
        public static TransmitterAssignmentBase CreateCopy(CobraNetTransmitterType sourceType, TransmitterAssignmentBase source)
        {
            switch (sourceType)
            {
                case CobraNetTransmitterType.CobraNetBackgroundInput:
                {
                    // The 'as' cast yields null both when source is null and when it is another
                    // assignment class. The check below treats either case the same as having no
                    // input.
                    TransmitterForCobraNetBackgroundInput sourceBackgroundInput = source as TransmitterForCobraNetBackgroundInput;
                    CobraNetBackgroundInput backgroundInput = null;
                    // Only a present background input is copied. Otherwise the new assignment
                    // wraps null.
                    if (sourceBackgroundInput != null && sourceBackgroundInput.BackgroundInput != null)
                        backgroundInput = new CopyCobraNetBackgroundInput().Copy(sourceBackgroundInput.BackgroundInput);
                    return new TransmitterForCobraNetBackgroundInput(backgroundInput);
                }
                case CobraNetTransmitterType.LocalCobraNetInput:
                {
                    TransmitterForLocalCobraNetInput sourceLocalCobraNetInput = source as TransmitterForLocalCobraNetInput;
                    HardwareDevice device = null;
                    // The device is recreated by type and only its Id is kept, so the assignment
                    // refers to the device by identity without copying its settings. For example,
                    // a source VA4030 with Id 7 becomes a new VA4030 with Id 7.
                    if (sourceLocalCobraNetInput != null && sourceLocalCobraNetInput.Device != null)
                    {
                        switch (sourceLocalCobraNetInput.Device.DeviceType)
                        {
                            case DeviceType.VO4:
                                device = new VO4();
                                break;
                            case DeviceType.VO4e:
                                device = new VO4e();
                                break;
                            case DeviceType.VA2060:
                                device = new VA2060();
                                break;
                            case DeviceType.VA4030:
                                device = new VA4030();
                                break;
                            case DeviceType.VA8600:
                                device = new VA8600();
                                break;
                            case DeviceType.VA8150CV:
                                device = new VA8150CV();
                                break;
                            case DeviceType.VA4300CV:
                                device = new VA4300CV();
                                break;
                        }
                        device.Id = sourceLocalCobraNetInput.Device.Id;
                    }
                    return new TransmitterForLocalCobraNetInput(device);
                }
                case CobraNetTransmitterType.VI8CobraNetInput:
                {
                    TransmitterForVI8CobraNetInput sourceVI8Driver = source as TransmitterForVI8CobraNetInput;
                    VI8 device = null;
                    // The bundle index stays 0 unless a source VI8 assignment with a device is
                    // found. The index is only carried over together with the device.
                    byte bundleIndex = 0;
                    if (sourceVI8Driver != null && sourceVI8Driver.Device != null)
                    {
                        device = new VI8();
                        device.Id = sourceVI8Driver.Device.Id;
                        bundleIndex = sourceVI8Driver.BundleIndex;
                    }
                    // The VI8 device gets the same treatment as local inputs: a new VI8 carrying
                    // only the source Id.
                    return new TransmitterForVI8CobraNetInput(bundleIndex, device);
                }
                case CobraNetTransmitterType.NonTeltetiaBundle:
                {
                    TransmitterForNonTeltetiaBundle sourceVoiceOutOfSpecBundle = source as TransmitterForNonTeltetiaBundle;
                    NonTeltetiaBundle bundle = null;
                    // The bundle is copied through CopyNonTeltetiaBundle, so the new assignment
                    // does not share the source bundle object.
                    if (sourceVoiceOutOfSpecBundle != null && sourceVoiceOutOfSpecBundle.Bundle != null)
                        bundle = new CopyNonTeltetiaBundle().Copy(sourceVoiceOutOfSpecBundle.Bundle);
                    return new TransmitterForNonTeltetiaBundle(bundle);
                }
                // None still yields an object, so callers get a non-null assignment for an
                // unassigned channel.
                case CobraNetTransmitterType.None:
                    return new TransmitterAssignmentBase();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Receiver counterpart of the method above, covering CobraNet outputs, non-Teltetia
        /// bundles and None. It returns null for any other receiver type.
        /// </summary>
        public static ReceiverAssignmentBase CreateCopy(CobraNetReceiverType sourceType, ReceiverAssignmentBase source)
        {
            switch (sourceType)
            {
                case CobraNetReceiverType.CobraNetOutput:
                {
                    ReceiverForCobraNetOutput sourceLocalCobraNetOutput = source as ReceiverForCobraNetOutput;
                    HardwareDevice device = null;
                    // As on the transmitter side, a missing or mismatched source leaves the device
                    // null.
                    if (sourceLocalCobraNetOutput != null && sourceLocalCobraNetOutput.Device != null)
                    {
                        // Only VO4 and VO4e devices are recreated for receivers. The new device
                        // carries just the source Id.
                        switch (sourceLocalCobraNetOutput.Device.DeviceType)
                        {
                            case DeviceType.VO4:
                                device = new VO4();
                                break;
                            case DeviceType.VO4e:
                                device = new VO4e();
                                break;
                        }
                        device.Id = sourceLocalCobraNetOutput.Device.Id;
                    }
                    return new ReceiverForCobraNetOutput(device);
                }
                case CobraNetReceiverType.NonTeltetiaBundle:
                {
                    // A missing or mismatched bundle source gives an assignment wrapping null.
                    ReceiverForNonTeltetiaBundle sourceVoiceOutOfSpecBundle = source as ReceiverForNonTeltetiaBundle;
                    NonTeltetiaBundle bundle = null;
                    if (sourceVoiceOutOfSpecBundle != null && sourceVoiceOutOfSpecBundle.Bundle != null)
                        bundle = new CopyNonTeltetiaBundle().Copy(sourceVoiceOutOfSpecBundle.Bundle);
                    return new ReceiverForNonTeltetiaBundle(bundle);
                }
                case CobraNetReceiverType.None:
                    return new ReceiverAssignmentBase();
                default:
                    return null;
            }
        }
    }
}
