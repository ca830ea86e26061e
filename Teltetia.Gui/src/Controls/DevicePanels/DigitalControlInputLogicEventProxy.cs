/*
 * Edits a DigitalControlInput through a proxy, mapping the device's active logic state onto the
 * shared input action type and back. The constructor copies the device fields into the proxy.
 * Rebuild writes the action type back, translated by GetActiveLogicStateFromControlInputType,
 * together with the logic level. Execute then sends the device through UpdateCoreCommand. The two
 * private mapping methods are inverses for four pairs: Low–Inactive, High–ToggleActiveHigh,
 * ToggleLow–ToggleActiveLow and ToggleHigh–Inhibit.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using System;

    using Teltetia.BusinessLayer.Commands;
    using Teltetia.Core;
    using Teltetia.Devices;

    [Serializable]
    public class DigitalControlInputLogicEventProxy : BaseDeviceInputLogicEventProxy
    {
        private DigitalControlInput controlInput;

        private DigitalControlInputLogicLevelTypeItem logicLevel;

        private DigitalControlInputActiveLogicStates activeState;

        public DigitalControlInputLogicEventProxy(DigitalControlInput controlInput)
            : base(controlInput)
        {
            if (controlInput == null)
            {
                throw new ArgumentNullException("controlInput");
            }

            this.controlInput = controlInput;

            // This call runs after controlInput is assigned, because PrepareForEditing reads it.
            this.PrepareForEditing();
        }

        public DigitalControlInputLogicLevelTypeItem LogicLevel
        {
            get
            {
                return this.logicLevel;
            }

            set
            {
                this.logicLevel = value;
            }
        }

        public DigitalControlInputActiveLogicStates ActiveState
        {
            get
            {
                return this.activeState;
            }

            set
            {
                this.activeState = value;
            }
        }

        protected override void PrepareForEditing()
        {
            this.ChannelNumber = this.controlInput.ChannelNumber;
            this.Name = this.controlInput.Name;
            this.Description = this.controlInput.Description;
            // The device's active state is shown through the same ControlInputTypeItem type the
            // other input proxies use, so it is converted here rather than copied.
            this.InputActionType = DigitalControlInputLogicEventProxy.GetControlInputTypeFromActiveLogicState(this.controlInput.ActiveState);
            this.LogicLevel = new DigitalControlInputLogicLevelTypeItem(this.controlInput.LogicLevel);
            this.InputEventType = this.controlInput.LogicEventType;
            this.InputEventValue = this.controlInput.LogicEvent;
        }

        /// <summary>
        /// Translates a chosen action type into a device state. Any mode other than the three
        /// listed cases, including Inactive, falls to Low, and Low reads back as Inactive. A null
        /// argument throws NullReferenceException, because ItemType is read directly.
        /// </summary>
        private static DigitalControlInputActiveLogicStates GetActiveLogicStateFromControlInputType(ControlInputTypeItem controlInputType)
        {
            switch (controlInputType.ItemType)
            {
                case ControlInputModes.ToggleActiveHigh:
                    return DigitalControlInputActiveLogicStates.High;

                case ControlInputModes.Inhibit:
                    return DigitalControlInputActiveLogicStates.ToggleHigh;

                case ControlInputModes.ToggleActiveLow:
                    return DigitalControlInputActiveLogicStates.ToggleLow;

                default:
                    return DigitalControlInputActiveLogicStates.Low;
            }
        }

        /// <summary>
        /// Each call returns a new ControlInputTypeItem. A state outside the four cases also yields
        /// Inactive.
        /// </summary>
        private static ControlInputTypeItem GetControlInputTypeFromActiveLogicState(DigitalControlInputActiveLogicStates activeState)
        {
            switch (activeState)
            {
                case DigitalControlInputActiveLogicStates.Low:
                    return new ControlInputTypeItem(ControlInputModes.Inactive);
                case DigitalControlInputActiveLogicStates.High:
                    return new ControlInputTypeItem(ControlInputModes.ToggleActiveHigh);
                case DigitalControlInputActiveLogicStates.ToggleLow:
                    return new ControlInputTypeItem(ControlInputModes.ToggleActiveLow);
                case DigitalControlInputActiveLogicStates.ToggleHigh:
                    return new ControlInputTypeItem(ControlInputModes.Inhibit);
            }

            return new ControlInputTypeItem(ControlInputModes.Inactive);
        }

        /// <summary>
        /// base.Rebuild runs first, and then the two digital-specific fields are written.
        /// LogicLevel must be non-null here, because its ItemType is read.
        /// </summary>
        protected override void Rebuild()
        {
            base.Rebuild();
            this.controlInput.ActiveState = DigitalControlInputLogicEventProxy.GetActiveLogicStateFromControlInputType(this.InputActionType);
            this.controlInput.LogicLevel = this.LogicLevel.ItemType;
        }

        public override void Execute()
        {
            base.Execute();
            UpdateCoreCommand.Execute(this.controlInput, true);
        }
    }
}
