/*
 * Wraps an existing hardware device in a copy object matched to its kind. The single Create method
 * switches on the device's DeviceType, casts the device to the matching concrete class and hands
 * it to that class's copy constructor, returning the result through the common ICopyHardwareDevice
 * interface.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Factories
{
    public static class CopyFactory
    {
        /// <summary>
        /// The DeviceType tag alone picks the branch, so the runtime class of source must agree
        /// with it; a DS4 tag on an object that is not a DS4 fails at the cast with
        /// InvalidCastException, and a null source fails when DeviceType is read.
        /// </summary>
        public static ICopyHardwareDevice Create(HardwareDevice source)
        {
            switch (source.DeviceType)
            {
                case DeviceType.DS4:
                    return new CopyDS4((DS4)source);
                case DeviceType.WS4:
                    return new CopyWS4((WS4)source);
                case DeviceType.DS10:
                    return new CopyDS10((DS10)source);
                case DeviceType.WS10:
                    return new CopyWS10((WS10)source);
                case DeviceType.ANC:
                    return new CopyANC((ANC)source);
                case DeviceType.VI6:
                    return new CopyVI6((VI6)source);
                case DeviceType.VI8:
                    return new CopyVI8((VI8)source);
                case DeviceType.VO4:
                    return new CopyVO4((VO4)source);
                case DeviceType.LSI:
                    return new CopyLSI((LSI)source);
                case DeviceType.MS1:
                    return new CopyMS1((MS1)source);
                case DeviceType.VO4e:
                    return new CopyVO4e((VO4e)source);
                case DeviceType.WR1:
                    return new CopyWR1((WR1)source);
                case DeviceType.VA8600:
                    return new CopyVA8600((VA8600)source);
                case DeviceType.VA8150CV:
                    return new CopyVA8150CV((VA8150CV)source);
                case DeviceType.VA4300CV:
                    return new CopyVA4300CV((VA4300CV)source);
                case DeviceType.GPIO1:
                    return new CopyGPIO1((GPIO1)source);
                case DeviceType.TTS1:
                    return new CopyTTS1((TTS1)source);
                case DeviceType.VA4030:
                    return new CopyVA4030((VA4030)source);
                case DeviceType.VA2060:
                    return new CopyVA2060((VA2060)source);
                case DeviceType.VoIP1:
                    return new CopyVoIP1((VoIP1)source);
                case DeviceType.POTS1:
                    return new CopyPOTS1((POTS1)source);
                // Any DeviceType value without a case above, including an integer cast to the enum
                // that has no named member, ends here, and the message embeds the offending type.
                default:
                    throw new NotSupportedException(String.Format("Device copy not supported for device type '{0}'", source.DeviceType));
            }
        }
    }
}
