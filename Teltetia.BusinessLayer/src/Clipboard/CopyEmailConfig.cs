/*
 * Copies an EmailConfig's SMTP connection and authentication settings onto a target. It then
 * passes the notification list to a CopyEmailNotification copier, which is created once per
 * instance and reused on every call.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEmailConfig : CopyBaseEntity<EmailConfig>
    {
        private CopyEmailNotification copyEmailNotification;

        public CopyEmailConfig() : base()
        {
            copyEmailNotification = new CopyEmailNotification();
        }

        public override void Copy(EmailConfig source, EmailConfig target)
        {
            target.Name = source.Name;
            target.EmailNotificationEnabled = source.EmailNotificationEnabled;
            target.EmailTransmissionMethod = source.EmailTransmissionMethod;
            target.SMTPServer = source.SMTPServer;
            target.UseSMTPAuthentication = source.UseSMTPAuthentication;
            target.SMTPUsername = source.SMTPUsername;
            target.SMTPPassword = source.SMTPPassword;
            target.UseNonStandardSMTPPort = source.UseNonStandardSMTPPort;
            target.SMTPAuthenticationType = source.SMTPAuthenticationType;
            target.SMTPPort = source.SMTPPort;
            // No property is reassigned by this call, so target.EmailNotifications stays the same
            // collection object; any change to it comes from the notification copier.
            copyEmailNotification.Copy(source.EmailNotifications, target.EmailNotifications);
        }
    }
}
