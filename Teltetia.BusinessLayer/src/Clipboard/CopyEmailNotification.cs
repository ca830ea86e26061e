/*
 * Copies an email notification's fields onto another instance. Every value, including Sources and
 * Attachment, is assigned directly rather than through a nested copier, so no related object is
 * duplicated here.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEmailNotification : CopyBaseEntity<EmailNotification>
    {
        public CopyEmailNotification()
            : base()
        { }

        public override void Copy(EmailNotification source, EmailNotification target)
        {
            target.Name = source.Name;
            target.SourceEmail = source.SourceEmail;
            target.DestinationEmail = source.DestinationEmail;
            target.Frequency = source.Frequency;
            target.Attachment = source.Attachment;
            target.Sources = source.Sources;
        }
    }
}
