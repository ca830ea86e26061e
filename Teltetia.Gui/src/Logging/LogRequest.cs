/*
 * Describes a request for one device's log in a world, with a flag that chooses full or smart
 * retrieval. Two requests match on world and device alone, whatever that flag holds.
 */
using Teltetia.Devices;
using Teltetia.Core;

namespace Teltetia.Gui.Logging
{
	public class LogRequest
	{
		DeviceTypeId _deviceTypeId;
        byte _world;
        bool _fullLogRetrieval;

        /// <summary>
        /// FullLogRetrieval stays false with this constructor, so the request reports smart
        /// retrieval.
        /// </summary>
        public LogRequest(byte world, DeviceTypeId device)
        {
            World = world;
            Device = device;
        }

        public LogRequest(byte world, DeviceTypeId device, bool fullLogRetrieval)
            : this(world, device)
        {
            FullLogRetrieval = fullLogRetrieval;
        }

        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }

        public DeviceTypeId Device
        {
            get { return _deviceTypeId; }
            set { _deviceTypeId = value; }
        }

        public bool FullLogRetrieval
        {
            get { return _fullLogRetrieval; }
            set { _fullLogRetrieval = value; }
        }
        /// <summary>
        /// Throws if logRequest is null, since its properties are read without a check.
        /// </summary>
        public bool IsTheSameRequestAs(LogRequest logRequest)
        {
            return World == logRequest.World &&
                   Device == logRequest.Device;
        }

        /// <summary>
        /// For world 3 with the full flag set, this gives "Log Request W:3 " then the device text,
        /// then " - Full Retrieval".
        /// </summary>
        public override string ToString()
        {
            return "Log Request W:" + World.ToString() + " " + Device.ToString() +
                   (FullLogRetrieval ? " - Full Retrieval" : " - Smart Retrieval");
        }
    }
}
