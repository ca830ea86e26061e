/*
 * Holds a digital signage configuration as serialized XML bytes, together with a proxy parsed from
 * those bytes on first use. GenerateNewDigitalSignageSettings builds a new proxy from a World's
 * emergency messages and page codes, serializes it, and stores and returns the bytes.
 * DateOfGeneration and Version read through the proxy. When there are no bytes and no proxy, they
 * fall back to the epoch value and null.
 */
using System;
using Teltetia.Framework.Xml;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
	[Serializable]
	public class DigitalSignageConfigFile : BaseEntity
	{
		#region Accessors

		byte[] digitalSignageConfigFileInXML;
		DigitalSignageConfigXMLProxy digitalSignageConfigFileXMLProxy;


		public DateTime DateOfGeneration
		{
			get
			{
				if (DigitalSignageConfigFileXMLProxy != null)
				{
					return DigitalSignageConfigFileXMLProxy.DateOfGeneration;
				}
				return Network.Time.KermitTime.TheEpoch;
			}
		}

		public DigitalSignageConfigVersionInfo Version
		{
			get
			{
				if (DigitalSignageConfigFileXMLProxy != null)
				{
					// The version fields come from the proxy header.
					// GenerateNewDigitalSignageSettings sets only the generation time and the GUI
					// version, so a freshly generated file leaves the other ConfigId parts at
					// their default values.
					return new DigitalSignageConfigVersionInfo(new
						ConfigId(DigitalSignageConfigFileXMLProxy.SourceMachine,
							DigitalSignageConfigFileXMLProxy.ProjectCreationTime,
							DigitalSignageConfigFileXMLProxy.ProjectCompilationTime,
							DigitalSignageConfigFileXMLProxy.WasCreatedInAReleaseVersion,
							DigitalSignageConfigFileXMLProxy.GUIVersionNumber),
						DigitalSignageConfigFileXMLProxy.DateOfGeneration);
				}
				return null;
			}
		}

		public byte[] DigitalSignageConfigFileXMLInBytes
		{
			get { return digitalSignageConfigFileInXML; }
			private set { digitalSignageConfigFileInXML = value; }
		}

		public DigitalSignageConfigXMLProxy DigitalSignageConfigFileXMLProxy
		{
			get
			{
				// Parses the stored bytes only while no proxy is held. Later reads reuse that
				// object, so changes made to the proxy are not written back into the bytes.
				if (digitalSignageConfigFileXMLProxy == null &&
					DigitalSignageConfigFileXMLInBytes != null)
				{
					digitalSignageConfigFileXMLProxy = GenericXmlStreamer.RunDeSerialization<DigitalSignageConfigXMLProxy>(new System.IO.MemoryStream(DigitalSignageConfigFileXMLInBytes));
				}

				return digitalSignageConfigFileXMLProxy;
			}
		}
		#endregion
		#region Create / Load / Save

		public DigitalSignageConfigFile()
		{
		}


		public byte[] GenerateNewDigitalSignageSettings(World world, uint guiBuildNumber, DateTime generationTime)
		{
			digitalSignageConfigFileXMLProxy = new DigitalSignageConfigXMLProxy();
			digitalSignageConfigFileXMLProxy.DateOfGeneration = generationTime;
			digitalSignageConfigFileXMLProxy.GUIVersionNumber = guiBuildNumber;

			// Each emergency message and each page code of the world is wrapped in its own proxy
			// and appended in the order the world enumerates them.
			foreach (EmergencyMessage message in world.EmergencyMessages)
			{
				DigitalSignageEmergencyMessageXMLProxy emergencyMessage = new DigitalSignageEmergencyMessageXMLProxy(message);
				digitalSignageConfigFileXMLProxy.EmergencyMessages.Add(emergencyMessage);
			}

			foreach (PageCode pageCode in world.PageCodes)
			{
				DigitalSignagePageCodeXMLProxy page = new DigitalSignagePageCodeXMLProxy(pageCode);
				digitalSignageConfigFileXMLProxy.PageCodes.Add(page);
			}

			// Serialization runs only after both lists are filled, so the returned bytes and the
			// cached proxy describe the same content.
			this.DigitalSignageConfigFileXMLInBytes = GenericXmlStreamer.RunSerializationToBytes(digitalSignageConfigFileXMLProxy);

			return this.DigitalSignageConfigFileXMLInBytes;
		}

		public void UpdateFromImport(EmailNotificationConfigXMLProxy emailSettingsXML)
		{

		}
		#endregion
	}
}
