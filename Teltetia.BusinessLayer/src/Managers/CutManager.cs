/*
 * Cut is done as copy-then-delete. CanCut decides whether an entity may be cut, and CutDevice and
 * CutWorld pass the entity to CopyManager.Copy before deleting it through the manager for its
 * type. Neither cut method calls CanCut itself, so callers decide whether to check it first.
 */
namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Manages the cut operation for items.
    /// </summary>
    public static class CutManager
    {
        /// <summary>
        /// Checks whether a UniverseEntity can be cut.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public static bool CanCut(UniverseEntity target)
        {
            // A null target cannot be cut, so it falls through to return false.
            if (target != null)
            {
                // Worlds are tested before the generic IsUniverse check, so a world's result
                // depends only on its Id.
                if (target as World != null)
                {
                    // Only the world whose Id is 1 is refused. For example, a world with Id 3
                    // returns true and one with Id 1 returns false.
                    return (target as World).Id != 1;
                }
                // Any other entity can be cut unless it is the universe itself.
                return !target.IsUniverse;
            }

            return false;
        }

        /// <summary>
        /// Cuts the device.
        /// </summary>
        /// <param name="hardwareDevice">The hardware device.</param>
        public static void CutDevice(HardwareDevice hardwareDevice)
        {
            // The copy is taken before the delete, so the clipboard receives the device while it
            // still exists in its world.
            CopyManager.Copy(hardwareDevice);

            // Each case casts to the class that matches its DeviceType and deletes through that
            // type's manager. There is no default case, so a device type not listed here is copied
            // but not deleted.
            switch (hardwareDevice.DeviceType)
            {
                case DeviceType.DS4:
                    Manager.DS4.Delete((DS4)hardwareDevice);
                    break;
                case DeviceType.WS4:
                    Manager.WS4.Delete((WS4)hardwareDevice);
                    break;
                case DeviceType.DS10:
                    Manager.DS10.Delete((DS10)hardwareDevice);
                    break;
                case DeviceType.WS10:
                    Manager.WS10.Delete((WS10)hardwareDevice);
                    break;
                case DeviceType.VI6:
                    Manager.VI6.Delete((VI6)hardwareDevice);
                    break;
                case DeviceType.VI8:
                    Manager.VI8.Delete((VI8)hardwareDevice);
                    break;
                case DeviceType.VO4:
                    Manager.VO4.Delete((VO4)hardwareDevice);
                    break;
                case DeviceType.LSI:
                    Manager.LSI16.Delete((LSI)hardwareDevice);
                    break;
                case DeviceType.MS1:
                    Manager.MS1.Delete((MS1)hardwareDevice);
                    break;
                case DeviceType.WR1:
                    Manager.WR1.Delete((WR1)hardwareDevice);
                    break;
                case DeviceType.ANC:
                    Manager.ANC1.Delete((ANC)hardwareDevice);
                    break;
                case DeviceType.GPIO1:
                    Manager.GPIO1.Delete((GPIO1)hardwareDevice);
                    break;
                case DeviceType.TTS1:
                    Manager.TTS1.Delete((TTS1)hardwareDevice);
                    break;
                case DeviceType.VA2060:
                    Manager.VA2060.Delete((VA2060)hardwareDevice);
                    break;
                case DeviceType.VA4030:
                    Manager.VA4030.Delete((VA4030)hardwareDevice);
                    break;
                case DeviceType.VA8600:
                    Manager.VA8600.Delete((VA8600)hardwareDevice);
                    break;
                case DeviceType.VA8150CV:
                    Manager.VA8150CV.Delete((VA8150CV)hardwareDevice);
                    break;
                case DeviceType.VA4300CV:
                    Manager.VA4300CV.Delete((VA4300CV)hardwareDevice);
                    break;
                case DeviceType.VO4e:
                    Manager.VO4e.Delete((VO4e)hardwareDevice);
                    break;
                case DeviceType.VoIP1:
                    Manager.VoIP1.Delete((VoIP1)hardwareDevice);
                    break;
                case DeviceType.POTS1:
                    Manager.POTS1.Delete((POTS1)hardwareDevice);
                    break;
            }
        }

        /// <summary>
        /// Cuts the world.
        /// </summary>
        /// <param name="world">The world.</param>
        public static void CutWorld(World world)
        {
            // Worlds follow the same copy-before-delete order as devices, so the clipboard gets
            // the world before Manager.World removes it.
            CopyManager.Copy(world);
            Manager.World.Delete(world);
        }
    }
}
