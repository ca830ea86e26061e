/*
 * Finds devices in a World by id while a config is imported and, when asked, creates and registers
 * any that are missing, so the importer can resolve references to them. Each lookup scans the
 * world's collection for one device kind and returns the first match. On a miss with
 * createIfNotFound true, it creates the device through the matching Manager entry, adds it to the
 * world, and returns that instance; otherwise it returns null. Background inputs are found by
 * bundle and created on any miss, and import progress is logged and passed on through
 * ImportProgressChanged.
 */
using System;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Services;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Imports a world or universe config
    /// </summary>
    public partial class ConfigImporter
    {
        /// <summary>
        /// Matches on Id alone, so if two POTS1 devices share an id, the first one in world.POTS1s
        /// wins. The created device is attached to the given world before it is returned, so the
        /// caller receives an instance that is already in that world.
        /// </summary>
        private POTS1 GetWorldPOTS1(World world, byte id, bool createIfNotFound)
        {
            foreach (POTS1 pots1 in world.POTS1s)
            {
                if (pots1.Id == id)
                {
                    return pots1;
                }
            }

            if (createIfNotFound)
            {
                POTS1 pots1 = Manager.POTS1.CreateWithId(id);
                Manager.POTS1.AddExistingDeviceToWorld(world, pots1);
                return pots1;
            }

            return null;
        }

        /// <summary>
        /// Same find-or-create pattern as the POTS1 lookup, applied to world.GPIO1s and
        /// Manager.GPIO1.
        /// </summary>
        private GPIO1 GetWorldGPIO1(World world, byte id, bool createIfNotFound)
        {
            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                if (gpio1.Id == id)
                {
                    return gpio1;
                }
            }

            if (createIfNotFound)
            {
                GPIO1 gpio1 = Manager.GPIO1.CreateWithId(id);
                Manager.GPIO1.AddExistingDeviceToWorld(world, gpio1);
                return gpio1;
            }

            return null;
        }

        /// <summary>
        /// VO4e devices can also be created through the VO4e case of the networked amplifier lookup
        /// below; both paths call CreateWithId with the id alone.
        /// </summary>
        private VO4e GetWorldVO4e(World world, byte id, bool createIfNotFound)
        {
            foreach (VO4e vo4e in world.VO4es)
            {
                if (vo4e.Id == id)
                {
                    return vo4e;
                }
            }

            if (createIfNotFound)
            {
                VO4e vo4e = Manager.VO4e.CreateWithId(id);
                Manager.VO4e.AddExistingDeviceToWorld(world, vo4e);
                return vo4e;
            }

            return null;
        }

        /// <summary>
        /// Same find-or-create pattern, applied to world.TTS1s and Manager.TTS1.
        /// </summary>
        private TTS1 GetWorldTTS1(World world, byte id, bool createIfNotFound)
        {
            foreach (TTS1 tts1 in world.TTS1s)
            {
                if (tts1.Id == id)
                {
                    return tts1;
                }
            }

            if (createIfNotFound)
            {
                TTS1 tts1 = Manager.TTS1.CreateWithId(id);
                Manager.TTS1.AddExistingDeviceToWorld(world, tts1);
                return tts1;
            }

            return null;
        }

        /// <summary>
        /// Takes a DeviceTypeId because the searched collection holds several device types, so both
        /// type and id must match. For example, a VA2060 with id 3 does not satisfy a lookup for a
        /// VA4030 with id 3, and that lookup goes on to create the VA4030.
        /// </summary>
        private NetworkedAmplifierProcessor GetWorldNetworkedAmplifierProcessor(World world, DeviceTypeId device, bool createIfNotFound)
        {
            foreach (var value in world.GetNetworkedAmplifierProcessors())
            {
                if (value.DeviceType == device.DeviceType && value.Id == device.DeviceId)
                {
                    return value;
                }
            }

            if (createIfNotFound)
            {
                // The variant flag is worked out from the world id and the device before the
                // switch, but only the VA2060 and VA4030 cases pass it to CreateWithId.
                bool dependentVariant = DeviceService.IsDeviceAnEVariant(world.Id, device);

                // A device type that has no case here leaves the switch and reaches return null,
                // even when createIfNotFound is true.
                switch (device.DeviceType)
                {
                    case DeviceType.VA2060:
                        {
                            VA2060 va2060 = Manager.VA2060.CreateWithId(dependentVariant, device.DeviceId);
                            Manager.VA2060.AddExistingDeviceToWorld(world, va2060);
                            return va2060;
                        }

                    case DeviceType.VA4030:
                        {
                            VA4030 va4030 = Manager.VA4030.CreateWithId(dependentVariant, device.DeviceId);
                            Manager.VA4030.AddExistingDeviceToWorld(world, va4030);
                            return va4030;
                        }

                    case DeviceType.VA8600:
                        {
                            VA8600 va8600 = Manager.VA8600.CreateWithId(device.DeviceId);
                            Manager.VA8600.AddExistingDeviceToWorld(world, va8600);
                            return va8600;
                        }

                    case DeviceType.VA8150CV:
                        {
                            VA8150CV va8150cv = Manager.VA8150CV.CreateWithId(device.DeviceId);
                            Manager.VA8150CV.AddExistingDeviceToWorld(world, va8150cv);
                            return va8150cv;
                        }

                    case DeviceType.VA4300CV:
                        {
                            VA4300CV va4300cv = Manager.VA4300CV.CreateWithId(device.DeviceId);
                            Manager.VA4300CV.AddExistingDeviceToWorld(world, va4300cv);
                            return va4300cv;
                        }

                    case DeviceType.VO4e:
                        {
                            VO4e vo4e = Manager.VO4e.CreateWithId(device.DeviceId);
                            Manager.VO4e.AddExistingDeviceToWorld(world, vo4e); 
                            return vo4e;
                        }
                }
            }

            return null;
        }

        /// <summary>
        /// The search covers world.LSIs, but a missing device is created through Manager.LSI16, so
        /// any LSI already in that list with this id is returned, whatever created it.
        /// </summary>
        private LSI GetWorldLSI16(World world, byte id, bool createIfNotFound)
        {
            foreach (LSI lsi in world.LSIs)
            {
                if (lsi.Id == id)
                {
                    return lsi;
                }
            }

            if (createIfNotFound)
            {
                LSI lsi = Manager.LSI16.CreateWithId(id);
                Manager.LSI16.AddExistingDeviceToWorld(world, lsi);
                return lsi;
            }

            return null;
        }

        /// <summary>
        /// Same find-or-create pattern, applied to world.WR1s and Manager.WR1.
        /// </summary>
        private WR1 GetWorldWR1(World world, byte id, bool createIfNotFound)
        {
            foreach (WR1 wr1 in world.WR1s)
            {
                if (wr1.Id == id)
                {
                    return wr1;
                }
            }

            if (createIfNotFound)
            {
                WR1 wr1 = Manager.WR1.CreateWithId(id);
                Manager.WR1.AddExistingDeviceToWorld(world, wr1);
                return wr1;
            }

            return null;
        }

        /// <summary>
        /// The search compares only DeviceId, while the full DeviceTypeId is needed on the creation
        /// path for the variant check.
        /// </summary>
        private MS1 GetWorldMS1(World world, DeviceTypeId device, bool createIfNotFound)
        {
            foreach (MS1 ms1 in world.MS1s)
            {
                if (ms1.Id == device.DeviceId)
                {
                    return ms1;
                }
            }

            if (createIfNotFound)
            {
                // The variant check runs only when a device must be created, not when an existing
                // MS1 is found.
                bool dependentVariant = DeviceService.IsDeviceAnEVariant(world.Id, device);

                MS1 ms1 = Manager.MS1.CreateWithId(dependentVariant, device.DeviceId);
                Manager.MS1.AddExistingDeviceToWorld(world, ms1);
                return ms1;
            }

            return null;
        }

        /// <summary>
        /// The search covers world.ANCs, and a missing device is created through Manager.ANC1.
        /// </summary>
        private ANC GetWorldANC1(World world, byte id, bool createIfNotFound)
        {
            foreach (ANC anc in world.ANCs)
            {
                if (anc.Id == id)
                {
                    return anc;
                }
            }

            if (createIfNotFound)
            {
                ANC anc = Manager.ANC1.CreateWithId(id);
                Manager.ANC1.AddExistingDeviceToWorld(world, anc);
                return anc;
            }

            return null;
        }

        
        /// <summary>
        /// Matches on bundle number. There is no createIfNotFound flag, so every miss creates an
        /// input. For example, if no input in the world has bundle 5, a new one is assigned bundle
        /// 5, given the imported name and description, added to the world, and returned.
        /// </summary>
        private CobraNetBackgroundInput GetAudiaBackgroundInputReferenceCreatingIfNecessary(World world, ushort bundle)
        {
            foreach (CobraNetBackgroundInput backgroundInput in world.CobraNetBackgroundInputs)
            {
                if (backgroundInput.Bundle == bundle)
                {
                    return backgroundInput;
                }
            }

            // Didn't find one, so create it :-)
            CobraNetBackgroundInput result = Manager.CobraNetBackgroundInput.CreateAndAssignBundle(bundle);
            // Name and description are set before the input is added, so it enters the world
            // already labelled as imported.
            result.Name = Teltetia.Resource.Resources.IdImportedAudiaBackgroundInput;
            result.Description = Teltetia.Resource.Resources.IdThisAudiaBackgroundInputWasDiscoveredViaAConfigurationExtraction;
            Manager.CobraNetBackgroundInput.AddExistingCobraNetBackgroundInputToWorld(world, result);
            return result;
        }

        /// <summary>
        /// The world argument is a world id byte. The console line shows the time as hh:mm:ss.fff,
        /// which is a 12-hour clock with milliseconds.
        /// </summary>
        private void OnImportProgressChanged(byte world, int progress)
        {
            Console.WriteLine("Import for: " + world.ToString() + " @ " + progress.ToString() + "% - " + DateTime.Now.ToString("hh:mm:ss.fff"));
            // With no subscribers the event is null, and invoking it would throw
            // NullReferenceException.
            if (ImportProgressChanged != null)
                ImportProgressChanged(this, world, progress);
        }
    }
}
