/*
 * Encodes a list of devices as a 16-bit count followed by one type byte and one ID byte per
 * device. Callers sending a message give one device or a list. Received sections are decoded from
 * a buffer, where the list ends at the count, at a zero type byte or at a fixed buffer index.
 * ToString and ToDisplayString render the same list in two formats.
 */
namespace Teltetia.Network.Protocols.Sections
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Teltetia.Devices;
    using Teltetia.BinaryUtils;

    // Required length of packet
    public class DeviceListSection : BaseSection
    {
        /// <summary>
        /// One word for the header; the list constructor adds one word for the count and one word
        /// per device.
        /// </summary>
        private const byte DEVICELIST_SECTION_LENGTH = 1;
        private List<DeviceTypeId> _devices;

        /// <summary>
        /// Wraps the single device in a one-entry list so that sizing and serialization follow the
        /// list path.
        /// </summary>
        public DeviceListSection(DeviceTypeId device)
            : this(CreateSingleEntryDeviceList(device))
        {
        }

        private static List<DeviceTypeId> CreateSingleEntryDeviceList(DeviceTypeId device)
        {
            return new List<DeviceTypeId>() { device };
        }

        /// <summary>
        /// For example, 3 devices give 1 + 1 + 3 = 5 words: 2 header bytes, 2 count bytes and 6
        /// device bytes. Convert.ToUInt16 throws if the total passes 65535.
        /// </summary>
        public DeviceListSection(List<DeviceTypeId> devices)
            : base(Convert.ToByte(KermitSectionTags.DeviceListSection), Convert.ToUInt16(DEVICELIST_SECTION_LENGTH + 1 + devices.Count))
        {
            _devices = devices;
        }

        public DeviceListSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _devices = new List<DeviceTypeId>();
            ushort count = BigEndian.ExtractUInt16(bytes, offsetToSection + 2);

            // The loop stops at whichever comes first: count entries read, the absolute buffer
            // index 510 reached, or a device type byte of zero. The two offset++ arguments are
            // evaluated left to right, so the type byte is read before the ID byte.
            int offset = offsetToSection + 4;

            //Can go to the end of the packet because there's an end of list marker
            while ((_devices.Count < count) && (offset < 510) && (bytes[offset] != 0))
            {
                _devices.Add(new DeviceTypeId((DeviceType)bytes[offset++], bytes[offset++]));
            }
        }

        /// <summary>
        /// List of devices in this message
        /// </summary>
        public List<DeviceTypeId> DeviceList
        {
            get
            {
                return _devices;
            }
        }

        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            // Each device takes two bytes from offset 4, type then ID. No zero marker is written
            // after the last one, so a reader of these bytes stops on the count.
            BigEndian.InsertBytes(Convert.ToUInt16(_devices.Count), bytes, offsetToSection + 2);

            for (int i = 0; i < _devices.Count; i++)
            {
                bytes[offsetToSection + 4 + 2 * i] = Convert.ToByte(_devices[i].DeviceType);
                bytes[offsetToSection + 4 + 2 * i + 1] = _devices[i].DeviceId;
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Devicelist Section: \r\n");
            builder.Append("\t Devicelist: ");
            int i = 0;
            // Every entry but the last gets a trailing comma. The Count check below keeps an empty
            // list from indexing element 0.
            for (; i < _devices.Count - 1; i++)
            {
                builder.Append(_devices[i].DeviceType.ToString() + " ID:" + _devices[i].DeviceId.ToString() + ", ");
            }
            if (_devices.Count > 0)
            {
                builder.Append(_devices[i].DeviceType.ToString() + " ID:" + _devices[i].DeviceId.ToString());
            }
            return builder.ToString();
        }

        public string ToDisplayString()
        {
            StringBuilder builder = new StringBuilder("Devicelist: ");
            int i = 0;
            for (; i < _devices.Count - 1; i++)
            {
                builder.Append(_devices[i].DeviceType.ToString() + ":" + _devices[i].DeviceId.ToString() + ", ");
            }
            if (_devices.Count > 0)
            {
                // The last entry is appended through DeviceTypeId's own string form rather than
                // the type:ID pattern used for the earlier entries.
                builder.Append(_devices[i]);
            }
            return builder.ToString();
        }

    }


}
