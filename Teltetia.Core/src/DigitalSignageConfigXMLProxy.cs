/*
 * XML-serializable holder for a digital signage configuration. It carries header fields that
 * identify the source project and GUI build, a generation date, and lists of page code and
 * emergency message entries. Every field has a plain read-write property. ConfigId combines five
 * header fields into one identifier and is not written to the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
	[Serializable]
	public class DigitalSignageConfigXMLProxy
	{
		uint configVersionNumber;
		DateTime projectCreationTime;
		DateTime projectCompilationTime;
		uint sourceMachine;
		bool wasCreatedInAReleaseVersion;
		uint guiVersionNumber;
		DateTime dateOfGeneration;

		List<DigitalSignagePageCodeXMLProxy> pageCodes;
		List<DigitalSignageEmergencyMessageXMLProxy> emergencyMessages;

		public DigitalSignageConfigXMLProxy()
		{

		}

		#region Accessors

		/// <summary>
		/// Built anew on each read from SourceMachine, ProjectCreationTime, ProjectCompilationTime,
		/// WasCreatedInAReleaseVersion and GUIVersionNumber. XmlIgnore keeps it out of the output
		/// because it holds no data of its own.
		/// </summary>
		[XmlIgnore]
		public ConfigId ConfigId
		{
			get
			{
				return new ConfigId(this.SourceMachine, this.ProjectCreationTime, this.ProjectCompilationTime, this.WasCreatedInAReleaseVersion, this.GUIVersionNumber);
			}
		}
        
		/// <summary>
		/// Serialized with the header but not included in ConfigId.
		/// </summary>
		public uint ConfigVersionNumber
		{
			get { return configVersionNumber; }
			set { configVersionNumber = value; }
		}

		public uint SourceMachine
		{
			get { return sourceMachine; }
			set { sourceMachine = value; }
		}

		public DateTime ProjectCompilationTime
		{
			get { return projectCompilationTime; }
			set { projectCompilationTime = value; }
		}

		public DateTime ProjectCreationTime
		{
			get { return projectCreationTime; }
			set { projectCreationTime = value; }
		}

		public uint GUIVersionNumber
		{
			get { return guiVersionNumber; }
			set { guiVersionNumber = value; }
		}

		public bool WasCreatedInAReleaseVersion
		{
			get { return wasCreatedInAReleaseVersion; }
			set { wasCreatedInAReleaseVersion = value; }
		}

		public DateTime DateOfGeneration
		{
			get { return dateOfGeneration; }
			set { dateOfGeneration = value; }
		}

		public List<DigitalSignagePageCodeXMLProxy> PageCodes
		{
			// Created on first read so callers can Add without a null check. If null is assigned
			// through the setter, the next read returns a new empty list.
			get
			{
				if (pageCodes == null)
				{
					pageCodes = new List<DigitalSignagePageCodeXMLProxy>();
				}

				return pageCodes;
			}
			set { pageCodes = value; }
		}

		public List<DigitalSignageEmergencyMessageXMLProxy> EmergencyMessages
		{
			// Created on demand in the same way as PageCodes.
			get
			{
				if (emergencyMessages == null)
				{
					emergencyMessages = new List<DigitalSignageEmergencyMessageXMLProxy>();
				}

				return emergencyMessages;
			}
			set { emergencyMessages = value; }
		}

		#endregion
	}
}
