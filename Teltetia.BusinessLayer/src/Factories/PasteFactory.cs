/*
 * Creates an empty paste object for a device type, working alongside the copy objects built from
 * real devices. Create takes only a DeviceType, switches on it and returns a new paste instance
 * for that kind, typed as IPasteEntity<HardwareDevice>.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Factories
{
    public static class PasteFactory
    {
        /// <summary>
        /// Unlike the copy factory, no device is passed in, so every call returns a fresh object
        /// carrying nothing from any existing device; the caller must supply the data to paste.
        /// </summary>
        public static IPasteEntity<HardwareDevice> Create(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.DS4:
                    return new PasteDS4();
                case DeviceType.WS4:
                    return new PasteWS4(); 
                case DeviceType.DS10:
                    return new PasteDS10();
                case DeviceType.WS10:
                    return new PasteWS10();
                case DeviceType.ANC:
                    return new PasteANC();
                case DeviceType.VI6:
                    return new PasteVI6();
                case DeviceType.VI8:
                    return new PasteVI8();
                case DeviceType.VO4:
                    return new PasteVO4();
                case DeviceType.LSI:
                    return new PasteLSI();
                case DeviceType.MS1:
                    return new PasteMS1();
                case DeviceType.VO4e:
                    return new PasteVO4e();
                case DeviceType.WR1:
                    return new PasteWR1();
                case DeviceType.VA8600:
                    return new PasteVA8600();
                case DeviceType.VA8150CV:
                    return new PasteVA8150CV();
                case DeviceType.VA4300CV:
                    return new PasteVA4300CV();
                case DeviceType.GPIO1:
                    return new PasteGPIO1();
                case DeviceType.TTS1:
                    return new PasteTTS1();
                case DeviceType.VA4030:
                    return new PasteVA4030();
                case DeviceType.VA2060:
                    return new PasteVA2060();
                case DeviceType.VoIP1:
                    return new PasteVoIP1();
                case DeviceType.POTS1:
                    return new PastePOTS1();
                // Types without a case here raise NotSupportedException with the type in its
                // message, so the type lists in this switch and in the copy factory must be kept
                // in step for a copied device to be pasteable.
                default:
                    throw new NotSupportedException("Paste factory create not supported for device type '" + deviceType + "'");
            }
        }
    }
}
