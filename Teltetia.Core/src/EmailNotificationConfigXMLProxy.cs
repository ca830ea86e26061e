/*
 * XML-serializable holder for the email notification configuration. It has the same project and
 * GUI header fields as the signage proxy, plus the generation date, SMTP connection settings, the
 * list of notification rules and two byte arrays holding file contents. Every stored value has a
 * plain read-write property. ConfigId is derived from five header fields and kept out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
	[Serializable]
	public class EmailNotificationConfigXMLProxy
	{
		uint configVersionNumber;
		DateTime projectCreationTime;
		DateTime projectCompilationTime;
		uint sourceMachine;
		bool wasCreatedInAReleaseVersion;
		uint guiVersionNumber;
		DateTime dateOfGeneration;
		bool emailNotificationEnabled;
		EmailTransmissionMethods emailTransmissionMethod;
		string smtpServer;
		bool useSMTPAuthentication;
		string smtpUsername;
		string smtpPassword;
		bool useNonStandardSMTPPort;
		int smtpPort;
		SMTPAuthenticationTypes smtpAuthenticationType;
		byte[] maincfFile;
		byte[] saslPasswordMapFile;

		List<EmailNotificationXMLProxy> emailNotifications;

		#region Constructors

		public EmailNotificationConfigXMLProxy()
		{
		}
		#endregion
		#region Accessors

		/// <summary>
		/// Built on each read from the source machine, both project times, the release flag and the
		/// GUI version. ConfigVersionNumber and DateOfGeneration are not part of it.
		/// </summary>
		[XmlIgnore]
		public ConfigId ConfigId
		{
			get
			{
				return new ConfigId(this.SourceMachine, this.ProjectCreationTime,
                    this.ProjectCompilationTime, this.WasCreatedInAReleaseVersion, this.GUIVersionNumber);
			}
		}
        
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

        public bool EmailNotificationEnabled
        {
            get { return emailNotificationEnabled; }
            set { emailNotificationEnabled = value; }
        }

        public EmailTransmissionMethods EmailTransmissionMethod
        {
            get { return emailTransmissionMethod; }
            set { emailTransmissionMethod = value; }
        }

        public string SMTPServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }

		public bool UseSMTPAuthentication
		{
			get { return useSMTPAuthentication; }
			set { useSMTPAuthentication = value;}
		}

        public string SMTPUsername
        {
            get { return smtpUsername; }
            set { smtpUsername = value; }
        }

        public string SMTPPassword
        {
            get { return smtpPassword; }
            set { smtpPassword = value; }
        }

		public SMTPAuthenticationTypes SMTPAuthenticationType
		{
			get { return smtpAuthenticationType; }
			set { smtpAuthenticationType = value;}
		}

        /// <summary>
        /// Stored separately from SMTPPort, and nothing in this class ties the two together. The
        /// port value is kept even while this flag is false.
        /// </summary>
        public bool UseNonStandardSMTPPort
        {
            get { return useNonStandardSMTPPort; }
            set { useNonStandardSMTPPort = value; }
        }

		public int SMTPPort
		{
			get { return smtpPort; }
			set { smtpPort = value;}
		}

        /// <summary>
        /// Unlike the lists in the signage proxy, this list is not created on demand and is null on
        /// a new instance. Callers must assign a list before adding to it.
        /// </summary>
        public List<EmailNotificationXMLProxy> EmailNotifications 
		{
			get{ return emailNotifications;}
			set{ emailNotifications = value;}
		}

		/// <summary>
		/// The getter returns the same array reference the setter received, so changing that array
		/// afterwards changes the content held here.
		/// </summary>
		public byte[] MaincfFile
		{
			get { return maincfFile; }
			set { maincfFile = value; }
		}

		public byte[] SASLPasswordMap
		{
			get { return saslPasswordMapFile; }
			set { saslPasswordMapFile = value; }
		}

		#endregion
	}
}
