/*
 * Pairs an output action type with its display text: ItemType returns the stored value, and
 * ToString asks ControlIoWrapper for the matching string.
 */
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class ControlOutputTypeItem
    {
        /// <summary>
        /// Set only in the constructor; nothing in this class changes it afterward.
        /// </summary>
        private ControlOutputActionType _type;

        public ControlOutputTypeItem(ControlOutputActionType type)
        {
            _type = type;
        }

        public ControlOutputActionType ItemType
        {
            get { return _type; }
        }

        public override string ToString()
        {
            return ControlIoWrapper.GetCtrlOutputActionString (_type);
        }
    }
}
