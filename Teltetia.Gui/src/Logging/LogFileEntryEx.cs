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
        /// Expects the layout produced by ToArray, with index 0, index 2 and index 6 unread; elements are
        /// unboxed directly, so each must hold exactly the cast type or the cast throws.
        /// </summary>
        public LogFileEntryEx(object[] logEntry)
            : base()
        {
            WorldId = (int)logEntry[1];
            // DeviceId is held as its decimal string.
            Device = new DeviceTypeId((DeviceType)logEntry[3], byte.Parse((string)logEntry[4]));
            SequenceNumber = (uint)logEntry[5];
            Category = (LogEventCategory)logEntry[7];
            TimeOfEntry = DateTime.Parse((string)logEntry[8]);
            ArrivalTime = DateTime.Parse((string)logEntry[9]);
            Severity = (LogEventSeverity)(byte)logEntry[10];
            Message = (string)logEntry[11];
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
