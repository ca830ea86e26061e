/*
 * One email notification rule: sender and recipient addresses, a frequency, an attachment flag and
 * a list of source categories. The sources are stored as enum values but exposed through Sources
 * as one comma-separated text. Its getter and setter convert between underscores in the enum names
 * and spaces in the text. GetSources hands out a copy of the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.Devices;

namespace Teltetia.Core
{
	[Serializable]
	public class EmailNotification : UniverseEntity
	{
		public const string DefaultSourceEmail = "source@example.com";
		public const string DefaultDestinationEmail = "destination@example.com";

		public EmailNotification()
		{
			this.sources = new List<EmailNotificationSources>();
		}

		public EmailNotification(string sourceEmail, string destinationEmail, 
            EmailNotificationFrequencies frequency, List<EmailNotificationSources> sources, bool attachment)
		{
			this.SourceEmail = sourceEmail;
			this.DestinationEmail = destinationEmail;
			this.Frequency = frequency;
            // A null list is replaced by an empty one so Sources and GetSources can enumerate it.
            // A non-null list is stored as given, so later changes the caller makes to it show up
            // here.
            if (sources != null)
            {
                this.sources = sources;
            }
            else
            {
                this.sources = new List<EmailNotificationSources>();
            }
			this.attachment = attachment;
		}

		#region Accessors

		private string sourceEmail;
		public string SourceEmail
		{
			get { return sourceEmail; }
			set { sourceEmail = value; }
		}

		private string destinationEmail;
		public string DestinationEmail
		{
			get { return destinationEmail; }
			set { destinationEmail = value; }
		}

		private EmailNotificationFrequencies frequency;
		public EmailNotificationFrequencies Frequency
		{
			get { return frequency; }
			set { frequency = value; }
		}

		public string Sources
		{
			get
			{
				// Example: with values named X_Y and Z, the loop builds "X_Y, Z, ". The trailing
				// two characters are then cut and underscores become spaces, giving "X Y, Z". An
				// empty list gives an empty string.
				StringBuilder sb = new StringBuilder(string.Empty);

				foreach (EmailNotificationSources source in this.sources)
				{
					sb.Append(source + ", ");
				}

				if (this.sources != null && this.sources.Count > 0)
				{
					sb.Remove(sb.Length - 2, 2);
                    sb.Replace("_", " ");
				}

				return sb.ToString();
			}
			set
			{
				// Existing sources are cleared first, so a null or empty value leaves the list
				// empty.
				sources.Clear();

				if (!string.IsNullOrEmpty(value))
				{
					string[] sourceArray = value.Split(',');

					foreach (string source in sourceArray)
					{
                        // Reverses the getter: " X Y" trims to "X Y" and becomes "X_Y" to match
                        // the enum name. Enum.Parse throws ArgumentException for an unknown or
                        // empty name, and any sources parsed before that point stay in the list.
                        string sourceWithSpaces = source.Trim().Replace(" ", "_");
                        EmailNotificationSources enumVal = (EmailNotificationSources)Enum.Parse(typeof(EmailNotificationSources),
                            sourceWithSpaces);
                        sources.Add(enumVal);
                        
					}
				}
			}
		}

        private bool attachment;
        public bool Attachment
        {
            get { return attachment; }
            set { attachment = value; }
        }

		public List<EmailNotificationSources> GetSources()
		{
			// Returns a copy so callers can change it without altering this notification's
			// sources.
			return new List<EmailNotificationSources>(this.sources);
		}

		#endregion
		#region Private Members

		private List<EmailNotificationSources> sources;

		#endregion
	}
}
