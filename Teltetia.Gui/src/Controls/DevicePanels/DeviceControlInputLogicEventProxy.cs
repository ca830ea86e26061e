/*
 * Edits a DeviceControlInput through a proxy. The constructor copies the device's fields into the
 * editable proxy properties, Rebuild writes the edited values back, and Execute sends the updated
 * device input through UpdateCoreCommand. The device holds thresholds as bytes from 0 to 255, but
 * the proxy shows them as percentages from 0 to 100.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using System;

    using Teltetia.BusinessLayer.Commands;
    using Teltetia.Core;

    [Serializable]
    public class DeviceControlInputLogicEventProxy : BaseDeviceInputLogicEventProxy
    {
        private readonly DeviceControlInput deviceControlInput;

        public DeviceControlInputLogicEventProxy(DeviceControlInput deviceControlInput)
            : base(deviceControlInput)
        {
            if (deviceControlInput == null)
            {
                throw new ArgumentNullException("deviceControlInput");
            }

            this.deviceControlInput = deviceControlInput;

            // This call has to come after the field is set, because PrepareForEditing reads
            // this.deviceControlInput.
            this.PrepareForEditing();
        }

        protected override void PrepareForEditing()
        {
            this.ChannelNumber = this.deviceControlInput.ChannelNumber;
            this.Name = this.deviceControlInput.Name;
            this.Description = this.deviceControlInput.Description;
            this.InputActionType = new ControlInputTypeItem(this.deviceControlInput.InputActionType);
            this.InputEventType = this.deviceControlInput.LogicEventType;
            // Scales 0–255 to 0–100. A stored 128 gives 100/255*128 ≈ 50.2, which is shown as 50.
            // The result never exceeds 100, so it fits in a byte.
            this.ThresholdLow = System.Convert.ToByte(Math.Round((100.0 / byte.MaxValue) * this.deviceControlInput.ThresholdLow));
            this.ThresholdHigh = System.Convert.ToByte(Math.Round((100.0 / byte.MaxValue) * this.deviceControlInput.ThresholdHigh));
            this.InputEventValue = this.deviceControlInput.LogicEvent;
        }

        protected override void Rebuild()
        {
            base.Rebuild();
            this.deviceControlInput.InputActionType = this.InputActionType.ItemType;
            // Reverses the scaling. A shown 50 gives 127.5, which Math.Round's default
            // round-to-even turns into 128, so the example above survives the round trip.
            this.deviceControlInput.ThresholdLow = (byte)Math.Round((this.ThresholdLow / 100.0) * byte.MaxValue);
            this.deviceControlInput.ThresholdHigh = (byte)Math.Round((this.ThresholdHigh / 100.0) * byte.MaxValue);
        }

        public override void Execute()
        {
            base.Execute();
            UpdateCoreCommand.Execute(this.deviceControlInput, true);
        }
    }
}
