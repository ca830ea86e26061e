/*
 * Holds the e-mail notification settings: an on/off switch, the transmission method, the SMTP
 * server, optional authentication with its username, password and type, a port override, and the
 * list of notifications. The constructor creates the notification list and a config file object,
 * so both are non-null on a new instance. The list has no setter and is changed only through its
 * own members.
 */
using System;

using Teltetia.Devices;

namespace Teltetia.Core
{
    [Serializable]
    public class EmailConfig : BaseEntity
    {
        private EmailNotificationConfigFile configFile;
        private bool emailNotificationEnabled;
        private EmailTransmissionMethods emailTransmissionMethod;
        private string smtpServer;
        /// <summary>
        /// The username, password and authentication type are stored independently of this flag,
        /// and turning the flag off does not clear them.
        /// </summary>
        private bool useSMTPAuthentication;
        private string smtpUsername;
        private string smtpPassword;
        private SMTPAuthenticationTypes smtpAuthenticationType;

        private BaseList<EmailNotification> emailNotifications;
        private Boolean useNonStandardSMTPPort;
        /// <summary>
        /// Starts at the standard SMTP port 25. Changing UseNonStandardSMTPPort does not reset this
        /// value, and setting this value does not change the flag.
        /// </summary>
        private int smtpPort = 25;

        #region Public Interface

        public EmailNotificationConfigFile ConfigFile
        {
            get { return configFile; }
            set { configFile = value; }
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
            set { useSMTPAuthentication = value; }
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
            set { smtpAuthenticationType = value; }
        }

        public Boolean UseNonStandardSMTPPort
        {
            get { return useNonStandardSMTPPort; }
            set { useNonStandardSMTPPort = value; }
        }

        public Int32 SMTPPort
        {
            get { return smtpPort; }
            set { smtpPort = value; }
        }

        public BaseList<EmailNotification> EmailNotifications
        {
            get { return emailNotifications; }
        }

        #endregion

        public EmailConfig()
        {
            emailNotifications = new BaseList<EmailNotification>();
            configFile = new EmailNotificationConfigFile();
        }
    }
}
