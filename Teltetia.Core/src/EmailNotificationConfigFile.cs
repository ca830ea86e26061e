/*
 * Holds email notification settings as serialized XML bytes plus a proxy that is parsed from them
 * on first use. DateOfGeneration and Version read the proxy's header. When neither bytes nor a
 * proxy exist, they fall back to the epoch value and null.
 */
using System;
using Teltetia.Framework.Xml;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
	[Serializable]
	public class EmailNotificationConfigFile : BaseEntity
	{
		#region Accessors

		byte[] emailNotificationSettingsInXML;
		EmailNotificationConfigXMLProxy emailNotificationSettingsXMLProxy;


		public DateTime DateOfGeneration
		{
			get
			{
				if (EmailNotificationSettingsXML != null)
				{
					return EmailNotificationSettingsXML.DateOfGeneration;
				}
				return Network.Time.KermitTime.TheEpoch;
			}
		}

		public EmailNotificationConfigVersionInfo Version
		{
			get
			{
				if (EmailNotificationSettingsXML != null)
				{
					// Packs the proxy's five identifying header fields into a ConfigId and pairs
					// it with the generation date.
					return new EmailNotificationConfigVersionInfo(new
						ConfigId(EmailNotificationSettingsXML.SourceMachine,
							EmailNotificationSettingsXML.ProjectCreationTime,
							EmailNotificationSettingsXML.ProjectCompilationTime,
							EmailNotificationSettingsXML.WasCreatedInAReleaseVersion,
							EmailNotificationSettingsXML.GUIVersionNumber),
						EmailNotificationSettingsXML.DateOfGeneration);
				}
				return null;
			}
		}

		public byte[] EmailNotificationSettingsXMLInBytes
		{
			get { return emailNotificationSettingsInXML; }
			// Setting new bytes clears an already parsed proxy, so it is parsed again from
			// the new bytes.
			set { emailNotificationSettingsInXML = value; emailNotificationSettingsXMLProxy = null; }
		}

		public EmailNotificationConfigXMLProxy EmailNotificationSettingsXML
		{
			get
			{
				// Deserializes only when no proxy is held and bytes exist. A proxy assigned
				// through the setter is returned as it is, and it is never serialized back into
				// the bytes.
				if (emailNotificationSettingsXMLProxy == null &&
					EmailNotificationSettingsXMLInBytes != null)
				{
					emailNotificationSettingsXMLProxy = GenericXmlStreamer.RunDeSerialization<EmailNotificationConfigXMLProxy>(new System.IO.MemoryStream(EmailNotificationSettingsXMLInBytes));
				}

				return emailNotificationSettingsXMLProxy;
			}
			set { emailNotificationSettingsXMLProxy = value; }
		}
		#endregion
		#region Create / Load / Save

		public EmailNotificationConfigFile()
		{}

		#endregion
	}
}
