/*
 * Holds a list of device control inputs as a paste-special item. The list is kept by reference, so
 * the getter returns that same list to callers.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ControlInputPasteItem : PasteSpecialItem
    {
        List<DeviceControlInput> controlInputs;

        public ControlInputPasteItem(List<DeviceControlInput> controlInputs)
        {
            this.controlInputs = controlInputs; 
        } 

        public List<DeviceControlInput> ControlInputs { get { return controlInputs; } }
    }
}
