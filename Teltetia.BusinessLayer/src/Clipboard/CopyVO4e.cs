/*
 * Copies a VO4e processor, adding its fault alarm and CobraNet flags and its control inputs and
 * outputs to the shared processor copy. For Paste Special it offers the control inputs and outputs
 * as two separate items, so they can be pasted apart from the device.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVO4e : CopyNetworkedAmplifierProcessor<VO4e>
    {
        private CopyDeviceControlInput copyDeviceControlInput;
        private CopyDeviceControlOutput copyDeviceControlOutput;

        public CopyVO4e(VO4e source)
            : base(source, Managers.Manager.VO4e)
        {
            copyDeviceControlInput = new CopyDeviceControlInput();
            copyDeviceControlOutput = new CopyDeviceControlOutput();
        }

        /// <summary>
        /// Always returns exactly two items: the control inputs first, then the control outputs.
        /// Both are fresh copies made without a hardware device, so they are not bound to any
        /// device.
        /// </summary>
        protected override List<PasteSpecialItem> GetPasteSpecialItems()
        {
            List<PasteSpecialItem> list = new List<PasteSpecialItem>();

            var controlInputs = copyDeviceControlInput.Copy(Source.ControlInputs);
            list.Add(new ControlInputPasteItem(controlInputs));


            var controlOutputs = copyDeviceControlOutput.Copy(Source.ControlOutputs);
            list.Add(new ControlOutputPasteItem(controlOutputs));

            return list;
        }

        protected override void CopyData(VO4e target)
        {
            // These flags are set before base.CopyData. The base writes none of them, so this
            // order does not change the result.
            target.PoE1FaultTriggersAlarm = Source.PoE1FaultTriggersAlarm;
            target.PoE2FaultTriggersAlarm = Source.PoE2FaultTriggersAlarm;
            target.Aux1FaultTriggersAlarm = Source.Aux1FaultTriggersAlarm;
            target.Aux2FaultTriggersAlarm = Source.Aux2FaultTriggersAlarm;
            target.CobraNetOutputEnabled = Source.CobraNetOutputEnabled;

            base.CopyData(target);

            // Copies into the target's existing collections, with the target as owning device.
            copyDeviceControlInput.Copy(Source.ControlInputs, target.ControlInputs, target);
            copyDeviceControlOutput.Copy(Source.ControlOutputs, target.ControlOutputs, target);
        }
    }
}
