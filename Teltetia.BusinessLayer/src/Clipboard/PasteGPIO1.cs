/*
 * Copies GPIO1 settings from one device to another during a clipboard paste. It copies five fault
 * alarm flags, the control outputs, and the inputs of an IM16G option module. A full configuration
 * paste copies all of these in turn, while paste special goes through PerformPasteSpecial, which
 * takes the matching clipboard item for the chosen context. Inputs and outputs are copied position
 * by position with the copier fields. The resolver fields then run over the whole target list so
 * references are rebound in the target's World.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteGPIO1 : PasteHardwareDevice<GPIO1>
    {
        /// <summary>
        /// Created once in the constructor and reused by every paste through this instance, like
        /// the three fields below.
        /// </summary>
        private readonly CopyDeviceControlOutput copyDeviceControlOutput;
        private readonly CopyDigitalControlInput copyDigitalControlInput;
        private readonly ControlInputResolver controlInputResolver;
        private readonly ControlOutputResolver controlOutputResolver;

        /// <summary>
        /// The flag union lets this paster serve three contexts: configuration settings, control
        /// inputs and control outputs.
        /// </summary>
        public PasteGPIO1() : base(Managers.Manager.GPIO1, PasteContexts.ConfigurationSettings | PasteContexts.ControlInputs | PasteContexts.ControlOutputs)
        {
            copyDeviceControlOutput = new CopyDeviceControlOutput();
            controlInputResolver = new ControlInputResolver();
            controlOutputResolver = new ControlOutputResolver();
            copyDigitalControlInput = new CopyDigitalControlInput();
        }

        /// <summary>
        /// Only one context is handled per call, and any context other than inputs or outputs falls
        /// through and changes nothing.
        /// </summary>
        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, GPIO1 target, PasteContexts pasteContext)
        {
            switch (pasteContext)
            {
                case PasteContexts.ControlInputs:
                    DigitalControlInputPasteItem digitalControlInputPasteItem = GetPasteItem<DigitalControlInputPasteItem>(pasteSpecialItems);
                    // A digital input item takes priority: once found, the break skips the generic
                    // ControlInputPasteItem even when the target has no IM16G module. So if both
                    // items are on the clipboard, only the digital one is pasted.
                    if (digitalControlInputPasteItem != null)
                    {
                        // Inputs live on the option module, so a target without an IM16G silently
                        // receives nothing.
                        IM16G i = target.OptionModule as IM16G;
                        if (i != null)
                        {
                            PasteControlInputs(digitalControlInputPasteItem.Inputs, i.Inputs, target.World, target);
                        }

                        break;
                    }
                    ControlInputPasteItem controlInputPasteItem = GetPasteItem<ControlInputPasteItem>(pasteSpecialItems);
                    if (controlInputPasteItem != null)
                    {
                        IM16G i = target.OptionModule as IM16G;
                        if (i != null)
                        {
                            PasteControlInputs(controlInputPasteItem.ControlInputs, i.Inputs, target.World, target);
                        }
                    }

                    break;

                case PasteContexts.ControlOutputs:
                    ControlOutputPasteItem copyControlOutputsPasteItem = GetPasteItem<ControlOutputPasteItem>(pasteSpecialItems);
                    if (copyControlOutputsPasteItem != null)
                    {
                        PasteControlOutputs(copyControlOutputsPasteItem.ControlOutputs, target);
                    }

                    break;
            }
        }

        /// <summary>
        /// The five alarm flags are copied first, then outputs, then inputs; inputs are pasted only
        /// when the source carries an IM16G module.
        /// </summary>
        protected override void PasteConfigurationSettings(GPIO1 source, GPIO1 target, bool isPasteSpecial)
        {
            target.SecondaryNetworkFaultTriggersAlarm = source.SecondaryNetworkFaultTriggersAlarm;
            target.Poe1PowerSupplyFaultTriggersAlarm = source.Poe1PowerSupplyFaultTriggersAlarm;
            target.Poe2PowerSupplyFaultTriggersAlarm = source.Poe2PowerSupplyFaultTriggersAlarm;
            target.Aux1PowerSupplyFaultTriggersAlarm = source.Aux1PowerSupplyFaultTriggersAlarm;
            target.Aux2PowerSupplyFaultTriggersAlarm = source.Aux2PowerSupplyFaultTriggersAlarm;

            PasteControlOutputs(source.ControlOutputs, target);
            PasteControlInputs(source, target);
        }

        /// <summary>
        /// GPIO1 has no audio or live control settings, so this override deliberately does nothing.
        /// </summary>
        protected override void PasteAudioAndLiveControlSettings(GPIO1 source, GPIO1 target)
        {
        }

        // Convert the source option module's inputs into digital inputs, then paste them into a new option module on the target.
        private void PasteControlInputs(GPIO1 source, GPIO1 target)
        {
            IM16G sourceOptionModuleIm16G = source.OptionModule as IM16G;
            if (sourceOptionModuleIm16G != null)
            {
                // The target gets a brand new IM16G module, replacing whatever module it had. If
                // the source has no IM16G, the target's module is left unchanged.
                IM16G targetOptionModuleIM16G = new IM16G();
                target.OptionModule = targetOptionModuleIM16G;
                BaseList<DigitalControlInput> byteControlInputs = new BaseList<DigitalControlInput>();
                foreach (DigitalControlInput input in sourceOptionModuleIm16G.Inputs)
                {
                    byteControlInputs.Add(input);
                }
                PasteControlInputs(byteControlInputs, targetOptionModuleIM16G.Inputs, target.World, target);
            }
        }

        /// <summary>
        /// Copies pairs up to the shorter of the two lists. For example, 20 source inputs and 16
        /// target inputs copy indexes 0 to 15 and ignore the rest.
        /// </summary>
        private void PasteControlInputs(BaseList<DigitalControlInput> sourceInputs, BaseList<IM16GInput> targetInputs, World targetWorld, GPIO1 target)
        {
            for (int i = 0; i < sourceInputs.Count; i++)
            {
                if (i >= targetInputs.Count) break;
                copyDigitalControlInput.Copy(sourceInputs[i], targetInputs[i], target);
            }

            // Resolve after everything is pasted.
            foreach (IM16GInput input in targetInputs)
            {
                // Resolution covers every target input, including ones beyond the source count
                // that were not overwritten.
                controlInputResolver.Resolve(input, targetWorld, target);
            }
        }

        /// <summary>
        /// Same index-paired copy as the overload above, but each entry goes through the static
        /// CopyIM16GInput.Copy for generic device control inputs.
        /// </summary>
        private void PasteControlInputs(List<DeviceControlInput> sourceInputs, BaseList<IM16GInput> targetInputs, World targetWorld, GPIO1 target)
        {
            for (int i = 0; i < sourceInputs.Count; i++)
            {
                if (i >= targetInputs.Count) break;
                CopyIM16GInput.Copy(sourceInputs[i], targetInputs[i]);
            }

            // Resolve after everything is pasted.
            foreach (IM16GInput input in targetInputs)
            {
                controlInputResolver.Resolve(input, targetWorld, target);
            }
        }

        /// <summary>
        /// Outputs are matched by index. A source output whose event type is SystemInAlarm is
        /// skipped, which leaves the target output at that index as it was without shifting later
        /// ones.
        /// </summary>
        private void PasteControlOutputs(List<DeviceControlOutput> sourceControlOutputs, GPIO1 target)
        {
            for (int i = 0; i < sourceControlOutputs.Count; i++)
            {
                if (sourceControlOutputs[i].LogicEventType == Devices.LogicOutputEventType.SystemInAlarm)
                    continue;

                copyDeviceControlOutput.Copy(sourceControlOutputs[i], target.ControlOutputs[i], target);
            }

            // Resolution runs once over the complete target list after all copies are done.
            controlOutputResolver.Resolve(target.ControlOutputs, target);
        }
    }
}
