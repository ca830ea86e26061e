using System;
using System.Xml.Serialization;
using Teltetia.Network.Time;
using Teltetia.Devices;

namespace Teltetia.Network.Logging
{
	/// <summary>
	/// The PC log file as defined originally as a comma-separated value file...
	/// </summary>
	[Serializable]
	public class LogFileEntry
	{
		#region Constructors and Destructors

		/// <summary>
		/// The default constructor
		/// </summary>
		public LogFileEntry()
		{
		}

		/// <summary>
		/// Constructor where all fields are supplied
		/// </summary>
		/// <param name="timeOfEntry"></param>
		/// <param name="timeOfArrival"></param>
		/// <param name="device"></param>
		/// <param name="severity"></param>
		/// <param name="sequenceNumber"></param>
		/// <param name="category"></param>
		/// <param name="message"></param>
		public LogFileEntry(DateTime timeOfEntry, DateTime timeOfArrival, DeviceTypeId device, LogEventSeverity severity, UInt32 sequenceNumber, UInt16 category, string message)
		{
			// The category is taken as a raw UInt16 and cast, so values with no enum name are kept
			// as they are.
			this.TimeOfEntry = timeOfEntry;
			this.ArrivalTime = timeOfArrival;
			this.Device = device;
			this.Severity = severity;
			this.SequenceNumber = sequenceNumber;
			this.Category = (LogEventCategory)category;
			this.Message = message;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The device that generated this log file entry
		/// </summary>
		[XmlIgnore]
		public DeviceType DeviceType
		{
			// DeviceTypeId is used through a field, so these accessors change the stored device in
			// place.
			get { return mDeviceTypeId.DeviceType; }
			set { mDeviceTypeId.DeviceType = value; }
		}

		/// <summary>
		/// The device id that generated this log file entry (the subnet id).
		/// </summary>
		[XmlIgnore]
		public string DeviceIdInHex
		{
			get { return mDeviceTypeId.DeviceIdToHexString(); }
		}

		/// <summary>
		/// The device id that generated this log file entry (the subnet id).
		/// </summary>
		[XmlIgnore]
		public string DeviceId
		{
			get { return mDeviceTypeId.DeviceId.ToString(); }
			// The setter computes a string and discards it; assigning to DeviceId has no effect.
			set { mDeviceTypeId.DeviceId.ToString();  }
		}

		/// <summary>
		/// Get the time of the entry as a string
		/// </summary>
		[XmlIgnore]
		public string TimeAsString
		{
			// "G" formats with the current culture's short date and long time, so the text varies
			// by machine locale.
			get { return string.Format("{0:G}", TimeOfEntry); }
		}

		/// <summary>
		/// Get the arrival time as a string
		/// </summary>
		[XmlIgnore]
		public string ArrivalTimeAsString
		{
			get { return string.Format("{0:G}", ArrivalTime); }
		}

		/// <summary>
		/// Gets the entry's category as a Hex string
		/// </summary>
		[XmlIgnore]
		public string CategoryAsHexString
		{
			get
			{
				string hex = "0x";
				// Formats with a "0x" prefix and four hex digits, e.g. 26 gives "0x001A".
				uint intValue = (ushort)this.Category;
				return hex + intValue.ToString("X4");
			}
		}

		/// <summary>
		/// Gets the entry's category as a string
		/// </summary>
		public string CategoryAsString
		{
			get { return Category.ToString(); }
		}

		/// <summary>
		/// Gets or sets when the entry was generated
		/// </summary>
		public DateTime TimeOfEntry { get {return mEventTime;} set {mEventTime=value;} }

		/// <summary>
		/// Gets or sets the message associated with the event 
		/// </summary>
		public string Message { get{return mMessage;} set{mMessage=value;} }

		/// <summary>
		/// Gets or sets the event's severity
		/// </summary>
		public LogEventSeverity Severity { get {return mSeverity;} set {mSeverity=value;} }

		/// <summary>
		/// Gets or sets the event's category
		/// </summary>
		public LogEventCategory Category { get {return mCategory;} set {mCategory=value;} }

		/// <summary>
		/// Gets or sets the entry's sequence number
		/// </summary>
		public UInt32 SequenceNumber { get {return mSequenceNumber;}  set{ mSequenceNumber=value;} }

		/// <summary>
		/// Gets or sets the device type associated with the entry
		/// </summary>
		public DeviceTypeId Device { get{return mDeviceTypeId;} set{mDeviceTypeId=value;} }

		/// <summary>
		/// Gets or sets the time Console first registered the event
		/// </summary>
		public DateTime ArrivalTime { get {return mArrivalTime;} set {mArrivalTime=value;} }

		/// <summary>
		/// Get an ID which you may assign after construction
		/// </summary>
		public int ID { get; set; }

		#endregion

		#region Private Properties

		private DateTime mArrivalTime;
		private DateTime mEventTime;
		private DeviceTypeId mDeviceTypeId;
		private UInt32 mSequenceNumber;
		private LogEventCategory mCategory;
		private LogEventSeverity mSeverity;
		private string mMessage;

		#endregion
	}
}
