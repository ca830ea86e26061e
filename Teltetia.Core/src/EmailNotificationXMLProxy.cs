/*
 * Serializable copy of one EmailNotification. It keeps the sources as a list of enum values rather
 * than the comma-separated text that the notification exposes.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;

namespace Teltetia.Core
{
	[Serializable]
	public class EmailNotificationXMLProxy
	{
        #region Private members

        string sourceEmail;
        string destinationEmail;
        EmailNotificationFrequencies frequency;
        List<EmailNotificationSources> sources;
        bool attachment;

		#endregion
		#region Constructors

		/// <summary>
		/// Sources are taken through GetSources, so this proxy gets its own list, and later adds or
		/// removes on either side do not affect the other.
		/// </summary>
		public EmailNotificationXMLProxy(EmailNotification emailNotification)
        {
			this.DestinationEmail = emailNotification.DestinationEmail;
			this.SourceEmail = emailNotification.SourceEmail;
            this.Frequency = emailNotification.Frequency;
			this.Sources = emailNotification.GetSources();
            this.Attachment = emailNotification.Attachment;
		}


		/// <summary>
		/// Leaves the sources null and every other field at its default until deserialization or
		/// the setters fill them.
		/// </summary>
		public EmailNotificationXMLProxy()
		{
		}

		#endregion
		#region Accessors

		public string SourceEmail
		{
			get { return sourceEmail; }
			set { sourceEmail = value; }
		}

		public string DestinationEmail
		{
			get { return destinationEmail; }
			set { destinationEmail = value; }
		}

        public EmailNotificationFrequencies Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        public List<EmailNotificationSources> Sources
		{
			get{ return sources;}
			set{ sources = value; }
		}
        
        public bool Attachment
        {
            get { return attachment; }
            set { attachment = value; }
        }

		#endregion
    }
}
