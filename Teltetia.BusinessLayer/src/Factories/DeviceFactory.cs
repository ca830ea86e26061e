/*
 * Dispatches device operations on DeviceType to the matching static manager on Manager.
 * CreateDevice builds a new device and stamps it with the given id. AddDeviceToWorld attaches an
 * already built device to a world, and CanAdd asks whether a world accepts another device of that
 * type. All three switches cover the same 21 types. Any other type gives null or false, so callers
 * must check for that. None of these methods calls another, so checking CanAdd before adding is
 * left to the caller.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Factories
{
    public static class DeviceFactory
    {

        /// <summary>
        /// Only some managers take the flags. isAnEmergencyDevice reaches only WS4 and WS10.
        /// isAnEVariant reaches VoIP1, POTS1, LSI, MS1, VA2060, VA4030 and non-TTS2 TTS1.
        /// isNewHardware matters only for TTS1.
        /// </summary>
        public static HardwareDevice CreateDevice(DeviceTypeId device, bool isAnEVariant, bool isAnEmergencyDevice,
            bool isNewHardware, bool isTTS2)
        {
            // This is assigned in every handled case; the default case returns before it is read.
            HardwareDevice returnDevice;

            switch (device.DeviceType)
            {
                case DeviceType.DS4:
                    returnDevice = Manager.DS4.Create();
                    break;
                case DeviceType.WS4:
                    returnDevice = Manager.WS4.Create(isAnEmergencyDevice);
                    break;
                case DeviceType.DS10:
                    returnDevice = Manager.DS10.Create();
                    break;
                case DeviceType.WS10:
                    returnDevice = Manager.WS10.Create(isAnEmergencyDevice);
                    break;
                case DeviceType.VI6:
                    returnDevice = Manager.VI6.Create();
                    break;
                case DeviceType.VI8:
                    returnDevice = Manager.VI8.Create();
                    break;
                case DeviceType.VoIP1:
                    returnDevice = Manager.VoIP1.Create(isAnEVariant);
                    break;
                case DeviceType.POTS1:
                    returnDevice = Manager.POTS1.Create(isAnEVariant);
                    break;
                case DeviceType.VO4:
                    returnDevice = Manager.VO4.Create();
                    break;
                // The LSI type is served by the LSI16 manager, and ANC below by ANC1.
                case DeviceType.LSI:
                    returnDevice = Manager.LSI16.Create(isAnEVariant);
                    break;
                case DeviceType.MS1:
                    returnDevice = Manager.MS1.Create(isAnEVariant);
                    break;
                case DeviceType.WR1:
                    returnDevice = Manager.WR1.Create();
                    break;
                case DeviceType.ANC:
                    returnDevice = Manager.ANC1.Create();
                    break;
                case DeviceType.GPIO1:
                    returnDevice = Manager.GPIO1.Create();
                    break;
                case DeviceType.TTS1:
                    // isTTS2 takes precedence over the other flags. With isTTS2 true the E-variant
                    // flag is dropped (false is passed) and isNewHardware is ignored.
                    if (isTTS2)
                    {
                        returnDevice = Manager.TTS1.Create(false, TTSModel.TTS2);
                    }
                    else
                    {
                        // For example, isTTS2 false with isNewHardware true gives model TTS1e with
                        // the caller's isAnEVariant; with isNewHardware false it gives plain TTS1.
                        returnDevice = Manager.TTS1.Create(isAnEVariant, isNewHardware ? TTSModel.TTS1e : TTSModel.TTS1);
                    }

                    break;
                case DeviceType.VA2060:
                    returnDevice = Manager.VA2060.Create(isAnEVariant);
                    break;
                case DeviceType.VA4030:
                    returnDevice = Manager.VA4030.Create(isAnEVariant);
                    break;
                case DeviceType.VA8600:
                    returnDevice = Manager.VA8600.Create();
                    break;
                case DeviceType.VA8150CV:
                    returnDevice = Manager.VA8150CV.Create();
                    break;
                case DeviceType.VA4300CV:
                    returnDevice = Manager.VA4300CV.Create();
                    break;
                case DeviceType.VO4e:
                    returnDevice = Manager.VO4e.Create();
                    break;
                default:
                    // Returns early, so no id is set and the caller receives null for an unhandled
                    // type.
                    return null;
            }

            // The id from DeviceTypeId is applied after creation, overriding whatever id the
            // manager's Create produced.
            returnDevice.Id = device.DeviceId;
            return returnDevice;
        }

        /// <summary>
        /// Returns true once the matching manager has been called and false for a type with no
        /// case, in which case the world is not touched. Reading device.DeviceType throws if device
        /// is null.
        /// </summary>
        public static bool AddDeviceToWorld(World world, HardwareDevice device)
        {
            // Each case narrows the device with as. If a device's class does not match its
            // DeviceType, the manager receives null rather than an exception being thrown here.
            switch (device.DeviceType)
            {
                case DeviceType.ANC:
                    Manager.ANC1.AddExistingDeviceToWorld(world, device as ANC);
                    break;
                case DeviceType.DS4:
                    Manager.DS4.AddExistingDeviceToWorld(world, device as DS4);
                    break;
                case DeviceType.DS10:
                    Manager.DS10.AddExistingDeviceToWorld(world, device as DS10);
                    break;
                case DeviceType.WS4:
                    Manager.WS4.AddExistingDeviceToWorld(world, device as WS4);
                    break;
                case DeviceType.WS10:
                    Manager.WS10.AddExistingDeviceToWorld(world, device as WS10);
                    break;
                case DeviceType.VA2060:
                    Manager.VA2060.AddExistingDeviceToWorld(world, device as VA2060);
                    break;
                case DeviceType.VA4030:
                    Manager.VA4030.AddExistingDeviceToWorld(world, device as VA4030);
                    break;
                case DeviceType.VA8600:
                    Manager.VA8600.AddExistingDeviceToWorld(world, device as VA8600);
                    break;
                case DeviceType.VA8150CV:
                    Manager.VA8150CV.AddExistingDeviceToWorld(world, device as VA8150CV);
                    break;
                case DeviceType.VA4300CV:
                    Manager.VA4300CV.AddExistingDeviceToWorld(world, device as VA4300CV);
                    break;
                case DeviceType.LSI:
                    Manager.LSI16.AddExistingDeviceToWorld(world, device as LSI);
                    break;
                case DeviceType.GPIO1:
                    Manager.GPIO1.AddExistingDeviceToWorld(world, device as GPIO1);
                    break;
                case DeviceType.VI6:
                    Manager.VI6.AddExistingDeviceToWorld(world, device as VI6);
                    break;
                case DeviceType.VI8:
                    Manager.VI8.AddExistingDeviceToWorld(world, device as VI8);
                    break;
                case DeviceType.VoIP1:
                    Manager.VoIP1.AddExistingDeviceToWorld(world, device as VoIP1);
                    break;
                case DeviceType.POTS1:
                    Manager.POTS1.AddExistingDeviceToWorld(world, device as POTS1);
                    break;
                case DeviceType.VO4:
                    Manager.VO4.AddExistingDeviceToWorld(world, device as VO4);
                    break;
                case DeviceType.VO4e:
                    Manager.VO4e.AddExistingDeviceToWorld(world, device as VO4e);
                    break;
                case DeviceType.WR1:
                    Manager.WR1.AddExistingDeviceToWorld(world, device as WR1);
                    break;
                case DeviceType.TTS1:
                    Manager.TTS1.AddExistingDeviceToWorld(world, device as TTS1);
                    break;
                case DeviceType.MS1:
                    Manager.MS1.AddExistingDeviceToWorld(world, device as MS1);
                    break;
                default:
                    // Unhandled types are reported as a false return rather than an exception.
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Passes only the world to the manager, so the answer depends on the device's type and the
        /// world, not on the device's own settings. Unhandled types give false, the same result as
        /// a refusal.
        /// </summary>
        public static bool CanAdd(World world, HardwareDevice device)
        {
            // As in AddDeviceToWorld, LSI and ANC are routed to the LSI16 and ANC1 managers.
            switch (device.DeviceType)
            {
                case DeviceType.ANC:
                    return Manager.ANC1.CanAdd(world);
                case DeviceType.DS4:
                    return Manager.DS4.CanAdd(world);
                case DeviceType.DS10:
                    return Manager.DS10.CanAdd(world);
                case DeviceType.WS4:
                    return Manager.WS4.CanAdd(world);
                case DeviceType.WS10:
                    return Manager.WS10.CanAdd(world);
                case DeviceType.VA2060:
                    return Manager.VA2060.CanAdd(world);
                case DeviceType.VA4030:
                    return Manager.VA4030.CanAdd(world);
                case DeviceType.VA8600:
                    return Manager.VA8600.CanAdd(world);
                case DeviceType.VA8150CV:
                    return Manager.VA8150CV.CanAdd(world);
                case DeviceType.VA4300CV:
                    return Manager.VA4300CV.CanAdd(world);
                case DeviceType.LSI:
                    return Manager.LSI16.CanAdd(world);
                case DeviceType.GPIO1:
                    return Manager.GPIO1.CanAdd(world);
                case DeviceType.VI6:
                    return Manager.VI6.CanAdd(world);
                case DeviceType.VI8:
                    return Manager.VI8.CanAdd(world);
                case DeviceType.VoIP1:
                    return Manager.VoIP1.CanAdd(world);
                case DeviceType.POTS1:
                    return Manager.POTS1.CanAdd(world);
                case DeviceType.VO4:
                    return Manager.VO4.CanAdd(world);
                case DeviceType.VO4e:
                    return Manager.VO4e.CanAdd(world);
                case DeviceType.WR1:
                    return Manager.WR1.CanAdd(world);
                case DeviceType.TTS1:
                    return Manager.TTS1.CanAdd(world);
                case DeviceType.MS1:
                    return Manager.MS1.CanAdd(world);
                default:
                    return false;
            }
        }


    }
}
