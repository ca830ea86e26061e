/*
 * Pastes VI8 data into an existing VI8 for the configuration, audio and live control, control
 * input and control output contexts. A full configuration paste copies the device flags and the
 * input channel configuration, then the control inputs and outputs, and each copy is followed by a
 * resolver pass against the target. Paste special picks typed items out of the clipboard list. For
 * inputs and outputs, the VI8PasteItem entry is appended to the matching list only while that
 * paste runs and is removed afterwards.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Handle pasting of VI8 data.
    /// </summary>
    public class PasteVI8 : PasteHardwareDevice<VI8>
    {
        #region Private members

        /// <summary>
        /// Copy helpers and resolvers are created once and reused by every paste through this
        /// instance.
        /// </summary>
        private readonly CopyDeviceControlOutput copyDeviceControlOutput;
        private readonly CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        private readonly InputChannelResolver inputChannelResolver;
        private readonly ControlInputResolver controlInputResolver;
        private readonly ControlOutputResolver controlOutputResolver;
        private readonly CopyDigitalControlInput copyDigitalControlInput;

        #endregion

        /// <summary>
        /// Registers four paste contexts with the base class, although PerformPasteSpecial below
        /// acts only on ControlInputs and ControlOutputs.
        /// </summary>
        public PasteVI8() : base(Manager.VI8, PasteContexts.ConfigurationSettings | PasteContexts.AudioAndLiveControl | PasteContexts.ControlInputs | PasteContexts.ControlOutputs)
        {
            copyDeviceControlOutput = new CopyDeviceControlOutput();
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            inputChannelResolver = new InputChannelResolver();
            controlInputResolver = new ControlInputResolver();
            controlOutputResolver = new ControlOutputResolver();
            copyDigitalControlInput = new CopyDigitalControlInput();
        }

        #region Overridden methods
       
        /// <summary>
        /// Perform the paste special.
        /// </summary>
        /// <param name="pasteSpecialItems"></param>
        /// <param name="target"></param>
        /// <param name="pasteContext"></param>
        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, VI8 target, PasteContexts pasteContext)
        {
            // Any context other than the two cases below does nothing here.
            switch (pasteContext)
            {
                case PasteContexts.ControlInputs:
                    DigitalControlInputPasteItem digitalInputsPasteItem = GetPasteItem<DigitalControlInputPasteItem>(pasteSpecialItems);
                    // The VI8-specific digital input list is preferred; if it is absent, the else
                    // branch falls back to a generic ControlInputPasteItem.
                    if (digitalInputsPasteItem != null)
                    {
                        VI8PasteItem vi8PasteItem = GetPasteItem<VI8PasteItem>(pasteSpecialItems);
                        if (vi8PasteItem != null)
                        {
                            // Appends the last input that was kept apart, so the paste covers
                            // every input in order; for example, entries 0 to 7 from the list plus
                            // the separate input at position 8.
                            digitalInputsPasteItem.Inputs.Add(vi8PasteItem.ControlInputSI);
                        }

                        PasteControlInputs(digitalInputsPasteItem.Inputs, target);

                        if (vi8PasteItem != null)
                        {
                            // Removing the entry afterwards restores the paste item's list;
                            // without this, each repeated paste from the same item would add
                            // another copy of the input.
                            digitalInputsPasteItem.Inputs.Remove(vi8PasteItem.ControlInputSI);
                        }
                    }
                    else
                    {
                        ControlInputPasteItem vi8PasteItem = GetPasteItem<ControlInputPasteItem>(pasteSpecialItems);                        
                        if (vi8PasteItem != null)
                        {
                            // This path uses the overload that receives the target list and world
                            // explicitly.
                            PasteControlInputs(vi8PasteItem.ControlInputs, target.ControlInputs, target.World, target);                        
                        }                        
                    }
                    break;
                case PasteContexts.ControlOutputs:
                    ControlOutputPasteItem controlOuputsPasteItem = GetPasteItem<ControlOutputPasteItem>(pasteSpecialItems);
                    if (controlOuputsPasteItem != null)
                    {
                        VI8PasteItem vi8PasteItem = GetPasteItem<VI8PasteItem>(pasteSpecialItems);
                        if (vi8PasteItem != null)
                        {
                            // Same append-then-remove pattern as for the inputs, applied to the
                            // last output.
                            controlOuputsPasteItem.ControlOutputs.Add(vi8PasteItem.ControlOutputSO);
                        }

                        PasteControlOutputs(controlOuputsPasteItem.ControlOutputs, target);

                        if (vi8PasteItem != null)
                        {
                            controlOuputsPasteItem.ControlOutputs.Remove(vi8PasteItem.ControlOutputSO);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Paste the passed in source into the target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="isPasteSpecial">TRUE if part of a paste special operation.</param>
        protected override void PasteConfigurationSettings(VI8 source, VI8 target, bool isPasteSpecial)
        {
            target.SecondaryNetworkFaultTriggersAlarm = source.SecondaryNetworkFaultTriggersAlarm;
            target.SecondaryPSUFaultTriggersAlarm = source.SecondaryPSUFaultTriggersAlarm;
            target.StatusMonitoringEnabled = source.StatusMonitoringEnabled;
            target.SIDaisyChainingConfiguration = source.SIDaisyChainingConfiguration;
            target.SODaisyChainingConfiguration = source.SODaisyChainingConfiguration;
            target.Bundle = source.Bundle;

            // The bundle fields below depend on the clipboard's original object; if it is not a
            // HardwareDevice, sourceWorld stays null and no bundle index or channel is copied.
            HardwareDevice originalDevice = ClipboardManager.Original as HardwareDevice;
            World sourceWorld = originalDevice != null ? originalDevice.World : null;

            // Target channels are indexed by source position, so the target needs at least as many
            // input channels as the source.
            for (int i = 0; i < source.InputChannels.Count; i++)
            {
                copyDeviceAudioInputChannel.CopyConfig(source.InputChannels[i], target.InputChannels[i]);
                inputChannelResolver.Resolve(target.InputChannels[i], target);
                // Bundle index and channel are copied only when source and target share a world;
                // pasting into a device in another world leaves the target's bundle fields as set
                // by the configuration copy and resolve.
                if (sourceWorld != null && sourceWorld == target.World)
                {
                    target.InputChannels[i].BundleIndex = source.InputChannels[i].BundleIndex;
                    target.InputChannels[i].BundleChannel = source.InputChannels[i].BundleChannel;
                }
            }

            // Inputs and outputs are pasted after the channels, each through a method that ends
            // with its own resolver pass.
            PasteControlInputs(source.ControlInputs, target);
            PasteControlOutputs(source.ControlOutputs, target);
        }

        /// <summary>
        /// Paste the passed in source into the target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        protected override void PasteAudioAndLiveControlSettings(VI8 source, VI8 target)
        {
            // Only audio values are copied here; channel configuration and bundle fields are
            // handled by the configuration paste.
            for (int i = 0; i < source.InputChannels.Count; i++)
            {
                copyDeviceAudioInputChannel.CopyAudio(source.InputChannels[i], target.InputChannels[i]);
            }
        } 

        #endregion

        #region Private methods

        /// <summary>
        /// Pastes the passed in source inputs and targetInputs.
        /// </summary>
        /// <param name="sourceInputs"></param>
        /// <param name="targetInputs"></param>
        /// <param name="targetWorld"></param>
        /// <param name="target"></param>
        private void PasteControlInputs(List<DeviceControlInput> sourceInputs, BaseList<DigitalControlInput> targetInputs, World targetWorld, VI8 target)
        {
            for (int i = 0; i < sourceInputs.Count; i++)
            {
                // Copying stops at the shorter list; for example, 9 source inputs pasted into 8
                // target inputs copies 8 and ignores the last.
                if (i >= targetInputs.Count)
                {
                    break;
                }
                CopyDigitalControlInput.Copy(sourceInputs[i], targetInputs[i]);
            }

            // Resolution runs over every target input, including any that were not overwritten,
            // and only after all copies are done.
            foreach (DigitalControlInput input in targetInputs)
            {
                controlInputResolver.Resolve(input, targetWorld, target);
            }
        }

        /// <summary>
        /// Pastes the sourceControlInputs to the target.
        /// </summary>
        /// <param name="sourceControlInputs"></param>
        /// <param name="target"></param>
        private void PasteControlInputs(BaseList<DigitalControlInput> sourceControlInputs, VI8 target)
        {
            for (int i = 0; i < sourceControlInputs.Count; i++)
            {
                // Same bound as the other overload: extra source inputs beyond the target's count
                // are ignored.
                if (i >= target.ControlInputs.Count)
                {
                    break;
                }
                copyDigitalControlInput.Copy(sourceControlInputs[i], target.ControlInputs[i], target);
            }

            // Each input is resolved against the target's own world after the copy loop finishes.
            foreach (DigitalControlInput input in target.ControlInputs)
            {
                controlInputResolver.Resolve(input, target.World, target);                
            }
        }

        /// <summary>
        /// Pastes the sourceControlOutputs to the target.
        /// </summary>
        /// <param name="sourceControlOutputs"></param>
        /// <param name="target"></param>
        private void PasteControlOutputs(List<DeviceControlOutput> sourceControlOutputs, VI8 target)
        {
            // control outputs are fixed - so we just paste values if they're not of type 'ConnectedLogic', which only appears as the last output of VI8. 
            // we don't want to paste this value because it's the last input that's configured.
            for (int i = 0; i < sourceControlOutputs.Count; i++)
            {
                // Extra source outputs beyond the target's count are ignored.
                if (i >= target.ControlOutputs.Count)
                {
                    break;
                }
                // Outputs whose event type is ChannelActive are skipped, so the matching target
                // output keeps its own settings.
                if (sourceControlOutputs[i].LogicEventType != LogicOutputEventType.ChannelActive)
                {
                    copyDeviceControlOutput.Copy(sourceControlOutputs[i], target.ControlOutputs[i], target);
                }
            }

            // The whole output list is resolved once, after every copy has been made.
            controlOutputResolver.Resolve(target.ControlOutputs, target);
        }

        #endregion
    }
}
