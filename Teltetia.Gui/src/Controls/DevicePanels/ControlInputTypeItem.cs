/*
 * Wraps a ControlInputModes value in a mutable holder whose ToString returns
 * ControlIoWrapper.GetCtrlInputActionString's text, so a list or combo box shows readable action
 * names.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using Teltetia.Devices;

    public class ControlInputTypeItem
    {
        private ControlInputModes type;

        public ControlInputTypeItem(ControlInputModes type)
        {
            this.type = type;
        }

        public ControlInputModes ItemType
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
            return ControlIoWrapper.GetCtrlInputActionString(this.type);
        }
    }
}
