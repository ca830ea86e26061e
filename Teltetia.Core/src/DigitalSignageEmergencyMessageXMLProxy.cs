/*
 * Serializable snapshot of the signage part of an emergency message: its id, whether signage is
 * enabled, and the text to show.
 */
using System;

namespace Teltetia.Core
{
	[Serializable]
	public class DigitalSignageEmergencyMessageXMLProxy
	{
		#region Constructors

		/// <summary>
		/// Leaves every field at its default value, as XML deserialization requires a parameterless
		/// constructor.
		/// </summary>
		public DigitalSignageEmergencyMessageXMLProxy()
		{
		}

		/// <summary>
		/// Copies the three values once, so later changes to the message do not appear here.
		/// </summary>
		public DigitalSignageEmergencyMessageXMLProxy(EmergencyMessage message)
		{
			this.EmergencyMessageId = message.MessageId;
			this.SignageEnabled = message.SignageEnabled;
			this.SignageText = message.SignageText;
		}

		#endregion
		#region Accessors

		private UInt16 emergencyMessageId;
		public UInt16 EmergencyMessageId
		{
			get { return emergencyMessageId; }
			set { emergencyMessageId = value; }
		}

		private bool signageEnabled;
		public bool SignageEnabled
		{
			get { return signageEnabled; }
			set { signageEnabled = value; }
		}

		private string signageText;
		public string SignageText
		{
			get { return signageText; }
			set { signageText = value; }
		}

		#endregion
	}
}
