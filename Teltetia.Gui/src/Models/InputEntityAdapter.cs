/*
 * Specialises HardwareEntityAdapter with two read-only overrides: Type builds a caption from the
 * device type's enum description, and CommandList maps the device type to a list held in
 * CommandLists. Both read UniverseEntity on every access instead of caching the result, so they
 * always reflect the current entity. Status loading, column colours, and the move and paste menus
 * all come from the base class unchanged.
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
    public class InputEntityAdapter : HardwareEntityAdapter
    {
        #region HardwareEntityAdapter
        public override string Type
        {
            get
            {
                string type = string.Empty;
                // An entity that is not a HardwareDevice, including a null one, leaves the caption
                // as the empty string.
                if ((UniverseEntity as HardwareDevice) != null)
                {
                    type = EnumHelper.GetDescription((UniverseEntity as HardwareDevice).DeviceType);
                    // The WS4 and WS10 check runs only after the base caption is set, so any
                    // prefix is added in front of it rather than replacing it.
                    DeviceType deviceType = (UniverseEntity as HardwareDevice).DeviceType;
                    if (deviceType == DeviceType.WS4 || deviceType == DeviceType.WS10)
                    {
                        // Assumes every WS4 or WS10 entity is a PagingStation; emergency stations
                        // get an "E" prefix, e.g. "WS4" becomes "EWS4".
                        if ((UniverseEntity as PagingStation).IsEmergencyPagingStation)
                        {
                            type = "E" + type;
                        }
                    }
                }
                return type;
            }
        }

        /// <summary>
        /// Picks a shared command list by device type; unknown types return whatever list was last
        /// stored in commandList.
        /// </summary>
        public override EntityCommandList CommandList 
        { 
            get 
            {
                // Unlike Type, this casts without a null check, so the getter requires
                // UniverseEntity to be a HardwareDevice, or the switch throws.
                switch ((UniverseEntity as HardwareDevice).DeviceType)
                {
                    case DeviceType.DS4:
                        commandList = CommandLists.ds4commandList;
                        break;
                    case DeviceType.DS10:
                        commandList = CommandLists.ds10commandList;
                        break;
                    case DeviceType.WS4:
                        // Emergency paging stations use their own command lists, separate from
                        // ordinary stations.
                        if ((UniverseEntity as WS4).IsEmergencyPagingStation)
                        {
                            commandList = CommandLists.ews4commandList;
                        }
                        else
                        {
                            commandList = CommandLists.ws4commandList;
                        }
                        break;
                    case DeviceType.WS10:
                        // Same split as WS4, using the WS10 cast to read the emergency flag.
                        if ((UniverseEntity as WS10).IsEmergencyPagingStation)
                        {
                            commandList = CommandLists.ews10commandList;
                        }
                        else
                        {
                            commandList = CommandLists.ws10commandList;
                        }
                        break;
                    case DeviceType.VI6:
                        commandList = CommandLists.vi6commandList;
                        break;
                    case DeviceType.VI8:
                        commandList = CommandLists.vi8CommandList;
                        // These types carry a reset-initialise command whose visibility is
                        // refreshed on each read.
                        UpdateResetInitializeMenuItem(commandList);
                        break;
                    case DeviceType.VoIP1:
                        commandList = CommandLists.voip1CommandList;
                        // The visibility is written onto the list object taken from CommandLists,
                        // so every adapter handed that same list sees the latest setting.
                        UpdateResetInitializeMenuItem(commandList);
                        break;
                    case DeviceType.POTS1:
                        commandList = CommandLists.pots1CommandList;
                        UpdateResetInitializeMenuItem(commandList);
                        break;


                    default:
                        break;
                }
                return commandList;
            }
        }
        #endregion //HardwareEntityAdapter

        /// <summary>
        /// All setup is done by the base constructor, which stores the entity and, when the network
        /// is online and security verified, loads its status.
        /// </summary>
        public InputEntityAdapter(HardwareDevice entity)
            : base(entity)
        {
        }

    }
}
