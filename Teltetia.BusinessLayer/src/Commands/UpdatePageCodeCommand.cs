using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Updates a <see cref="PageCode"/>
    /// </summary>
    public class UpdatePageCodeCommand : WorldBaseCommand
    {
        private PageCode pageCode;

        /// <summary>
        /// Initialises a new <see cref="UpdatePageCodeCommand"/>
        /// </summary>
        public UpdatePageCodeCommand(World world, PageCode pageCode)
            : base(world)
        {
            this.pageCode = pageCode;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // The update is reported first, and the dependent references are cleaned up
            // afterwards.
            OnEntityUpdated(this, pageCode, true);

            // remove references to the page code if the priority has changed lower
            UpdateNurseCallReferences();

            UpdateMS1VoIPReferences();

            UpdateLogicEventReferences();

            UpdateVI8References();

            // outgoing call actions of types Telco devices (T100, IP cores) are updated, because possibly
            // the prefix has changed
            CallActionManager.UpdateTelcoDeviceCallActionOptions(World);

            // notify observers
            ObserverService.OnPageCodeUpdated(this, pageCode);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(World world, PageCode pageCode)
        {
            new UpdatePageCodeCommand(world, pageCode).Execute();
        }

        private void UpdateNurseCallReferences()
        {
            foreach (TTS1 tts in World.TTS1s)
            {
                foreach (NurseCallGroup group in tts.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        // A nurse-call rule keeps its code only while the code is a recorded
                        // announcement.
                        if (rule.PageCode == pageCode && !pageCode.IsRecordedAnnouncement)
                        {
                            // restore to unused value
                            rule.PageCode = null;
                        }
                    }
                }
            }
        }

        private void UpdateMS1VoIPReferences()
        {
            foreach (MS1 microphoneStation in World.MS1s)
            {
                // Extensions on stations with VoIP disabled are left untouched.
                if (microphoneStation.VoipEnabled)
                {
                    foreach (VoIPExtension extension in microphoneStation.VoIPExtensions)
                    {
                        // Equals is used here, while the other checks compare references with ==.
                        if (extension.MappedPageCode != null && extension.MappedPageCode.Equals(pageCode))
                        {
                            // Live pages that end on button release are unmapped from VoIP
                            // extensions.
                            if (!pageCode.IsRecordedAnnouncement && pageCode.LivePageLengthType == LivePageLengthType.Custom)
                            {
                                // restore to unused value
                                extension.MappedPageCode = null;
                            }

                            // Infinite auto-repeat is also unmapped, independent of the check
                            // above.
                            if (pageCode.AutoRepeat.Enabled && pageCode.AutoRepeat.IsInfinitePlayback)
                            {
                                extension.MappedPageCode = null;
                            }

                            // Validation runs even when nothing was cleared above.
                            MS1Manager.ValidateVoIPExtension(extension);
                        }
                    }
                }
            }
        }

        // remove references to the page code if the played back option or played back option value has changed
        private void UpdateLogicEventReferences()
        {
            // pre-recorded page code is played
            // update output event page code if option is pre-recorded page code and 
            // page code is being updated
            foreach (PageCodeLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<PageCodeLogicEvent>(World, LogicInputEventType.PreRecordedPageCode))
            {
                if (logicEvent.PageCode == pageCode)
                {
                    // The event is revalidated rather than cleared, so it may keep the code.
                    LogicEventManager.ValidatePreRecordedPageCodeEventValue(logicEvent);
                }
            }
        }

        private void UpdateVI8References()
        {
            foreach (VI8 vi8 in World.VI8s)
            {
                foreach (DeviceAudioInputChannel channel in vi8.InputChannels)
                {
                    if (channel.PageCode == pageCode && !VI8Manager.IsPageCodeSupportedForInputChannels(pageCode))
                    {
                        // restore to unused value
                        channel.PageCode = null;
                    }
                }
            }
        }
    }
}
