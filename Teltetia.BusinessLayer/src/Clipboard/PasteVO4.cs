/*
 * Copies settings from one VO4 device onto another for clipboard paste, either for the whole
 * device through PasteConfigurationSettings and PasteAudioAndLiveControlSettings, or for one
 * context at a time through PerformPasteSpecial, which pulls the matching item out of the
 * paste-special list. Every control-list or channel paste follows the same order: copy onto the
 * target, then run the matching resolver against the target device. The copier and resolver
 * instances are created once in the constructor and reused by every paste this object performs.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Handles VO4 devices; unlike VI6, it has no preamble support.
    /// </summary>
    public class PasteVO4 : PasteHardwareDevice<VO4>
    {
        /// <summary>
        /// One copier per kind of data; there is no preamble copier because this device takes no
        /// preamble context.
        /// </summary>
        private readonly CopyDeviceAudioOutputChannel copyDeviceAudioOutputChannel;
        private readonly CopyDeviceControlInput copyDeviceControlInput;
        private readonly CopyDeviceControlOutput copyDeviceControlOutput;

        private readonly OutputChannelResolver outputChannelResolver;
        private readonly ControlInputResolver controlInputResolver;
        private readonly ControlOutputResolver controlOutputResolver;

        /// <summary>
        /// The four context flags handed to the base are the only ones this class declares;
        /// Preambles is left out.
        /// </summary>
        public PasteVO4()
            : base(Manager.VO4, 
            PasteContexts.ConfigurationSettings
            | PasteContexts.AudioAndLiveControl
            | PasteContexts.ControlInputs
            | PasteContexts.ControlOutputs
            )
        {
            this.copyDeviceAudioOutputChannel = new CopyDeviceAudioOutputChannel();
            this.copyDeviceControlInput = new CopyDeviceControlInput();
            this.copyDeviceControlOutput = new CopyDeviceControlOutput();

            this.outputChannelResolver = new OutputChannelResolver();
            this.controlInputResolver = new ControlInputResolver();
            this.controlOutputResolver = new ControlOutputResolver();
        }

        protected override void PerformPasteSpecial(System.Collections.Generic.List<PasteSpecialItem> pasteSpecialItems, VO4 target,
                                                    PasteContexts pasteContext)
        {
            // ConfigurationSettings, AudioAndLiveControl and any other context have no case here,
            // so paste special does nothing for them in this switch.
            switch (pasteContext)
            {
                case PasteContexts.ControlInputs:
                    ControlInputPasteItem controlInputPasteItem = this.GetPasteItem<ControlInputPasteItem>(pasteSpecialItems);
                    // A ControlInputPasteItem takes priority over a DigitalControlInputPasteItem
                    // when the list holds both.
                    if (controlInputPasteItem != null)
                    {
                        this.PasteControlInputs(controlInputPasteItem.ControlInputs, target);
                    }
                    else
                    {
                        // Looked up only when no ControlInputPasteItem was found; if neither item
                        // exists, nothing is copied and the input resolver is not run.
                        DigitalControlInputPasteItem digitalInputsPasteItem = this.GetPasteItem<DigitalControlInputPasteItem>(pasteSpecialItems);
                        if (digitalInputsPasteItem != null)
                        {
                            this.PasteControlInputs(digitalInputsPasteItem.Inputs, target);
                        }
                    }
                    break;
                case PasteContexts.ControlOutputs:
                    ControlOutputPasteItem controlOutputPasteItem = this.GetPasteItem<ControlOutputPasteItem>(pasteSpecialItems);
                    // With no ControlOutputPasteItem the target outputs are left untouched and not
                    // resolved.
                    if (controlOutputPasteItem != null)
                    {
                        this.PasteControlOutputs(controlOutputPasteItem.ControlOutputs, target);
                    }
                    break;
            }
        }

        /// <summary>
        /// isPasteSpecial is not used here, so whole-device paste and paste special copy the same
        /// configuration.
        /// </summary>
        protected override void PasteConfigurationSettings(VO4 source, VO4 target, bool isPasteSpecial)
        {
            target.CobraNetOutputEnabled = source.CobraNetOutputEnabled;
            #region Channels
            // Indexes the target by the source count, so a target with fewer output channels
            // throws ArgumentOutOfRangeException.
            for (int index = 0; index < source.OutputChannels.Count; index++)
            {
                this.copyDeviceAudioOutputChannel.CopyConfig(source.OutputChannels[index], target.OutputChannels[index]);
                // Each channel is resolved right after its own copy, before the control inputs and
                // outputs are pasted, so the resolver still sees the target's old control lists.
                this.outputChannelResolver.Resolve(target.OutputChannels[index], target);
            }
            #endregion
            #region Controls
            // The overload called is picked at compile time from the declared type of
            // VO4.ControlInputs.
            PasteControlInputs(source.ControlInputs, target);
            PasteControlOutputs(source.ControlOutputs, target);
            #endregion
        }

        protected override void PasteAudioAndLiveControlSettings(VO4 source, VO4 target)
        {
            // Only channel audio is copied here; control inputs and outputs are not touched, and a
            // target with fewer output channels than the source throws just as in the
            // configuration paste.
            for (int index = 0; index < source.OutputChannels.Count; index++)
            {
                // VO4 passes true as an extra argument to CopyAudio, which the VI6 input-channel
                // copy has no counterpart for.
                this.copyDeviceAudioOutputChannel.CopyAudio(source.OutputChannels[index], target.OutputChannels[index],
                                                            true);
            }
        }

        /// <summary>
        /// Copies by position up to the shorter list; PadThreshold, Priority and SPL inputs are
        /// skipped and leave the target input unchanged.
        /// </summary>
        private void PasteControlInputs(BaseList<DigitalControlInput> digitalControlInputs, VO4 target)
        {
            // Example: 8 source inputs and 6 target inputs copy indexes 0 to 5, then the loop
            // breaks at index 6.
            for (int controlInputIndex = 0; controlInputIndex < digitalControlInputs.Count; controlInputIndex++)
            {
                if (controlInputIndex >= target.ControlInputs.Count)
                {
                    break;
                }
                // Source inputs of type SignalPresent, CancelRepeatingPage or SystemMute are not
                // copied; the target input at that index keeps its values.
                switch (digitalControlInputs[controlInputIndex].LogicEventType)
                {
                    case LogicInputEventType.SignalPresent:
                    case LogicInputEventType.CancelRepeatingPage:
                    case LogicInputEventType.SystemMute:
                        break;
                    default:
                        // Called as a static method on the class, not through the
                        // copyDeviceControlInput field.
                        CopyDeviceControlInput.Copy(digitalControlInputs[controlInputIndex], target.ControlInputs[controlInputIndex]);
                        break;
                }
            }
            // Runs even when the source list is empty and nothing was copied.
            this.controlInputResolver.Resolve(target.ControlInputs, target);
        }

        private void PasteControlInputs(System.Collections.Generic.List<DeviceControlInput> sourceControlInputs, VO4 target)
        {
            // How unequal list lengths are handled is left to the copier; this overload does no
            // per-type skipping.
            this.copyDeviceControlInput.Copy(sourceControlInputs, target.ControlInputs);
            this.controlInputResolver.Resolve(target.ControlInputs, target);
        }

        private void PasteControlOutputs(System.Collections.Generic.List<DeviceControlOutput> sourceControlOutputs, VO4 target)
        {
            for (int controlOutputIndex = 0; controlOutputIndex < sourceControlOutputs.Count; controlOutputIndex++)
            {
                if (controlOutputIndex >= target.ControlOutputs.Count)
                {
                    break;
                }
                // Silent source outputs are skipped, so the matching target output keeps its
                // current settings.
                if (sourceControlOutputs[controlOutputIndex].LogicEventType != LogicOutputEventType.ChannelActive)
                {
                    // The target device is passed along so the copier can work with it while
                    // copying one output.
                    this.copyDeviceControlOutput.Copy(sourceControlOutputs[controlOutputIndex],
                        target.ControlOutputs[controlOutputIndex], target);
                }
            }
            // Applies to every target output, including ones not copied in this paste, so no
            // output keeps the Queue action.
            foreach (DeviceControlOutput controlOutput in target.ControlOutputs)
            {
                // Runs before the resolver, so the resolver never receives an output set to
                // MonitoredStaticHigh, including outputs skipped above or beyond the source count.
                if (controlOutput.OutputActionType == ControlOutputActionType.MonitoredStaticHigh)
                {
                    controlOutput.OutputActionType = ControlOutputActionType.StaticHigh;
                }
            }
            // Resolves the whole target list last, after both the copy and the action-type change.
            this.controlOutputResolver.Resolve(target.ControlOutputs, target);
        }
    }
}
