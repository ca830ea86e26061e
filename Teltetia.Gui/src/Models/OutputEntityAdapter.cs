/*
 * Specialises HardwareEntityAdapter with a Type caption taken from the device type's enum
 * description and a CommandList that only recognises VO4; all status, colour and menu behaviour is
 * inherited.
 */
using Teltetia.Core;
using Teltetia.Gui.Services;
using System.Windows.Forms;
using System.Windows;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Gui.Commands;
using Teltetia.Resource;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Devices;


namespace Teltetia.Gui.Models
{
    public class OutputEntityAdapter : HardwareEntityAdapter 
    {
        #region HardwareEntityAdapter
        public override string Type
        {
            get
            {
                string type = string.Empty;
                // The type description is blank when the entity is not a HardwareDevice.
                if ((UniverseEntity as HardwareDevice) != null)
                    type = EnumHelper.GetDescription((UniverseEntity as HardwareDevice).DeviceType);
                return type;
            }
        }
        public override EntityCommandList CommandList
        {
            // Requires UniverseEntity to be a HardwareDevice, since the cast result is
            // dereferenced without the null check that Type uses.
            get
            {
                // Only VO4 has a command list here; other output types keep the previously stored
                // commandList.
                var deviceType = (UniverseEntity as HardwareDevice).DeviceType;
                if(deviceType == DeviceType.VO4)
                {
                    commandList = CommandLists.vo4commandList;
                }

                return commandList;
            }
        }
        #endregion //HardwareEntityAdapter

        /// <summary>
        /// Nothing is added to construction; the base constructor stores the entity and may load
        /// its status.
        /// </summary>
        public OutputEntityAdapter(HardwareDevice entity)
            : base(entity)
        {
        }

    }
}
