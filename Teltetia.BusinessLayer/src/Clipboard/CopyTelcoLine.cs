/*
 * Copies the settings common to every telco line and attaches the target to the given hardware
 * device. Each child collection (call actions, preambles, PIN groups and voice prompts) is copied
 * by its own helper into the target's existing list.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTelcoLine : CopyDeviceEntity<TelcoLine>
    {
        private CopyCallAction copyCallAction;
        private CopyPreamble copyPreamble;
        private CopyVoicePrompt copyVoicePrompt;
        private CopyPinGroup copyPinGroup;

        public CopyTelcoLine()
        {
            this.copyCallAction = new CopyCallAction();
            this.copyPreamble = new CopyPreamble();
            this.copyVoicePrompt = new CopyVoicePrompt();
            this.copyPinGroup = new CopyPinGroup();
        }

        /// <summary>
        /// The target takes the hardware device passed in, not the source's device, so a copied
        /// line can be placed on another device.
        /// </summary>
        public override void Copy(TelcoLine source, TelcoLine target, HardwareDevice hardwareDevice)
        {
            target.HardwareDevice = hardwareDevice;
            target.Bundle = source.Bundle;
            target.Name = source.Name;
            target.Description = source.Description;
            target.LineNumber = source.LineNumber;
            target.Enabled = source.Enabled;
            target.IsPinAccessEnabled = source.IsPinAccessEnabled;
            target.IsWelcomePromptEnabled = source.IsWelcomePromptEnabled;
            target.IsContinuousActionsEnabled = source.IsContinuousActionsEnabled;
            target.PreambleMode = source.PreambleMode;
            // Each child list is passed together with the target's list, so the target list
            // objects remain the same instances while their contents are rebuilt from the source.
            this.copyCallAction.Copy(source.CallActions, target.CallActions);
            this.copyPreamble.Copy(source.Preambles, target.Preambles);
            this.copyPinGroup.Copy(source.PinGroups, target.PinGroups);
            this.copyVoicePrompt.Copy(source.VoicePrompts, target.VoicePrompts);
        }
    }
}
