/*
 * Tree node data that adds a device type ID, a world ID and a MAC address, all fixed at
 * construction, to the base text columns.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Models
{
    public class DeviceTreeNodeData : TreeNodeData
    {
        private readonly DeviceTypeId deviceTypeId;
        private readonly byte worldId;
        private readonly byte[] macAddress;

        /// <summary>
        /// Leaves the MAC address null, the world ID at zero and the type ID at its default. Code
        /// that checks MACAddress for null can therefore tell nodes built this way apart.
        /// </summary>
        public DeviceTreeNodeData(string nameText, string deviceIdText) : base(nameText, deviceIdText)
        {
        }

        public DeviceTreeNodeData(string nameText, string deviceIdText, string deviceTypeText, byte[] macAddress, byte worldId, DeviceTypeId deviceTypeId)
            : base(nameText, deviceIdText, deviceTypeText, string.Empty)
        {
            this.deviceTypeId = deviceTypeId;
            this.worldId = worldId;
            this.macAddress = macAddress;
        }

        public byte[] MACAddress
        {
            get { return macAddress; }
        }

        public DeviceTypeId DeviceTypeId
        {
            get { return deviceTypeId; }
        }

        public byte WorldId
        {
            get { return worldId; }
        }
    }
}
