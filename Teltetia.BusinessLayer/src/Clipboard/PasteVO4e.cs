/*
 * Copies VO4e settings from a source device onto a target VO4e, either as a full configuration
 * paste or as a paste special limited to control inputs or outputs. A full paste copies the alarm
 * and CobraNet flags, hands the rest to the network audio base class, then pastes inputs and then
 * outputs. Inputs and outputs are matched by list position, and each group is resolved against the
 * target only after all copying is done. The resolver and copier fields are created once in the
 * constructor and reused on every paste.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes VO4e alarm flags, network audio settings and control inputs and outputs.
    /// </summary>
    public class PasteVO4e : PasteNetworkAudioProcessor<VO4e>
    {
        private readonly CopyDeviceControlInput copyDeviceControlInput;
        private readonly CopyDeviceControlOutput copyDeviceControlOutput;
        private readonly ControlInputResolver controlInputResolver;
        private readonly ControlOutputResolver controlOutputResolver;

        /// <summary>
        /// The base class receives four paste-context flags, but PerformPasteSpecial below only
        /// acts on the control input and control output contexts.
        /// </summary>
        public PasteVO4e() : base(Managers.Manager.VO4e, PasteContexts.ConfigurationSettings | PasteContexts.AudioAndLiveControl | PasteContexts.ControlInputs | PasteContexts.ControlOutputs)
        {
            copyDeviceControlInput = new CopyDeviceControlInput();
            copyDeviceControlOutput = new CopyDeviceControlOutput();
            controlInputResolver = new ControlInputResolver();
            controlOutputResolver = new ControlOutputResolver();
        }

        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, VO4e target, PasteContexts pasteContext)
        {
            // The switch has no default, so any other context passed here changes nothing on the
            // target.
            switch (pasteContext)
            {
                case PasteContexts.ControlInputs:
                    ControlInputPasteItem copyControlInputsPasteItem = GetPasteItem<ControlInputPasteItem>(pasteSpecialItems);
                    // A generic control input item takes priority over a digital one.
                    if (copyControlInputsPasteItem != null)
                    {
                        PasteControlInputs(copyControlInputsPasteItem.ControlInputs, target);
                        break;
                    }
                    DigitalControlInputPasteItem digitalControlInputPasteItem = GetPasteItem<DigitalControlInputPasteItem>(pasteSpecialItems);
                    if (digitalControlInputPasteItem != null)
                    {
                        PasteControlInputs(digitalControlInputPasteItem.Inputs, target);
                        break;
                    }

                    // With neither item on the clipboard, the target's inputs are left as they are
                    // and no resolve runs.
                    break;

                case PasteContexts.ControlOutputs:
                    ControlOutputPasteItem controlOutputPasteItem = GetPasteItem<ControlOutputPasteItem>(pasteSpecialItems);
                    // Without an output item the target's outputs are left untouched.
                    if (controlOutputPasteItem != null)
                    {
                        PasteControlOutputs(controlOutputPasteItem.ControlOutputs, target);
                    }

                    break;
            }
        }

        protected override VO4e CopySource(VO4e sourceItem)
        {
            // The source is copied with CopyVO4e rather than the base copy.
            CopyVO4e copy = new CopyVO4e(sourceItem);
            // Copy's result is cast to VO4e, so a copy of any other runtime type would throw
            // InvalidCastException.
            return (VO4e)copy.Copy();
        }

        protected override void PasteConfigurationSettings(VO4e source, VO4e target, bool isPasteSpecial)
        {
            // These flags are copied as plain values and are not changed by the base paste that
            // follows.
            target.PoE1FaultTriggersAlarm = source.PoE1FaultTriggersAlarm;
            target.PoE2FaultTriggersAlarm = source.PoE2FaultTriggersAlarm;
            target.Aux1FaultTriggersAlarm = source.Aux1FaultTriggersAlarm;
            target.Aux2FaultTriggersAlarm = source.Aux2FaultTriggersAlarm;
            target.CobraNetOutputEnabled = source.CobraNetOutputEnabled;

            // The base settings are pasted before the control inputs and outputs.
            base.PasteConfigurationSettings(source, target, isPasteSpecial);
            // Inputs come before outputs; each method resolves its own list once copying is
            // complete.
            PasteControlInputs(source.ControlInputs, target);
            PasteControlOutputs(source.ControlOutputs, target);
        }

        private void PasteControlInputs(BaseList<DigitalControlInput> digitalControlInputs, VO4e target)
        {
            // Surplus source inputs are skipped when the target has fewer.
            for (int i = 0; i < digitalControlInputs.Count; i++)
            {
                // Example: 8 source inputs and 4 target inputs copy indices 0 to 3, and the loop
                // stops at i = 4.
                if (i >= target.ControlInputs.Count) break;

                // These control input types are not copied.
                switch (digitalControlInputs[i].LogicEventType)
                {
                    // Inputs of these types are skipped, so the target input at that index keeps
                    // its current setting.
                    case Devices.LogicInputEventType.EmergencyZoneAlarm:
                    case Devices.LogicInputEventType.SystemMute:
                    case Devices.LogicInputEventType.EmergencyZoneReset:
                        continue;
                }

                // Each entry is copied in place at the same index, so the target list keeps its
                // length.
                CopyDeviceControlInput.Copy(digitalControlInputs[i], target.ControlInputs[i]);
            }

            // Resolution runs once over the whole target list, including entries that were skipped
            // above.
            controlInputResolver.Resolve(target.ControlInputs, target);
        }

        private void PasteControlInputs(List<DeviceControlInput> sourceControlInputs, VO4e target)
        {
            // A null is passed as the third argument, unlike the GPIO1 copies, which pass the
            // target.
            copyDeviceControlInput.Copy(sourceControlInputs, target.ControlInputs, null);
            controlInputResolver.Resolve(target.ControlInputs, target);
        }

        private void PasteControlOutputs(List<DeviceControlOutput> sourceControlOutputs, VO4e target)
        {
            for (int i = 0; i < sourceControlOutputs.Count; i++)
            {
                // Example: 6 source outputs and 4 target outputs copy indices 0 to 3; surplus
                // source outputs are dropped.
                if (i >= target.ControlOutputs.Count) break;

                copyDeviceControlOutput.Copy(sourceControlOutputs[i], target.ControlOutputs[i], target);
            }

            // Custom output actions are changed to Reset.
            foreach (DeviceControlOutput cco in target.ControlOutputs)
            {
                // This loop covers every target output, including any beyond the source count, so
                // after a paste no output keeps PulseHigh; each becomes StaticHigh.
                if (cco.OutputActionType == Devices.ControlOutputActionType.PulseHigh)
                {
                    cco.OutputActionType = Devices.ControlOutputActionType.StaticHigh;
                }
            }

            // Resolving comes after the action change, so the resolver sees the final action
            // types.
            controlOutputResolver.Resolve(target.ControlOutputs, target);
        }
    }
}
