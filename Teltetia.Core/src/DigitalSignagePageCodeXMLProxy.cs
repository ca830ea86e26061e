using System;
using System.Collections.Generic;



namespace Teltetia.Core
{
	/// <summary>
	/// Flat serializable copy of a page code that holds zone ids in place of zone objects, so it
	/// can be written out for digital signs.
	/// </summary>
	[Serializable]
	public class DigitalSignagePageCodeXMLProxy
	{
		/// <summary>
		/// The parameterless constructor is what an XML serializer needs to rebuild the object; it
		/// leaves every field at its default.
		/// </summary>
		public DigitalSignagePageCodeXMLProxy()
		{

		}

		/// <summary>
		/// Throws on a null page code or a null zone list. Each zone's id is cast down to a byte
		/// here.
		/// </summary>
		public DigitalSignagePageCodeXMLProxy(PageCode pageCode)
		{
			this.PageCode = pageCode.PageNo;
			Priority = pageCode.PagingPriority;
			// The page code gives no display time, so it always starts at zero and is set
			// elsewhere if needed.
			Timeout = 0;
			foreach (Zone zone in pageCode.Zones)
			{
				// Zones are added in page code order and duplicates are kept as they come.
				Zones.Add(zone.Id);
			}
			SignageEnabled = pageCode.SignageEnabled;
			SignageText = pageCode.SignageText;
			RecordedAnnouncement = pageCode.IsRecordedAnnouncement;
		}

		/// <summary>Represents the Id (or group number) of the page code.</summary>
		ushort pageCode;
		/// <summary>Represents the Id (or group number) of the page code.</summary>
		public ushort PageCode { get { return pageCode; } set { pageCode = value; } }

		/// <summary>Represents the priority for the speakers to receive the page code.</summary>
		byte priority;
		/// <summary>Represents the priority for the speakers to receive the page code.</summary>
		public byte Priority { get { return priority; } set { priority = value; } }

		/// <summary>Represents the time in milliseconds that the signage will be present on a digital sign.</summary>
		int timeout;
		/// <summary>Represents the time in milliseconds that the signage will be present on a digital sign.</summary>
		public int Timeout { get { return timeout; } set { timeout = value; } }

		/// <summary>Represents the list of zones that the page code will message.</summary>
		List<byte> zones;
		/// <summary>Gets or sets 
		/// Represents the list of zones that the page code will message.
		/// </summary>
		public List<byte> Zones
		{
			get
			{
				// Built lazily, so a deserialized or new proxy never hands back a null list even
				// when none was set.
				if (zones == null)
				{
					zones = new List<byte>();
				}
				return zones;
			}
			set
			{
				zones = value;
			}
		}

		/// <summary>Represents whether the signage text has been enabled or not.</summary>
		bool signageEnabled;
		/// <summary>Gets or sets whether the signage text has been enabled or not.</summary>
		public bool SignageEnabled { get { return signageEnabled; } set { signageEnabled = value; } }
	
		/// <summary>Represents the text message that is will be presented on the digital signage.</summary>
		string signageText;
		/// <summary>Gets or sets the text message that is will be presented on the digital signage.</summary>
		public string SignageText { get { return signageText; } set { signageText = value; } }

		/// <summary>Represents whether the page code is reserved for a recorded annoucement.</summary>
		bool recordedAnnoucement;
		/// <summary>Gets and sets whether the page code reserved for a recorded announcement.</summary>
		public bool RecordedAnnouncement { get { return recordedAnnoucement; } set { recordedAnnoucement = value; }}
	}
}
