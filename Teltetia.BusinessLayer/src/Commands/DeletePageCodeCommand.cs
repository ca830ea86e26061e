using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Deletes a <see cref="PageCode"/>.
    /// </summary>
    public class DeletePageCodeCommand : WorldBaseCommand
    {
        private PageCode pageCode;

        /// <summary>
        /// Initialises a new <see cref="DeletePageCodeCommand"/>
        /// </summary>
        public DeletePageCodeCommand(World world, PageCode pageCode)
            : base(world)
        {
            this.pageCode = pageCode;
        }

        /// <summary>
        /// Gets the PageCode.
        /// </summary>
        public PageCode PageCode
        {
            get { return pageCode; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // All cleanup runs only when the code was actually present in the world.
            if (World.PageCodes.Remove(pageCode))
            {
                RemoveReferences();

                // outgoing call actions of types Telco devices (T100, IP cores) are updated, because possibly
                // the prefix has changed
                CallActionManager.UpdateTelcoDeviceCallActionOptions(World);

                OnEntityDeleted(this, pageCode);

                // notify observers
                ObserverService.OnPageCodeDeleted(this, pageCode);

                // observees of a deleted page code are notified that they are remove from the page code
                // as well.
                foreach (Zone zone in pageCode.Zones)
                {
                    ObserverService.OnPageCodeZoneDeleted(this, new PageCodeZoneEventArgs(pageCode, zone));
                }
                // The deleted code ends up with an empty zone list.
                pageCode.Zones.Clear();
            }
        }

        private void RemoveReferences()
        {
            // remove page code references from Paging Stations and *4 Panels
            RemovePagingStationReferences();

            // remove page code references from logical events
            RemoveLogicEventReferences();

            // remove VI6 page code VI6 references
            RemoveVI6PageCodeReferences();

            // remove VI8 page code VI8 references
            RemoveVI8PageCodeReferences();

            // remove page code references from TTS nurse call messages
            RemoveNurseCallReferences();

            // remove VoIP extension mapping references
            RemoveMS1PageCodeReferences();
        }

        private void RemoveMS1PageCodeReferences()
        {
            foreach (MS1 ms1 in World.MS1s)
            {
                foreach (VoIPExtension extension in ms1.VoIPExtensions)
                {
                    // All extensions are cleared, including those on stations with VoIP disabled.
                    if (extension.MappedPageCode == pageCode)
                    {
                        extension.MappedPageCode = null;
                    }
                }
            }
        }

        private void RemoveVI6PageCodeReferences()
        {
            foreach (VI6 vi6 in World.VI6s)
            {
                foreach (DeviceAudioInputChannel channel in vi6.InputChannels)
                {
                    if (channel.PageCode == pageCode)
                    {
                        channel.PageCode = null;
                    }
                }
            }
        }

        private void RemoveVI8PageCodeReferences()
        {
            foreach (VI8 vi8 in World.VI8s)
            {
                foreach (DeviceAudioInputChannel channel in vi8.InputChannels)
                {
                    if (channel.PageCode == pageCode)
                    {
                        channel.PageCode = null;
                    }
                }
            }
        }

        private void RemovePagingStationReferences()
        {
            foreach (DS4 ds4 in World.DS4s)
            {
                // The flag is always true here, so DS4 entries are set to null rather than
                // removed.
                RemoveDevicePageCodeReferences(true, ds4.PageCodes);
                RemoveVAM1PageCodeReference(ds4);
            }

            foreach (DS10 ds10 in World.DS10s)
            {
                // DS10 and WS10 lists hold PageCode directly, so the code is removed instead of
                // set to null.
                if (ds10.PageCodes.Contains(pageCode))
                {
                    ds10.PageCodes.Remove(pageCode);
                }

                // remove references from button-based page code assignments
                RemoveButtonBasedPageCodeAssignments(ds10);

                RemoveVAM1PageCodeReference(ds10);
            }
            
            foreach (WS10 ws10 in World.WS10s)
            {
                if (ws10.PageCodes.Contains(pageCode))
                {
                    ws10.PageCodes.Remove(pageCode);
                }

                // remove references from button-based page code assignments
                RemoveButtonBasedPageCodeAssignments(ws10);

                RemoveVAM1PageCodeReference(ws10);
            }

            foreach (WS4 ws4 in World.WS4s)
            {
                RemoveDevicePageCodeReferences(true, ws4.PageCodes);
                RemoveVAM1PageCodeReference(ws4);
            }
        }

        private void RemoveButtonBasedPageCodeAssignments(PagingStationNoPresets pagingStation)
        {
            foreach (DevicePageCode devicePageCode in pagingStation.ButtonBasedPageCodeAssignments)
            {
                if (devicePageCode.PageCode == pageCode)
                {
                    devicePageCode.PageCode = null;
                }
            }
        }

        private void RemoveVAM1PageCodeReference(PagingStation pagingStation)
        {
            if (pagingStation.VAM1PageCode == pageCode)
            {
                pagingStation.VAM1PageCode = null;
            }
        }

        private void RemoveDevicePageCodeReferences(bool isPresetPagingStation, BaseList<DevicePageCode> devicePageCodes)
        {
            // The loop runs backwards so RemoveAt does not shift unvisited items.
            for (int i = devicePageCodes.Count - 1; i >= 0; i--)
            {
                DevicePageCode devicePageCode = devicePageCodes[i];

                if (devicePageCode.PageCode == pageCode)
                {
                    if (!isPresetPagingStation)
                    {
                        // This removes the entry from a non-preset station; the slot is left null
                        // on a preset one.
                        devicePageCodes.RemoveAt(i);
                    }
                    else
                    {
                        // restore to unused value
                        devicePageCode.PageCode = null;
                    }
                }
            }
        }

        // remove references to the page code if the played back option or played back option value has changed
        private void RemoveLogicEventReferences()
        {
            // pre-recorded page code is played
            // update output event page code if option is pre-recorded page code and 
            // page code is being updated
            foreach (PageCodeLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<PageCodeLogicEvent>(World, LogicInputEventType.PreRecordedPageCode))
            {
                if (logicEvent.PageCode == pageCode)
                {
                    logicEvent.PageCode = null;
                }
            }

            foreach (PageCodeLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<PageCodeLogicEvent>(World, LogicInputEventType.PageCode))
            {
                if (logicEvent.PageCode == pageCode)
                {
                    logicEvent.PageCode = null;
                }

                // User-supplied paging events keep their code unless no page codes remain.
                if (LogicEventManager.IsUserSuppliedPagingEvent(logicEvent))
                {
                    // The count is taken after this code was removed, so deleting the last code
                    // clears these events.
                    if (World.PageCodes.Count == 0)
                    {
                        logicEvent.PageCode = null;
                    }
                }
            }

            // Output events are queried separately from input events.
            foreach (PageCodeZoneLogicEvent logicEvent in LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<PageCodeZoneLogicEvent>(World, LogicOutputEventType.PageCode))
            {
                if (logicEvent.PageCode == pageCode)
                {
                    logicEvent.PageCode = null;
                }
            }
        }

        private void RemoveNurseCallReferences()
        {
            foreach (TTS1 tts in World.TTS1s)
            {
                foreach (NurseCallGroup group in tts.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        // Any rule pointing at the deleted code is cleared, whatever its
                        // announcement type.
                        if (rule.PageCode == pageCode)
                        {
                            // restore to unused value
                            rule.PageCode = null;
                        }
                    }
                }
            }
        }
    }
}
