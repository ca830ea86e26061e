using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Base class for pasting telco device entities.
    /// </summary>
    public class PasteTelcoDevice<T> : PasteHardwareDevice<T> where T : TelcoDevice
    {
        #region Private members

        private readonly CopyDeviceControlInput copyDeviceControlInput;
        private readonly ControlInputResolver controlInputResolver;
        private readonly PreambleResolver preambleResolver;
        private readonly CopyVoicePrompt copyVoicePrompts;
        private readonly AudioFileResolver audioFileResolver;
        private readonly CopyPinGroup copyPinGroup;
        private readonly PinGroupResolver pinGroupResolver;
        private readonly CopyCallAction copyCallAction;

        #endregion

        /// <summary>
        /// Lists the contexts a telco paste can handle; control inputs and outputs have no context
        /// of their own here and travel with configuration or call actions.
        /// </summary>
        protected PasteTelcoDevice(IDeviceManager<T> deviceManager) : 
            base(deviceManager, PasteContexts.ConfigurationSettings | PasteContexts.AudioAndLiveControl | PasteContexts.Preambles | PasteContexts.SecurityPins | PasteContexts.VoicePrompts | PasteContexts.VirtualControlInputsAndCallActions)
        {
            copyDeviceControlInput = new CopyDeviceControlInput();
            controlInputResolver = new ControlInputResolver();
            preambleResolver = new PreambleResolver();
            copyVoicePrompts = new CopyVoicePrompt();
            audioFileResolver = new AudioFileResolver();
            copyPinGroup = new CopyPinGroup();
            pinGroupResolver = new PinGroupResolver();
            copyCallAction = new CopyCallAction();
        }

        #region Overridden methods

        /// <summary>
        /// Paste the passed in source into the target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="isPasteSpecial">TRUE if part of a paste special operation.</param>
        protected override void PasteConfigurationSettings(T source, T target, bool isPasteSpecial)
        {
            target.Country = source.Country;
            target.CardQty = source.CardQty;
            target.SecondaryNetworkPortEnabled = source.SecondaryNetworkPortEnabled;
            target.PowerSupply1FaultTriggersAlarms = source.PowerSupply1FaultTriggersAlarms;
            target.PowerSupply2FaultTriggersAlarms = source.PowerSupply2FaultTriggersAlarms;

            // Inputs are copied and resolved before any line is touched, because the line call
            // actions resolved below point at these target inputs.
            copyDeviceControlInput.Copy(source.ControlInputs, target.ControlInputs, target);
            controlInputResolver.Resolve(target.ControlInputs, target);

            // Update the line level configuration settings
            int lineIndex = 0;
            for (int i = 0; i < 2; i++)
            {
                // Each card is copied before its two lines, so a line can be linked to a card that
                // already holds the pasted settings.
                CopyCardConfig(source, target, i);

                for (int k = 0; k < 2; k++)
                {                    
                    CopyLineConfig(source, target, lineIndex);
                    // Resolving right after each copy fixes that line's references to point into
                    // the target before the next line is handled.
                    ResolveLineLevelConfigurationSettings(target.Lines[lineIndex]);
                    lineIndex++;
                }
            }
        }

        /// <summary>
        /// Paste the passed in source into the target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        protected override void PasteAudioAndLiveControlSettings(T source, T target)
        {
            // Update the line level live control settings
            int lineIndex = 0;
            for (int i = 0; i < 2; i++)
            {
                for (int k = 0; k < 2; k++)
                {
                    CopyLineLiveControl(source, target, lineIndex);                    
                    lineIndex++;
                }
            }
        }

        /// <summary>
        /// Perform the paste special.
        /// </summary>
        /// <param name="pasteSpecialItems"></param>
        /// <param name="target"></param>
        /// <param name="pasteContext"></param>
        protected override void PerformPasteSpecial(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext)
        {
            ControlInputPasteItem inputPasteItem = GetPasteItem<ControlInputPasteItem>(pasteSpecialItems);
            TelcoLinePasteItem telcoLinePasteItem = GetPasteItem<TelcoLinePasteItem>(pasteSpecialItems);
            PreamblePasteItem preamblePasteItem = GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
            // A context with no case here is ignored. A missing paste item is null, and each
            // helper checks for it.
            switch (pasteContext)
            {
                case PasteContexts.SecurityPins:
                    PastePinGroups(telcoLinePasteItem, target);
                    break;
                case PasteContexts.VoicePrompts:
                    PasteVoicePrompts(telcoLinePasteItem, target);
                    break;
                case PasteContexts.Preambles:
                    // Whole telco lines take priority over a standalone preamble item when both
                    // are on the clipboard.
                    if (telcoLinePasteItem != null)
                    {
                        PastePreambles(telcoLinePasteItem, target);
                    }
                    else
                    {
                        PastePreambles(preamblePasteItem, target);
                    }
                    break;
                case PasteContexts.VirtualControlInputsAndCallActions:
                    PasteControlInputsAndCallActions(inputPasteItem, telcoLinePasteItem, target);
                    break;
            }
        }

        /// <summary>
        /// Perform the paste special into the passed in line number.
        /// </summary>
        /// <param name="pasteSpecialItems"></param>
        /// <param name="target"></param>
        /// <param name="pasteContext"></param>
        /// <param name="lineNumber"></param>
        protected override void PerformPasteSpecialIntoLine(List<PasteSpecialItem> pasteSpecialItems, T target, PasteContexts pasteContext, int lineNumber)
        {
            PreamblePasteItem preamblePasteItem = GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
            if (pasteContext == PasteContexts.Preambles)
            {
                PastePreamblesIntoLine(preamblePasteItem, target, lineNumber);
            }
        } 
        #endregion

        #region Virtual methods

        /// <summary>
        /// Copy the card configuration settings for the passed in source and target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="cardIndex"></param>
        protected virtual void CopyCardConfig(T source, T target, int cardIndex)
        {            
        }

        /// <summary>
        /// Copy the configuration settings for the passed in source and target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="lineIndex"></param>
        protected virtual void CopyLineConfig(T source, T target, int lineIndex)
        {            
        }

        /// <summary>
        /// Copy the live control settings for the passed in source and target.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="lineIndex"></param>
        protected virtual void CopyLineLiveControl(T source, T target, int lineIndex)
        {
        }
        #endregion

        /// <summary>
        /// Perform the paste special line into operation.
        /// </summary>
        /// <param name="pasteItems"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="pasteContext"></param>
        /// <param name="lineNumber"></param>
        public override void PasteSpecialLine(List<PasteSpecialItem> pasteItems, HardwareDevice source, HardwareDevice target, PasteContexts pasteContext, int lineNumber)
        {
            // Only preambles can be pasted into one line; any other context changes nothing, yet a
            // change is still notified.
            if (pasteContext == PasteContexts.Preambles)
            {
                PerformPasteSpecialIntoLine(pasteItems, (T) target, pasteContext, lineNumber);
            }
            NotifyChangeMade((T)target, pasteContext.HasFlag(PasteContexts.AudioAndLiveControl), true);
        }

        #region Private methods

        /// <summary>
        /// Resolves, or sets the configuration settings for a line after the configuration settings have been pasted in.
        /// </summary>
        /// <param name="line"></param>
        private void ResolveLineLevelConfigurationSettings(TelcoLine line)
        {
            ResolveLineCallActions(line);

            // resolve preambles
            preambleResolver.Resolve(line.Preambles, true);

            // resolve voice files
            foreach (VoicePrompt prompt in line.VoicePrompts)
            {
                prompt.AudioFile = audioFileResolver.Resolve(prompt.AudioFile);
            }

            // resolve pin groups
            pinGroupResolver.Resolve(line.PinGroups, true);
        }

        /// <summary>
        /// Resolves, or sets the configuration settings for the call actions for the passed in line.
        /// </summary>
        /// <param name="line"></param>
        private void ResolveLineCallActions(TelcoLine line)
        {
            // Assumes the line belongs to a TelcoDevice; otherwise the loop below throws when it
            // reaches an action with an input.
            TelcoDevice device = line.HardwareDevice as TelcoDevice;

            foreach (CallAction action in line.CallActions)
            {
                if (action != null && action.ControlInput != null)
                {
                    foreach (DeviceControlInput input in device.ControlInputs)
                    {
                        // Inputs are matched by channel number, so each action ends up pointing at
                        // the target's own input rather than the source's. When no channel
                        // matches, the action keeps the reference it has.
                        if (action.ControlInput.ChannelNumber == input.ChannelNumber)
                        {
                            action.ControlInput = input;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pastes the control inputs and call actions from the passed in pasteSpecialItems to the target.
        /// </summary>
        /// <param name="controlInputPasteItem"></param>
        /// <param name="telcoLinePasteItem"></param>
        /// <param name="target"></param>
        private void PasteControlInputsAndCallActions(ControlInputPasteItem controlInputPasteItem, TelcoLinePasteItem telcoLinePasteItem, T target)
        {
            if (controlInputPasteItem != null)
            {
                // Inputs must be resolved before the lines, because ResolveLineCallActions below
                // looks them up on the target.
                copyDeviceControlInput.Copy(controlInputPasteItem.ControlInputs, target.ControlInputs);
                controlInputResolver.Resolve(target.ControlInputs, target);
            }
            if (telcoLinePasteItem != null)
            {
                List<TelcoLine> telcoLines = telcoLinePasteItem.TelcoLines;
                // Line i of the clipboard goes into line i of the target; more source lines than
                // target lines throws.
                for (int i = 0; i < telcoLines.Count; i++)
                {
                    target.Lines[i].IsContinuousActionsEnabled = telcoLines[i].IsContinuousActionsEnabled;
                    target.Lines[i].IsWelcomePromptEnabled = telcoLines[i].IsWelcomePromptEnabled;
                    copyCallAction.Copy(telcoLines[i].CallActions, target.Lines[i].CallActions);
                    ResolveLineCallActions(target.Lines[i]);
                }
            }
        }

        /// <summary>
        /// Pastes the pin groups from the passed in pasteItem to the target.
        /// </summary>
        /// <param name="pasteItem"></param>
        /// <param name="target"></param>
        private void PastePinGroups(TelcoLinePasteItem pasteItem, T target)
        {
            if (pasteItem != null)
            {
                List<TelcoLine> telcoLines = pasteItem.TelcoLines;
                // PIN access flag and PIN groups are pasted together, then resolved against the
                // target.
                for (int i = 0; i < telcoLines.Count; i++)
                {
                    target.Lines[i].IsPinAccessEnabled = telcoLines[i].IsPinAccessEnabled;
                    copyPinGroup.Copy(telcoLines[i].PinGroups, target.Lines[i].PinGroups);
                    pinGroupResolver.Resolve(target.Lines[i].PinGroups, true);
                }
            }
        }

        /// <summary>
        /// Pastes the passed in voice prompts data to the target.
        /// </summary>
        /// <param name="pasteItem"></param>
        /// <param name="target"></param>
        private void PasteVoicePrompts(TelcoLinePasteItem pasteItem, T target)
        {
            if (pasteItem != null)
            {
                List<TelcoLine> telcoLines = pasteItem.TelcoLines;
                for (int i = 0; i < telcoLines.Count; i++)
                {
                    // Each audio file is resolved again after the copy, as happens during a full
                    // configuration paste.
                    copyVoicePrompts.Copy(telcoLines[i].VoicePrompts, target.Lines[i].VoicePrompts);
                    foreach (VoicePrompt prompt in target.Lines[i].VoicePrompts)
                    {
                        prompt.AudioFile = audioFileResolver.Resolve(prompt.AudioFile);
                    }
                }
            }
        }

        /// <summary>
        /// Pastes the preambles from the pasteItem to the target.
        /// </summary>
        /// <param name="pasteItem"></param>
        /// <param name="target"></param>
        private void PastePreambles(PasteSpecialItem pasteItem, T target)
        {
            if (pasteItem != null)
            {
                TelcoLinePasteItem telcoLinePasteItem = pasteItem as TelcoLinePasteItem;
                if (telcoLinePasteItem != null)
                {
                    List<TelcoLine> telcoLines = telcoLinePasteItem.TelcoLines;
                    for (int i = 0; i < telcoLines.Count; i++)
                    {
                        // Uses each source line's own number rather than i to choose the target
                        // line.
                        PreambleManager.SetPreambles(telcoLines[i].PreambleMode, target, telcoLines[i].Preambles,
                                                     telcoLines[i].LineNumber);
                    }
                }
                else
                {
                    PreamblePasteItem preamblePasteItem = pasteItem as PreamblePasteItem;
                    if (preamblePasteItem != null)
                    {
                        for (int i = 0; i < target.Lines.Count; i++)
                        {
                            // A standalone preamble is applied only to lines that are enabled;
                            // disabled lines keep their preambles.
                            if (target.Lines[i].Enabled)
                            {
                                PreambleManager.SetPreambles(preamblePasteItem.PreambleMode, target,
                                                             preamblePasteItem.Preambles, target.Lines[i].LineNumber);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Pastes the pasteItem into the target line number.
        /// </summary>
        /// <param name="pasteItem"></param>
        /// <param name="target"></param>
        /// <param name="lineNumber"></param>
        private void PastePreamblesIntoLine(PasteSpecialItem pasteItem, T target, int lineNumber)
        {
            if (pasteItem != null)
            {
                PreamblePasteItem preamblePasteItem = pasteItem as PreamblePasteItem;
                if (preamblePasteItem != null)
                {
                    PreambleManager.SetPreambles(preamblePasteItem.PreambleMode, target, preamblePasteItem.Preambles,
                                                 lineNumber);
                }
            }
        } 
        #endregion
    }
}
