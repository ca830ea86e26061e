/*
 * Holds an email configuration as a paste-special item. The reference is readonly, so the item
 * always returns the configuration it was created with.
 */
namespace Teltetia.BusinessLayer.Clipboard
{
    public class EmailConfigPasteItem : PasteSpecialItem
    {
        readonly Core.EmailConfig emailConfig;

        public EmailConfigPasteItem(Core.EmailConfig emailConfig)
        {
            this.emailConfig = emailConfig;
        }

        public Core.EmailConfig EmailConfig
        {
            get
            {
                return emailConfig;
            }
        }
    }
}
