/*
 * Duplicates a GPIO1 unit's settings for the clipboard. CopyData writes the fault-alarm flags,
 * control outputs and any IM16G option module onto a target unit. GetPasteSpecialItems builds
 * separate paste items from copies of the control outputs and, when an IM16G is fitted, its
 * inputs. Both paths share the two helper copiers made in the constructor.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyGPIO1 : CopyHardwareDevice<GPIO1>
    {
        private CopyDeviceControlOutput copyDeviceControlOutput;
        private CopyIM16GInput copyIM16GInput;

        public CopyGPIO1(GPIO1 source)
            : base(source, Managers.Manager.GPIO1)
        {
            copyDeviceControlOutput = new CopyDeviceControlOutput();
            copyIM16GInput = new CopyIM16GInput();
        }

        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> pasteSpecialItems = new List<PasteSpecialItem>();


            // Digital control inputs are offered only when an IM16G module is fitted; control
            // outputs are always offered.
            if (Source.OptionModule is IM16G)
            {
                // The one-argument Copy returns a new collection of copied inputs, which is
                // gathered into a BaseList for the paste item.
                var digitalControlInputs = new BaseList<DigitalControlInput>();
                digitalControlInputs.AddRange(copyIM16GInput.Copy(((IM16G)Source.OptionModule).Inputs));
                pasteSpecialItems.Add(new DigitalControlInputPasteItem(digitalControlInputs));
            }

            var controlOutputs = copyDeviceControlOutput.Copy(Source.ControlOutputs);
            pasteSpecialItems.Add(new ControlOutputPasteItem(controlOutputs));

            return pasteSpecialItems;
        }

        protected override void CopyData(GPIO1 target)
        {
            target.SecondaryNetworkFaultTriggersAlarm = Source.SecondaryNetworkFaultTriggersAlarm;
            target.Poe1PowerSupplyFaultTriggersAlarm = Source.Poe1PowerSupplyFaultTriggersAlarm;
            target.Poe2PowerSupplyFaultTriggersAlarm = Source.Poe2PowerSupplyFaultTriggersAlarm;
            target.Aux1PowerSupplyFaultTriggersAlarm = Source.Aux1PowerSupplyFaultTriggersAlarm;
            target.Aux2PowerSupplyFaultTriggersAlarm = Source.Aux2PowerSupplyFaultTriggersAlarm;


            // The two-argument Copy fills the target's existing ControlOutputs list; no owning
            // device is passed here.
            copyDeviceControlOutput.Copy(Source.ControlOutputs, target.ControlOutputs);

            // Only an IM16G option module is duplicated; any other module leaves the target's
            // option module unchanged.
            var im16g = Source.OptionModule as IM16G;

            if (im16g != null)
            {
                // A new IM16G replaces the target's module, so the target never holds the source's
                // module object.
                IM16G copyOfIm16g = new IM16G();
                copyIM16GInput.Copy(im16g.Inputs, copyOfIm16g.Inputs);

                target.OptionModule = copyOfIm16g;
            }
        }
    }
}
