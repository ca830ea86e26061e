/*
 * Holds one digital control input and one device control output together as a single paste-special
 * item, exposed read-only through its two properties.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    internal class VI8PasteItem : PasteSpecialItem
    {
        private DigitalControlInput controlInputSI;
        private DeviceControlOutput controlOutputSO;

        public VI8PasteItem(DigitalControlInput si, DeviceControlOutput so)
        {
            controlInputSI = si;
            controlOutputSO = so;
        }

        public DigitalControlInput ControlInputSI
        {
            get { return controlInputSI; }
        }

        public DeviceControlOutput ControlOutputSO
        {
            get { return controlOutputSO; }
        }
    }
}
