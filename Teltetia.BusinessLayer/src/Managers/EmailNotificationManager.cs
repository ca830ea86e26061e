/*
 * Converts an MS1's email notification settings to and from an EmailNotificationConfigXMLProxy
 * held in ms1.Email.ConfigFile. The compile path starts a fresh proxy and copies into it the
 * version metadata from Project.Universe.LastConfig and the SMTP settings. It fills two text
 * templates from embedded resources with relay and SASL lines, wraps each EmailNotification in its
 * own proxy, and serializes the whole proxy into EmailNotificationSettingsXMLInBytes as its last
 * step. The import path adopts a proxy read from elsewhere, re-serializes it, and copies its
 * settings and notifications back onto ms1.Email, so in both paths the proxy and its byte form
 * agree.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    public static class EmailNotificationManager
    {
        /// <summary>
        /// Rebuilds the whole proxy on each call, so nothing from an earlier compile or import
        /// survives; generationTime becomes DateOfGeneration, while the other version fields come
        /// from Project.Universe.LastConfig, which must be set before this runs.
        /// </summary>
        public static void CompileEmailNotificationsXML(MS1 ms1, UInt32 guiBuildNumber, DateTime generationTime)
        {
            ms1.Email.ConfigFile.EmailNotificationSettingsXML = new EmailNotificationConfigXMLProxy();

            ms1.Email.ConfigFile.EmailNotificationSettingsXML.DateOfGeneration = generationTime;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;

            ms1.Email.ConfigFile.EmailNotificationSettingsXML.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;

            ms1.Email.ConfigFile.EmailNotificationSettingsXML.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.GUIVersionNumber = guiBuildNumber;

            ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailNotificationEnabled = ms1.Email.EmailNotificationEnabled;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailTransmissionMethod = ms1.Email.EmailTransmissionMethod;

            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPServer = ms1.Email.SMTPServer;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.UseSMTPAuthentication = ms1.Email.UseSMTPAuthentication;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPUsername = ms1.Email.SMTPUsername;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPPassword = ms1.Email.SMTPPassword;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPAuthenticationType = ms1.Email.SMTPAuthenticationType;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.UseNonStandardSMTPPort = ms1.Email.UseNonStandardSMTPPort;
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPPort = ms1.Email.SMTPPort;
 
            // The bracketed server string serves as both the relayhost value and the key in the
            // SASL password map, so both files name the server identically; in relay mode a
            // non-standard port is appended, e.g. server smtp1 with port 2525 gives [smtp1]:2525
            // in both places.
            String smtpServerString = "[" + ms1.Email.SMTPServer + "]";

            String MainCfFile =System.Text.Encoding.ASCII.GetString(Teltetia.BusinessLayer.Properties.Resources.postfix);
            
            
            // These lines default to empty so that for any method other than RelayViaSMTP every
            // placeholder is removed and no relay or SASL setting appears in the generated text.
            String RelayHost = String.Empty;
            String SaslAuthEnable = String.Empty;
            String SaslAuthPasswordMap = String.Empty;
            String SaslSecurityOptions = String.Empty;
            if (ms1.Email.EmailTransmissionMethod == EmailTransmissionMethods.RelayViaSMTP)
            {
                if (ms1.Email.UseNonStandardSMTPPort) smtpServerString += ":" + ms1.Email.SMTPPort;
                RelayHost = "relayhost = " + smtpServerString;
                // Only this line depends on UseSMTPAuthentication; the password-map and
                // security-option lines are written for every relay configuration.
                SaslAuthEnable = "smtp_sasl_auth_enable = "+(ms1.Email.UseSMTPAuthentication?"yes":"no");
                SaslAuthPasswordMap = "smtp_sasl_password_maps = hash:/etc/postfix/sasl_passwd";
                SaslSecurityOptions = "smtp_sasl_security_options = noanonymous";
            }
            MainCfFile = MainCfFile.Replace("<RelayHost>", RelayHost);
            MainCfFile = MainCfFile.Replace("<SASLAuthEnable>", SaslAuthEnable);
            MainCfFile = MainCfFile.Replace("<SASLAuthPasswordMap>", SaslAuthPasswordMap);
            MainCfFile = MainCfFile.Replace("<SASLSecurityOptions>", SaslSecurityOptions);
            // Encoding.ASCII turns any non-ASCII character, for instance in a server name, into
            // '?' in the stored bytes.
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.MaincfFile = System.Text.Encoding.ASCII.GetBytes(MainCfFile);

            String SASLPasswordMap = System.Text.Encoding.ASCII.GetString(Teltetia.BusinessLayer.Properties.Resources.sasl_passwd);
            // Outside relay mode the placeholders are blanked, so no server, username or password
            // from ms1.Email reaches the stored bytes.
            if (ms1.Email.EmailTransmissionMethod == EmailTransmissionMethods.RelayViaSMTP)
            {
                SASLPasswordMap = SASLPasswordMap.Replace("<SMTPServer>", smtpServerString);
                SASLPasswordMap = SASLPasswordMap.Replace("<SMTPUsername>", ms1.Email.SMTPUsername);
                SASLPasswordMap = SASLPasswordMap.Replace("<SMTPPassword>", ms1.Email.SMTPPassword);
            }
            else
            {
                SASLPasswordMap = SASLPasswordMap.Replace("<SMTPServer>", String.Empty);
                SASLPasswordMap = SASLPasswordMap.Replace("<SMTPUsername>", String.Empty);
                SASLPasswordMap = SASLPasswordMap.Replace("<SMTPPassword>", String.Empty);
            }
            ms1.Email.ConfigFile.EmailNotificationSettingsXML.SASLPasswordMap=System.Text.Encoding.ASCII.GetBytes(SASLPasswordMap);

            ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailNotifications = new List<EmailNotificationXMLProxy>();

            foreach (EmailNotification en in ms1.Email.EmailNotifications)
            {
                EmailNotificationXMLProxy enXp = new EmailNotificationXMLProxy(en);
                ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailNotifications.Add(enXp);
            }

            // Serialization comes last so the bytes include every field and notification set
            // above; changing the proxy after this line would leave the bytes stale.
            ms1.Email.ConfigFile.EmailNotificationSettingsXMLInBytes = Teltetia.Framework.Xml.GenericXmlStreamer.RunSerializationToBytes<EmailNotificationConfigXMLProxy>(ms1.Email.ConfigFile.EmailNotificationSettingsXML);
        }

        /// <summary>
        /// Adopts importedXML as the current proxy rather than copying it, re-serializes it, then
        /// pushes its enable and SMTP settings onto ms1.Email; the generated file contents and
        /// version fields stay only in the proxy.
        /// </summary>
        public static void UpdateWorldFromImportedXML(MS1 ms1, EmailNotificationConfigXMLProxy importedXML)
        {
            // Clearing first means that afterwards ms1.Email holds exactly the imported
            // notifications, or none when the imported list is null.
            ms1.Email.EmailNotifications.Clear();
            ms1.Email.ConfigFile.EmailNotificationSettingsXML = importedXML;
            ms1.Email.ConfigFile.EmailNotificationSettingsXMLInBytes = Teltetia.Framework.Xml.GenericXmlStreamer.RunSerializationToBytes<EmailNotificationConfigXMLProxy>(ms1.Email.ConfigFile.EmailNotificationSettingsXML);

            ms1.Email.EmailNotificationEnabled = ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailNotificationEnabled;
            ms1.Email.EmailTransmissionMethod = ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailTransmissionMethod;
            ms1.Email.SMTPServer = ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPServer;
            ms1.Email.UseSMTPAuthentication = ms1.Email.ConfigFile.EmailNotificationSettingsXML.UseSMTPAuthentication;
            ms1.Email.SMTPUsername = ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPUsername;
            ms1.Email.SMTPPassword = ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPPassword;
            ms1.Email.SMTPAuthenticationType = ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPAuthenticationType;
            ms1.Email.UseNonStandardSMTPPort = ms1.Email.ConfigFile.EmailNotificationSettingsXML.UseNonStandardSMTPPort;
            ms1.Email.SMTPPort = ms1.Email.ConfigFile.EmailNotificationSettingsXML.SMTPPort;

            if (ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailNotifications != null)
            {
                foreach (EmailNotificationXMLProxy enXp in ms1.Email.ConfigFile.EmailNotificationSettingsXML.EmailNotifications)
                {
                    // Each notification is rebuilt from its proxy's addresses, frequency, sources
                    // and attachment, in the order the proxy lists them.
                    EmailNotification en = new EmailNotification(enXp.SourceEmail, enXp.DestinationEmail, enXp.Frequency, enXp.Sources, enXp.Attachment);
                    ms1.Email.EmailNotifications.Add(en);
                }
            }
        }
    }
}
