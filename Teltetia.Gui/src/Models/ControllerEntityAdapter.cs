/*
 * Supplies the main-tree view of a controller-class hardware device: the text for the Type column,
 * the command menu for the device and its tree image. Each getter reads the wrapped UniverseEntity
 * on every access, so the results follow the device's current DeviceType, LSI variant and master
 * flag. The LSI branch of CommandList also shows or hides a shared cached command depending on how
 * many LSIs the device's World holds.
 */
using System;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Models.Adapters;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
    public class ControllerEntityAdapter : HardwareEntityAdapter
    {
        public override string Type
        {
            get
            {
                // Stays empty when the wrapped entity is not a HardwareDevice, so the Type column
                // shows a blank cell instead of failing.
                string typeString = string.Empty;

                HardwareDevice hardwareDevice = UniverseEntity as HardwareDevice;

                if (hardwareDevice != null)
                {
                    // first get the type using the standard EnumHelper function
                    typeString = Teltetia.Core.EnumHelper.GetDescription(hardwareDevice.DeviceType);

                    // If the device is an LSI specifically, then refine it
                    // based upon W or E variant
                    if (hardwareDevice.DeviceType == DeviceType.LSI && ((LSI)hardwareDevice).IsAnEVariant)
                    {
                        // The cast to LSI is reached only after the DeviceType check, so it relies
                        // on any device reporting DeviceType.LSI being an LSI instance. The "e" is
                        // appended to whatever description the enum helper returned.
                        typeString += "e";                        
                    }
                }

                return typeString;
            }
        }

        public override EntityCommandList CommandList
        {
            get
            {
                // Assigns the inherited commandList field and returns it. A device type without a
                // case here leaves that field unchanged, so the list assigned earlier is returned.
                switch ((UniverseEntity as HardwareDevice).DeviceType)
                {
                    case DeviceType.ANC:
                        commandList = CommandLists.anccommandList;
                        break;
                    case DeviceType.LSI:
                    {
                        LSI lsi = (LSI)UniverseEntity;

                        if (lsi.IsAnEVariant)
                        {
                            commandList = CommandLists.lsi16ecommandList;
                            
                        }
                        else
                        {
                            commandList = CommandLists.lsi16commandList;
                        }

                        // The command for adding a GPIO1 to the emergency subsystem is visible
                        // only when the world holds more than one LSI: a count of 1 hides it and 2
                        // shows it. The flag lives on a shared cache, so it reflects the LSI most
                        // recently asked for its command list.
                        if (lsi.World.LSIs.Count > 1)
                        {
                            CommandCacheService.AddGPIO1InEmergencySubSystem.Visible = true;
                        }
                        else
                        {
                            CommandCacheService.AddGPIO1InEmergencySubSystem.Visible = false;
                        }
                        break;
                    }
                    case DeviceType.WR1:
                        commandList = CommandLists.wr1commandList;
                        break;
                    case DeviceType.GPIO1:
                        commandList = CommandLists.gpio1commandList;
                        break;
                }
                return commandList;
            }
        }
        

        public override int ImageIndex
        {
            get
            {
                // Only an LSI whose IsMaster is set gets the dedicated master bitmap. Non-master
                // LSIs and all other devices use the base adapter's index.
                LSI lsi = UniverseEntity as LSI;

                // Check if master LSI and return master image index
                if (lsi != null && lsi.IsMaster)
                {
                    return ImageService.GetImageIndex("LSI_16_MASTER.bmp");
                }

                return base.ImageIndex;
            }
        }

        public ControllerEntityAdapter(HardwareDevice entity) : base(entity) { }       
    }
}
