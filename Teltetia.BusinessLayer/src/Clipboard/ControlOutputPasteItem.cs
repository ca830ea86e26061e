/*
 * Holds a list of device control outputs as a paste-special item. The list is kept by reference,
 * so the getter returns that same list to callers.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ControlOutputPasteItem : PasteSpecialItem
    {
        List<DeviceControlOutput> controlOutputs;

        public ControlOutputPasteItem(List<DeviceControlOutput> controlOutputs)
        {
            this.controlOutputs = controlOutputs; 
        } 

        public List<DeviceControlOutput> ControlOutputs { get { return controlOutputs; } }
    }
}
