using System;
using Teltetia.Network.Logging;
using Teltetia.Devices;

namespace Teltetia.Gui.Logging
{
    [Serializable]
    public class LogFileEntryEx : LogFileEntry
    {
	    private int mWorldId;
	    public int WorldId
	    {
		    get { return mWorldId; }
		    set { mWorldId = value; }
	    }

        public LogFileEntryEx()
            : base()
        {

        }

        public LogFileEntryEx(int worldId, LogFileEntry log):base()
        {
            mWorldId = worldId;
            ArrivalTime = log.ArrivalTime;
            Category = log.Category;
            Device = log.Device;
            Message = log.Message;
            SequenceNumber = log.SequenceNumber;
            Severity = log.Severity;
            TimeOfEntry = log.TimeOfEntry;
        }

        /// <summary>
        /// Expects the layout produced by ToArray, with index 1 and index 5 unread; elements are
        /// unboxed directly, so each must hold exactly the cast type or the cast throws.
        /// </summary>
        public LogFileEntryEx(object[] logEntry)
            : base()
        {
            WorldId = (byte)logEntry[0];
            Device = new DeviceTypeId((DeviceType)Enum.Parse(typeof(DeviceType), (string)logEntry[2]), (byte)logEntry[3]);
            SequenceNumber = (uint)logEntry[4];
            // Stored as uint, narrowed to UInt16 before the enum conversion.
            Category = (LogEventCategory)(UInt16)(uint)logEntry[6];
            TimeOfEntry = DateTime.Parse((string)logEntry[7]);
            ArrivalTime = DateTime.Parse((string)logEntry[8]);
            Severity = (LogEventSeverity)(byte)logEntry[9];
            Message = (string)logEntry[10];
        }

        public object[] ToArray()
        {
            // Index 0 is a placeholder zero, index 2 a display label, index 6 the category name;
            // the constructor taking an array reads the other columns.
            return new object[] { 0, WorldId, DeviceType + ": " + Device.DeviceIdToHexString(), DeviceType, DeviceId,
                                  SequenceNumber, Category.ToString(), Category, TimeAsString, ArrivalTimeAsString, Severity, 
                                  Message };
        }
    }
}
