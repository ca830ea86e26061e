/*
 * Copies VI6 settings for whole-device paste and paste special, supporting configuration, audio
 * and live control, preambles, control inputs and control outputs. Each copy is done by a copy
 * helper and followed by the matching resolver, which is run over the whole target list after the
 * copy. Control inputs and outputs are copied by index only up to the shorter list, and some logic
 * event types are left as the target has them. Paste special pulls the first matching paste item
 * from the list for the chosen context.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteVI6 : PasteHardwareDevice<VI6>
    {
        /// <summary>
        /// Instance helper used for whole-list control input copies; index-by-index copies of
        /// digital inputs use the static CopyDeviceControlInput.Copy instead.
        /// </summary>
        private readonly CopyDeviceControlInput copyDeviceControlInput;
        private readonly CopyDeviceControlOutput copyDeviceControlOutput;
        private readonly CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private readonly CopyPreamble copyPreamble;

        private readonly PreambleResolver preambleResolver;
        private readonly InputChannelResolver inputChannelResolver;
        private readonly ControlInputResolver controlInputResolver;
        private readonly ControlOutputResolver controlOutputResolver;

        public PasteVI6()
            : base(Manager.VI6, PasteContexts.ConfigurationSettings | PasteContexts.AudioAndLiveControl |
                                PasteContexts.Preambles | PasteContexts.ControlInputs | PasteContexts.ControlOutputs)
        {
            this.copyDeviceControlInput = new CopyDeviceControlInput();
            this.copyDeviceControlOutput = new CopyDeviceControlOutput();
            this.copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            this.copyPreamble = new CopyPreamble();

            this.preambleResolver = new PreambleResolver();
            this.inputChannelResolver = new InputChannelResolver();
            this.controlInputResolver = new ControlInputResolver();
            this.controlOutputResolver = new ControlOutputResolver();
        }

        protected override void PerformPasteSpecial(System.Collections.Generic.List<PasteSpecialItem> pasteSpecialItems,
                                                    VI6 target, PasteContexts pasteContext)
        {
            switch (pasteContext)
            {
                case PasteContexts.ControlInputs:
                    // A ControlInputPasteItem takes precedence; the digital control input item is
                    // used only when none is present, and each goes to the PasteControlInputs
                    // overload matching its list type.
                    ControlInputPasteItem controlInputPasteItem = this.GetPasteItem<ControlInputPasteItem>(pasteSpecialItems);
                    if (controlInputPasteItem != null)
                    {
                        this.PasteControlInputs(controlInputPasteItem.ControlInputs, target);
                    }
                    else
                    {
                        DigitalControlInputPasteItem digitalInputsPasteItem = this.GetPasteItem<DigitalControlInputPasteItem>(pasteSpecialItems);
                        if (digitalInputsPasteItem != null)
                        {
                            this.PasteControlInputs(digitalInputsPasteItem.Inputs, target);
                        }
                    }
                    break;
                case PasteContexts.ControlOutputs:
                    ControlOutputPasteItem controlOutputPasteItem = this.GetPasteItem<ControlOutputPasteItem>(pasteSpecialItems);
                    if (controlOutputPasteItem != null)
                    {
                        this.PasteControlOutputs(controlOutputPasteItem.ControlOutputs, target);
                    }
                    break;
                case PasteContexts.Preambles:
                    // Preambles are copied and resolved first, then the preamble mode is set from
                    // the paste item.
                    PreamblePasteItem preambleItem = this.GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
                    if (preambleItem != null)
                    {
                        this.PastePreambles(preambleItem.Preambles, target);
                        target.PreambleMode = preambleItem.PreambleMode;
                    }
                    break;
            }
        }

        protected override void PasteConfigurationSettings(VI6 source, VI6 target, bool isPasteSpecial)
        {
            // Preamble mode is set before the preambles are copied, the reverse of the preamble
            // paste special order.
            target.CH1RMPMode = source.CH1RMPMode;
            target.CH2RMPMode = source.CH2RMPMode;
            target.CH3RMPMode = source.CH3RMPMode;
            target.CH4RMPMode = source.CH4RMPMode;
            #region Preambles
            target.PreambleMode = source.PreambleMode;
            #endregion
            #region Channels
            // Indexes the target with the source index, so the target needs at least as many input
            // channels as the source; each channel is resolved against the target right after its
            // copy.
            for (int index = 0; index < source.InputChannels.Count; index++)
            {
                this.copyDeviceAudioInputChannel.CopyConfig(source.InputChannels[index], target.InputChannels[index]);
                inputChannelResolver.Resolve(target.InputChannels[index], target);
            }
            #endregion
            #region Controls

            PasteControlInputs(source.ControlInputs, target);
            PasteControlOutputs(source.ControlOutputs, target);
            #endregion
            #region Preambles
            this.PastePreambles(source.Preambles, target);
            #endregion
        }

        protected override void PasteAudioAndLiveControlSettings(VI6 source, VI6 target)
        {
            // Copies only the audio part of each input channel, with no resolver run afterwards,
            // and needs the same channel count as above.
            for (int index = 0; index < source.InputChannels.Count; index++)
            {
                this.copyDeviceAudioInputChannel.CopyAudio(source.InputChannels[index], target.InputChannels[index]);
            }
        }

        private void PasteControlInputs(BaseList<DigitalControlInput> controlInputs, VI6 target)
        {
            for (int controlInputIndex = 0; controlInputIndex < controlInputs.Count; controlInputIndex++)
            {
                // Extra source inputs are ignored: with 8 source inputs and 6 on the target, only
                // indexes 0 to 5 are copied.
                if (controlInputIndex >= target.ControlInputs.Count)
                {
                    break;
                }
                switch (controlInputs[controlInputIndex].LogicEventType)
                {
                    // Inputs with these event types are not copied, so the target input at that
                    // index keeps its own settings.
                    case LogicInputEventType.SignalPresent:
                    case LogicInputEventType.CancelRepeatingPage:
                    case LogicInputEventType.SystemMute:
                        break;
                    default:
                        CopyDeviceControlInput.Copy(controlInputs[controlInputIndex], target.ControlInputs[controlInputIndex]);
                        break;
                }
            }
            // Resolution covers every target input, including ones not copied.
            this.controlInputResolver.Resolve(target.ControlInputs, target);
        }

        private void PasteControlInputs(System.Collections.Generic.List<DeviceControlInput> sourceControlInputs, VI6 target)
        {
            this.copyDeviceControlInput.Copy(sourceControlInputs, target.ControlInputs);
            this.controlInputResolver.Resolve(target.ControlInputs, target);
        }

        private void PasteControlOutputs(System.Collections.Generic.List<DeviceControlOutput> sourceControlOutputs, VI6 target)
        {
            for (int controlOutputIndex = 0; controlOutputIndex < sourceControlOutputs.Count; controlOutputIndex++)
            {
                if (controlOutputIndex >= target.ControlOutputs.Count)
                {
                    break;
                }
                // ChannelActive outputs are not copied, so the target output at that index keeps
                // its own setting.
                if (sourceControlOutputs[controlOutputIndex].LogicEventType != LogicOutputEventType.ChannelActive)
                {
                    this.copyDeviceControlOutput.Copy(sourceControlOutputs[controlOutputIndex],
                        target.ControlOutputs[controlOutputIndex], target);
                }
            }
            // Every target output, copied or not, with MonitoredStaticHigh is changed to
            // StaticHigh before resolution.
            foreach (DeviceControlOutput controlOutput in target.ControlOutputs)
            {
                if (controlOutput.OutputActionType == ControlOutputActionType.MonitoredStaticHigh)
                {
                    controlOutput.OutputActionType = ControlOutputActionType.StaticHigh;
                }
            }
            this.controlOutputResolver.Resolve(target.ControlOutputs, target);
        }

        private void PastePreambles(SortedPreambleList sourcePreambles, VI6 target)
        {
            copyPreamble.Copy(sourcePreambles, target.Preambles);
            // Resolves the copied preambles on the target list, passing true.
            preambleResolver.Resolve(target.Preambles, true);
        }
    }
}
