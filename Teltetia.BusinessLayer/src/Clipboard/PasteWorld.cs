/*
 * Copies a whole World into a target World, and applies partial "paste special" updates for
 * schedule events, preambles and TTS sequences. Paste runs a fixed sequence of steps. It copies
 * the world-level settings, preambles, control handles and four category lists first. Next come
 * VI6s, zones, page codes, emergency data and each hardware family. After those it runs LSI
 * follow-ups, the schedule, TTS, VoIP and POTS, and non-Teltetia entities. Last, it rebuilds the
 * emergency subsystem mapping. Most steps copy a source collection into the target and then call a
 * resolver with the target. Several loops index target lists by source position, so they depend on
 * earlier steps having built target lists in source order. CanPaste gates which paste-special
 * contexts are allowed.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Resolving = Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteWorld : IPasteEntity<World>, IPasteContext
    {
        /// <summary>
        /// The copiers and resolvers held in fields are created once per PasteWorld and reused by
        /// every Paste and PasteSpecial call. The other helpers are created fresh inside each Paste
        /// call.
        /// </summary>
        private readonly CopyControlHandle copyControlHandle;
        private readonly CopyNonTeltetiaBundle copyNonTeltetiaBundle;
        private readonly CopyNonTeltetiaCobraNetDevice copyNonTeltetiaDevice;
        private readonly PasteContexts supportedContexts;
        private readonly CopyTTSSequence copyTTSSequence;
        private readonly CopyScheduleEvent copyScheduleEvent;

        //resolver
        private readonly ZoneResolver zoneResolver;
        private readonly ControlHandleResolver controlHandleResolver;
        private readonly EmergencyZoneResolver emergencyZoneResolver;
        private readonly VTPAudioFileResolver vtpAudioFileResolver;
        private readonly TTSSequenceResolver ttsSequenceResolver;
        private readonly NurseCallGroupResolver nurseCallGroupResolver;
        private readonly PageCodeResolver pageCodeResolver;
        private readonly EmergencyMessageResolver emergencyMessageResolver;
        private readonly ScheduleEventResolver scheduleEventResolver;
        private readonly EmergencyPageCodeResolver emergencyPageCodeResolver;
        private readonly ControlInputResolver controlInputResolver;
        private readonly ControlOutputResolver controlOutputResolver;
        private readonly CopyPreamble copyPreamble;
        private readonly PreambleResolver preambleResolver;
        private readonly CobraNetTransmitterResolver transmitterResolver;
        private readonly CobraNetReceiverResolver receiverResolver;

        public PasteWorld()
        {
            copyControlHandle = new CopyControlHandle();
            copyNonTeltetiaBundle = new CopyNonTeltetiaBundle();
            copyNonTeltetiaDevice = new CopyNonTeltetiaCobraNetDevice();
            copyTTSSequence = new CopyTTSSequence();
            copyScheduleEvent = new CopyScheduleEvent();
            //resolver
            supportedContexts = PasteContexts.Preambles | PasteContexts.Schedule | PasteContexts.Sequences;
            zoneResolver = new ZoneResolver();
            controlHandleResolver = new ControlHandleResolver();
            emergencyZoneResolver = new EmergencyZoneResolver();
            vtpAudioFileResolver = new VTPAudioFileResolver();
            // This resolver is given Project.Universe as it stands when this PasteWorld is
            // constructed.
            ttsSequenceResolver = new TTSSequenceResolver(Project.Universe);
            nurseCallGroupResolver = new NurseCallGroupResolver();
            pageCodeResolver = new PageCodeResolver();
            emergencyMessageResolver = new EmergencyMessageResolver();
            scheduleEventResolver = new ScheduleEventResolver();
            emergencyPageCodeResolver = new EmergencyPageCodeResolver();
            controlInputResolver = new ControlInputResolver();
            controlOutputResolver = new ControlOutputResolver();
            copyPreamble = new CopyPreamble();
            preambleResolver = new PreambleResolver();
            transmitterResolver = new CobraNetTransmitterResolver();
            receiverResolver = new CobraNetReceiverResolver();
        }

        /// <summary>
        /// Returns the fixed flag set Preambles | Schedule | Sequences chosen in the constructor.
        /// </summary>
        public PasteContexts Contexts { get { return supportedContexts; } }

        /// <summary>
        /// Returns false if either world is null. PasteContexts.None always returns true. Any other
        /// context passes only if it overlaps the supported flags. For example, a context outside
        /// Preambles | Schedule | Sequences gives an empty AND and returns false.
        /// </summary>
        public bool CanPaste(World source, World target, PasteContexts pasteContext)
        {
            if (source == null || target == null) return false;
            switch (pasteContext)
            {
                case PasteContexts.None:
                    return true;
                case PasteContexts.Schedule: //if there's no MS1 at destination, cannot paste schedule
                    // Schedule also needs at least one MS1 in the target. A target with MS1s.Count
                    // == 0 returns false here even though Schedule is in the supported set.
                    return target.MS1s.Count > 0 && (supportedContexts & pasteContext) > PasteContexts.None;
                default:
                    // A combined value such as Preambles | Schedule does not match the Schedule
                    // case. It lands here, passes because the flags overlap, and skips the MS1
                    // check.
                    return (supportedContexts & pasteContext) > PasteContexts.None;
            }
        }

        public void PasteSpecialLine(List<PasteSpecialItem> pasteSpecialItems, World source, World target, PasteContexts pasteContext, int lineNumber) { }
        /// <summary>
        /// Applies only the clipboard item that matches pasteContext to the target. Contexts with
        /// no case here, and contexts whose item is missing from the list, leave the target
        /// untouched.
        /// </summary>
        public void PasteSpecial(List<PasteSpecialItem> pasteSpecialItems, World source, World target, PasteContexts pasteContext)
        {
            switch (pasteContext)
            {
                case PasteContexts.Schedule:
                    // Only the first ScheduleEventPasteItem in the list is used.
                    var scheduleEventPasteItem = GetPasteItem<ScheduleEventPasteItem>(pasteSpecialItems);
                    if (scheduleEventPasteItem != null)
                    {
                        target.SchedulerEnabled = scheduleEventPasteItem.ScheduleEnabled;
                        copyScheduleEvent.Copy(scheduleEventPasteItem.ScheduleEvents, target.ScheduleEvents);
                        scheduleEventResolver.Resolve(target.ScheduleEvents, target);
                        // The Schedule and Sequences branches raise the same three change signals:
                        // the universe flag, the project dirty flag and the config server
                        // notification.
                        Project.Universe.ConfigChangeMade = true;
                        Project.SetDirty(true);
                        ConfigServerService.ConfigChangeMade();
                    }
                    break;

                case PasteContexts.Preambles:
                    PreamblePasteItem preamblePasteItem = GetPasteItem<PreamblePasteItem>(pasteSpecialItems);
                    if (preamblePasteItem != null)
                    {
                        PastePreambles(preamblePasteItem.Preambles, target);
                        // CustomPreambles becomes true only for PreambleMode.Custom. Any other
                        // mode sets it to false.
                        target.CustomPreambles = preamblePasteItem.PreambleMode == PreambleMode.Custom;
                    }
                    break;
                case PasteContexts.Sequences:
                    TTSSequencePasteItem ttsSequencePasteItem = GetPasteItem<TTSSequencePasteItem>(pasteSpecialItems);
                    if (ttsSequencePasteItem != null)
                    {
                        copyTTSSequence.Copy(ttsSequencePasteItem.Sequences, target.TTSSequences);
                        ttsSequenceResolver.Resolve(target.TTSSequences, target);
                        Project.Universe.ConfigChangeMade = true;
                        Project.SetDirty(true);
                        ConfigServerService.ConfigChangeMade();
                    }
                    break;

            }
        }
        /// <summary>
        /// Fills the given target in place and returns that same instance, reading settings and
        /// collections from source. Later steps look up entities added by earlier ones, so
        /// reordering the blocks below can break the lookups and the index pairing.
        /// </summary>
        public World Paste(World source, World target)
        {
            target.TimeZone = source.TimeZone;
            target.NtpServerAddress = source.NtpServerAddress;
            target.SystemMuteText = source.SystemMuteText;

            target.DownlinkQuality = source.DownlinkQuality;
            target.UplinkQuality = source.UplinkQuality;
            target.LinkQuality = source.LinkQuality;


            target.MaxZoneId = source.MaxZoneId;
            target.NumberOfSimultaneousRegularPagesComputedAtLastCompile = 
                source.NumberOfSimultaneousRegularPagesComputedAtLastCompile;
            target.CustomPreambles = source.CustomPreambles;

            // Preambles and control handles are copied before anything else. The handles are
            // resolved against target right after being copied.
            copyPreamble.Copy(source.Preambles, target.Preambles);
            copyControlHandle.Copy(source.ControlHandles, target.ControlHandles);
            controlHandleResolver.Resolve(target.ControlHandles, target);

            // we also need to initilize Default category. 
            CopyCategory copyCategory = new CopyCategory();
            // Each category list is copied, and then slot 0 is replaced with the target
            // collection's own DefaultCategory object. This means the list must hold at least one
            // entry after the copy, or RemoveAt(0) throws.
            copyCategory.Copy(source.ZoneCategories, target.ZoneCategories);
            target.ZoneCategories.RemoveAt(0);
            target.ZoneCategories.Insert(0, target.ZoneCategories.DefaultCategory);
            // The same copy, replace-slot-0, set-world-reference pattern repeats below for the
            // page-code, emergency-zone and emergency-page-code categories.
            Resolving.WorldEntityResolver<Category>.SetWorldReference(target.ZoneCategories, target);


            copyCategory.Copy(source.PageCodeCategories, target.PageCodeCategories);
            target.PageCodeCategories.RemoveAt(0);
            target.PageCodeCategories.Insert(0, target.PageCodeCategories.DefaultCategory);
            Resolving.WorldEntityResolver<Category>.SetWorldReference(target.PageCodeCategories, target);


            copyCategory.Copy(source.EmergencyZoneCategories, target.EmergencyZoneCategories);
            target.EmergencyZoneCategories.RemoveAt(0);
            target.EmergencyZoneCategories.Insert(0, target.EmergencyZoneCategories.DefaultCategory);
            Resolving.WorldEntityResolver<Category>.SetWorldReference(target.EmergencyZoneCategories, target);

            copyCategory.Copy(source.EmergencyPageCodeCategories, target.EmergencyPageCodeCategories);
            target.EmergencyPageCodeCategories.RemoveAt(0);
            target.EmergencyPageCodeCategories.Insert(0, target.EmergencyPageCodeCategories.DefaultCategory);
            Resolving.WorldEntityResolver<Category>.SetWorldReference(target.EmergencyPageCodeCategories, target);


            CopyCobraNetBackgroundInput copyCobraNetBackgroundInput = new CopyCobraNetBackgroundInput();
            copyCobraNetBackgroundInput.Copy(source.CobraNetBackgroundInputs, target.CobraNetBackgroundInputs);
            Resolving.WorldEntityResolver<CobraNetBackgroundInput>.SetWorldReference(target.CobraNetBackgroundInputs, target);

            PasteVI6 pasteVI6 = new PasteVI6();
            // VI6s and the CobraNet background inputs are already in target when zones are copied
            // and resolved with the background-channel check.
            pasteVI6.PasteWithId(source.VI6s, target);

            CopyZone copyZone = new CopyZone();
            copyZone.Copy(source.Zones, target.Zones);
            zoneResolver.ResolveWithBackgroundChannelCheck(target.Zones, target);

            CopyZoneBackgroundSource copyZoneBackgroundSource = new CopyZoneBackgroundSource();
            // Zones are paired by index, so target.Zones must hold the copied zones in source
            // order. If target has fewer zones than source, target.Zones[i] throws.
            for (int i = 0; i < source.Zones.Count; i++)
            {
                copyZoneBackgroundSource.Copy(source.Zones[i].BackgroundChannels, target.Zones[i].BackgroundChannels, target);
            }

            CopyPageCode copyPageCode = new CopyPageCode();
            copyPageCode.Copy(source.PageCodes, target.PageCodes);
            pageCodeResolver.Resolve(target.PageCodes, target);

            // Repoints every zone reference in each copied page code. Both loops index target by
            // source positions, so each target page code must mirror its source page code's zone
            // list.
            for (int i = 0; i < source.PageCodes.Count; i++)
            {
                for (int j = 0; j < source.PageCodes[i].Zones.Count; j++)
                {
                     if (source.PageCodes[i].Zones[j].World.Id == source.Id) // target is part of the source world
                     {
                         // For a zone from the source world, the entry is swapped for the target
                         // world's zone that has the same Id as the copied entry.
                         target.PageCodes[i].Zones[j] = target.FindZoneById(target.PageCodes[i].Zones[j].Id);
                     }
                     else // target is part of a cross world, so we need to find the appropriate world and set the reference accordingly. 
                     {
                         // For a cross-world zone, the referenced world is looked up in the
                         // universe by Id. If no such world exists, the copied entry is left as it
                         // is.
                         World currentWorld = Project.Universe.GetWorldById(source.PageCodes[i].Zones[j].World.Id);
                         if (currentWorld != null)
                         {
                             target.PageCodes[i].Zones[j] = currentWorld.FindZoneById(source.PageCodes[i].Zones[j].Id);
                         }
                     }    
                }
            }

            // This needs both target.VI6s from the VI6 paste and the page codes copied and
            // resolved above, because each channel's page code is resolved against target.
            PasteVI6InputChannelPageCodes(source, target);

            CopyEmergencyMessage copyEmergencyMessage = new CopyEmergencyMessage();
            foreach(EmergencyMessage emergencyMessage in source.EmergencyMessages)
            {
                if (!emergencyMessage.IsMuteMessage) // we won't copy the mute messages because it will be added when the LSIs and GPIO1 are paste.
                {
                    EmergencyMessage newEmergencyMessage = copyEmergencyMessage.Copy(emergencyMessage);
                    target.EmergencyMessages.Add(newEmergencyMessage);
                }
            }
            // Resolution runs once over the whole target list, after all non-mute messages have
            // been added.
            emergencyMessageResolver.Resolve(target.EmergencyMessages, target);

            CopyEmergencyZone copyEmergencyZone = new CopyEmergencyZone();
            copyEmergencyZone.Copy(source.EmergencyZones, target.EmergencyZones);
            emergencyZoneResolver.Resolve(target.EmergencyZones, target);

            CopyEmergencyPageCode copyEmergencyPageCode = new CopyEmergencyPageCode();
            copyEmergencyPageCode.Copy(source.EmergencyPageCodes, target.EmergencyPageCodes);
            emergencyPageCodeResolver.Resolve(target.EmergencyPageCodes, target);

            CopyVTPAudioFile copyVTPAudioFile = new CopyVTPAudioFile();
            copyVTPAudioFile.Copy(source.VTPAudioFiles, target.VTPAudioFiles);
            vtpAudioFileResolver.Resolve(target.VTPAudioFiles, target);

            PasteLSI pasteLSI = new PasteLSI();
            pasteLSI.PasteWithId(source.LSIs, target);

            PasteGPIO1 pasteGPIO1 = new PasteGPIO1();
            pasteGPIO1.PasteWithId(source.GPIO1s, target);

            // VI6 control inputs and outputs are filled only after the LSIs and GPIO1s are in
            // target.
            PasteVI6ControlIO(source, target);

            PasteDS4 pasteDS4 = new PasteDS4();
            pasteDS4.PasteWithId(source.DS4s, target);

            PasteDS10 pasteDS10 = new PasteDS10();
            pasteDS10.PasteWithId(source.DS10s, target);

            PasteWS4 pasteWS4 = new PasteWS4();
            pasteWS4.PasteWithId(source.WS4s, target);

            PasteWS10 pasteWS10 = new PasteWS10();
            pasteWS10.PasteWithId(source.WS10s, target);

            PasteVI8 pasteVI8 = new PasteVI8();
            pasteVI8.PasteWithId(source.VI8s, target);

            PasteVA2060 pasteVA2060 = new PasteVA2060();
            // The VA, VO4e and similar pasters take the target's typed device list as well as the
            // target world.
            pasteVA2060.PasteWithId(source.VA2060s, target.VA2060s, target);

            PasteVA4030 pasteVA4030 = new PasteVA4030();
            pasteVA4030.PasteWithId(source.VA4030s, target.VA4030s, target);

            PasteVA8600 pasteVA8600 = new PasteVA8600();
            pasteVA8600.PasteWithId(source.VA8600s, target.VA8600s, target);

            PasteVA8150CV pasteVA8150CV = new PasteVA8150CV();
            pasteVA8150CV.PasteWithId(source.VA8150CVs, target.VA8150CVs, target);

            PasteVA4300CV pasteVA4300CV = new PasteVA4300CV();
            pasteVA4300CV.PasteWithId(source.VA4300CVs, target.VA4300CVs, target);

            PasteVO4e pasteVO4e = new PasteVO4e();
            pasteVO4e.PasteWithId(source.VO4es, target.VO4es, target);

            PasteVO4 pasteVO4 = new PasteVO4();
            pasteVO4.PasteWithId(source.VO4s, target);

            PasteANC pasteANC = new PasteANC();
            pasteANC.PasteWithId(source.ANCs, target);

            PasteWR1 pasteWR1 = new PasteWR1();
            pasteWR1.PasteWithId(source.WR1s, target);

            PasteMS1 pasteMS1 = new PasteMS1();
            pasteMS1.PasteWithId(source.MS1s, target);

            // we need to update the ZoneHasIndicator property of the LSI16e
            for (int i = 0; i < source.LSIs.Count; i++)
            {
                // These updates run after every device family, including GPIO1s and MS1s, has been
                // pasted, so target.GPIO1s and target.GetEmergencyPagingStations() include the
                // pasted devices. LSIs are paired by index, so target.LSIs must match source
                // order.
                pasteLSI.UpdateLSI16eIndicatorAssignments(source.LSIs[i], target.LSIs[i], target.GPIO1s);
                pasteLSI.UpdateLSIAdjacentEmergencyPagingStation(source.LSIs[i], target.LSIs[i], target.GetEmergencyPagingStations());
            }

            // schedule 
            target.SchedulerEnabled = source.SchedulerEnabled;
            // The flag and events are handled the same way as in PasteSpecial's Schedule branch,
            // but without the change notifications.
            copyScheduleEvent.Copy(source.ScheduleEvents, target.ScheduleEvents);
            scheduleEventResolver.Resolve(target.ScheduleEvents, target);

            // tts sequence
            PasteTTS1 pasteTTS1 = new PasteTTS1();
            pasteTTS1.PasteWithId(source.TTS1s, target);
            foreach (TTS1 tts1 in source.TTS1s)
            {
                nurseCallGroupResolver.Resolve(tts1.NurseCallGroups, tts1);
            }
            // TTS sequences are copied after the TTS1 devices are pasted, and are resolved against
            // target.
            copyTTSSequence.Copy(source.TTSSequences, target.TTSSequences);
            ttsSequenceResolver.Resolve(target.TTSSequences, target);

            PasteVoIP1 pasteVoIP = new PasteVoIP1();
            pasteVoIP.PasteWithId(source.VoIP1s, target);

            PastePOTS1 pastePOTS1 = new PastePOTS1();
            pastePOTS1.PasteWithId(source.POTS1s, target);

            copyNonTeltetiaBundle.Copy(source.NonTeltetiaBundles, target.NonTeltetiaBundles);
            // Non-Teltetia bundles only need their world reference set to target after copying.
            Resolving.WorldEntityResolver<NonTeltetiaBundle>.SetWorldReference(target.NonTeltetiaBundles, target);


            copyNonTeltetiaDevice.Copy(source.NonTeltetiaDevices, target.NonTeltetiaDevices);
            // The transmitters and receivers of each copied device are resolved with that device
            // as their owner.
            foreach (NonTeltetiaCobraNetDevice device in target.NonTeltetiaDevices)
            {
                //since this device has a value of World, we need to reset it to the target world
                device.World = target;
                transmitterResolver.Resolve(device.Transmitters, device);
                receiverResolver.Resolve(device.Receivers, device);
            }


            // emergency subsystem
            target.EmergencySystemConfiguration.Clear();
            // Rebuilds the emergency mapping from scratch. Each source LSI is matched to the
            // target LSI with the same Id, and a source LSI with no match is skipped.
            foreach (LSI lsi in source.EmergencySystemConfiguration.LSIs)
            {
                LSI newLsi = target.FindLSIById(lsi.Id);
                if (newLsi != null)
                {
                    foreach (HardwareDevice device in source.EmergencySystemConfiguration.GetDevices(lsi))
                    {
                       // Devices are matched by device type id. A source device that has no match
                       // in target is left out of the target mapping.
                       HardwareDevice newDevice = target.FindHardwareDeviceFromDeviceTypeId(device.GetDeviceTypeId());
                       
                       if (newDevice != null)
                       {
                           target.EmergencySystemConfiguration.AddDevice(newLsi, newDevice);
                       }
                    }

                    // One event is raised per matched LSI, carrying the target's device list for
                    // it, even when no device was added.
                    EmergencySubsystemEventArgs eventArgs = new EmergencySubsystemEventArgs(newLsi, target.EmergencySystemConfiguration.GetDevices(newLsi));
                    ObserverService.OnEmergencySystemChanged(this, eventArgs);
                }
            }
            // This is raised once, after the whole world, including the emergency mapping, is in
            // place.
            ObserverService.OnWorldAddedComplete(this, target);
            return target;
        }
        /// <summary>
        /// Resolves each VI6 input channel's page code against target. Channels whose source
        /// PageCode is null keep the value set by the VI6 paste. VI6s and their channels are paired
        /// by index, so counts and order must match the source.
        /// </summary>
        private void PasteVI6InputChannelPageCodes(World source, World target)
        {
            for (int i = 0; i < source.VI6s.Count; i++)
            {
                VI6 sourceVi6 = source.VI6s[i];
                VI6 targetVi6 = target.VI6s[i];

                for (int j = 0; j < sourceVi6.InputChannels.Count; j++)
                {
                    PageCode sourcePageCode = sourceVi6.InputChannels[j].PageCode;
                    if (sourcePageCode != null)
                    {
                        targetVi6.InputChannels[j].PageCode = pageCodeResolver.Resolve(sourcePageCode, target);
                    }
                }
            }
        }

        /// <summary>
        /// Used by the Preambles branch of PasteSpecial. It copies the clipboard preambles into
        /// target.Preambles and then resolves that list.
        /// </summary>
        private void PastePreambles(SortedPreambleList sourcePreambles, World target)
        {
            copyPreamble.Copy(sourcePreambles, target.Preambles);
            preambleResolver.Resolve(target.Preambles);
        }

        /// <summary>
        /// For each VI6, paired by index, copies the control inputs and outputs and then resolves
        /// them with the target VI6 as owner. Inputs are copied and resolved before outputs.
        /// </summary>
        private void PasteVI6ControlIO(World source, World target)
        {
            CopyDeviceControlInput copyDeviceControlInput = new CopyDeviceControlInput();
            CopyDeviceControlOutput copyDeviceControlOutput = new CopyDeviceControlOutput();

            // need to resolve device control inputs and outputs
            for (int i = 0; i < source.VI6s.Count; i++)
            {
                copyDeviceControlInput.Copy(source.VI6s[i].ControlInputs, target.VI6s[i].ControlInputs, null);
                controlInputResolver.Resolve(target.VI6s[i].ControlInputs, target.VI6s[i]);

                copyDeviceControlOutput.Copy(source.VI6s[i].ControlOutputs, target.VI6s[i].ControlOutputs, null);
                controlOutputResolver.Resolve(target.VI6s[i].ControlOutputs, target.VI6s[i]);

            }
        }

        /// <summary>
        /// Returns the first item that the as-cast accepts as T, so instances of subclasses of T
        /// also match. Returns null when the list has no such item. A null list throws at the
        /// foreach.
        /// </summary>
        private static T GetPasteItem<T>(List<PasteSpecialItem> pasteItems) where T : PasteSpecialItem
        {
            foreach (PasteSpecialItem item in pasteItems)
            {
                T pasteItem = item as T;
                if (pasteItem != null)
                {
                    return pasteItem;
                }
            }
            return null;

        }



    }
}
