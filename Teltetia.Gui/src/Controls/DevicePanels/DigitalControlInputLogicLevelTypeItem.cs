/*
 * Wraps a DigitalControlInputThresholdLevels value for display, taking its text from the Resources
 * table.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using Teltetia.Devices;
    using Teltetia.Resource;

    public class DigitalControlInputLogicLevelTypeItem
    {
        private DigitalControlInputThresholdLevels type;

        public DigitalControlInputLogicLevelTypeItem(DigitalControlInputThresholdLevels type)
        {
            this.type = type;
        }

        public DigitalControlInputThresholdLevels ItemType
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        public override string ToString()
        {
            // The lookup key is "Id" plus the enum member name, so a member named Foo looks up
            // "IdFoo" under Resources.Culture. GetString returns null if that key is absent.
            return Resources.ResourceManager.GetString("Id" + this.type.ToString(), Resources.Culture);
        }
    }
}
