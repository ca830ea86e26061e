/*
 * Holds a list of digital control inputs for a paste-special operation, and exposes the same list
 * object it was given through Inputs.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class DigitalControlInputPasteItem : PasteSpecialItem
    {
        private BaseList<DigitalControlInput> inputs;

        public DigitalControlInputPasteItem(BaseList<DigitalControlInput> inputs)
        {
            this.inputs = inputs;
        }

        public BaseList<DigitalControlInput> Inputs
        {
            get { return inputs; }
        }
    }
}
