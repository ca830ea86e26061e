/*
 * A row in the configuration comparison tree for one TTS1 device. Its icon, localised type text
 * and hex ID are computed once, in the constructor, from the status's device. Name instead reads
 * the device on every call. Replacing DeviceConfigStatus therefore changes the name but keeps the
 * icon, type and ID taken from the first status.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
    public class TTS1ConfigComparisonEntity : ConfigComparisonEntity
    {
        private TTS1ConfigComparisonStatus configStatus;

        public TTS1ConfigComparisonEntity(ConfigComparisonEntity parent, TTS1ConfigComparisonStatus configStatus, EntityCommandList commandList)
            : base(parent, commandList)
        {
            this.configStatus = configStatus;
            // configStatus and its Device must not be null here, because all three lines read
            // them.
            ImageIndex = ImageService.GetImageIndex(configStatus.Device.DeviceType);
            TypeString = ResourceService.LocaliseDeviceType(configStatus.Device.DeviceType, false, false, false, false);
            IdString = configStatus.Device.DeviceIdToHexString();
        }

        public TTS1ConfigComparisonStatus DeviceConfigStatus
        {
            get { return configStatus; }
            set { configStatus = value; }
        }

        public override string Name
        {
            get { return configStatus.Device.ToString(); }
            // Assignments to Name are discarded, so a base-class assignment cannot overwrite the
            // name taken from the device.
            protected set { }
        }

        private string type = string.Empty;
        public string TypeString
        {
            get { return type; }
            protected set { type = value; }
        }

        private string idString = string.Empty;
        public string IdString
        {
            get { return idString; }
            protected set { idString = value; }
        }
    }
}
