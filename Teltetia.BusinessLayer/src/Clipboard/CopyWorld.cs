/*
 * Copies a whole World, and also builds the paste-special items that carry its schedule events,
 * TTS sequences and preambles. Copy first assigns the world's own fields, then copies each child
 * collection through a copier for that type, most of them constructed locally. Several steps rely
 * on earlier ones: zone background channels and page-code zones are walked by index after their
 * lists are copied, so the copied lists must keep the source's order and count.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyWorld : CopyBaseEntity<World>
    {
        /// <summary>
        /// These copiers are built once per CopyWorld and reused across calls.
        /// </summary>
        private readonly CopyControlHandle copyControlHandle;
        private readonly CopyTTSSequence copyTTSSequence;
        private readonly CopyScheduleEvent copyScheduleEvent;
        private readonly CopyPreamble copyPreamble;

        public CopyWorld()
            : base()
        {
            copyControlHandle = new CopyControlHandle();
            copyTTSSequence = new CopyTTSSequence();
            copyScheduleEvent = new CopyScheduleEvent();
            copyPreamble = new CopyPreamble();
        }

        /// <summary>
        /// Returns three items in a fixed order: schedule events with the SchedulerEnabled flag,
        /// then TTS sequences, then preambles with their mode. Each list is a new List filled by
        /// the matching copier, not the source world's own list.
        /// </summary>
        public List<PasteSpecialItem> GetPasteSpecialItems(World source)
        {
            List<PasteSpecialItem> items = new List<PasteSpecialItem>();

            List<ScheduleEvent> scheduleEventList = new List<ScheduleEvent>();
            copyScheduleEvent.Copy(source.ScheduleEvents, scheduleEventList);
            items.Add(new ScheduleEventPasteItem(scheduleEventList, source.SchedulerEnabled));

            List<TTSSequence> ttsSequenceList = new List<TTSSequence>();
            copyTTSSequence.Copy(source.TTSSequences, ttsSequenceList);
            items.Add(new TTSSequencePasteItem(ttsSequenceList));

            List<Preamble> preambleList = copyPreamble.Copy(source.Preambles);
            // The mode is Custom when the world uses custom preambles and Universe otherwise, so
            // CustomPreambles false gives PreambleMode.Universe.
            items.Add(new PreamblePasteItem(preambleList, source.CustomPreambles ? PreambleMode.Custom : PreambleMode.Universe));

            return items;
        }

        public override void Copy(World source, World target)
        {
            // Id is copied along with the other settings, so the target carries the source world's
            // Id.
            target.Id = source.Id;
            target.Name = source.Name;
            target.Description = source.Description;
            target.TimeZone = source.TimeZone;
            target.NtpServerAddress = source.NtpServerAddress;
            target.SystemMuteText = source.SystemMuteText;
            target.DownlinkQuality = source.DownlinkQuality;
            target.UplinkQuality = source.UplinkQuality;
            target.LinkQuality = source.LinkQuality;
            target.MaxZoneId = source.MaxZoneId;
            target.NumberOfSimultaneousRegularPagesComputedAtLastCompile = source.NumberOfSimultaneousRegularPagesComputedAtLastCompile;
            target.CustomPreambles = source.CustomPreambles;

            // Preambles use the same field copier as the paste item, here through the overload
            // that fills the target's list.
            copyPreamble.Copy(source.Preambles, target.Preambles);
            copyControlHandle.Copy(source.ControlHandles, target.ControlHandles);

            CopyVI6 copyVI6 = new CopyVI6(null);
            copyVI6.Copy(source.VI6s, target.VI6s);

            // One CopyCategory instance serves all four category lists.
            CopyCategory copyCategory = new CopyCategory();
            copyCategory.Copy(source.ZoneCategories, target.ZoneCategories);
            copyCategory.Copy(source.PageCodeCategories, target.PageCodeCategories);
            copyCategory.Copy(source.EmergencyZoneCategories, target.EmergencyZoneCategories);
            copyCategory.Copy(source.EmergencyPageCodeCategories, target.EmergencyPageCodeCategories);

            CopyCobraNetBackgroundInput copyCobraNetBackgroundInput = new CopyCobraNetBackgroundInput();
            copyCobraNetBackgroundInput.Copy(source.CobraNetBackgroundInputs, target.CobraNetBackgroundInputs);

            CopyZone copyZone = new CopyZone();
            copyZone.Copy(source.Zones, target.Zones);

            CopyZoneBackgroundSource copyZoneBackgroundSource = new CopyZoneBackgroundSource();
            // Zones are matched by index: the background channels of source.Zones[i] go to
            // target.Zones[i]. This needs the zone copy above to keep order and count, and the
            // target world is also passed in.
            for (int i = 0; i < source.Zones.Count; i++)
            {
                copyZoneBackgroundSource.Copy(source.Zones[i].BackgroundChannels, target.Zones[i].BackgroundChannels, target);
            }

            CopyPageCode copyPageCode = new CopyPageCode();
            copyPageCode.Copy(source.PageCodes, target.PageCodes);
            // After the page codes are copied, each zone link in each copied page code gets a new
            // World holding only the source world's Id. For example, a source page code 0 with two
            // zones yields two fresh World objects on target.PageCodes[0], each with just that Id
            // set. The indexes assume the copied page codes and their zones keep the source's
            // order and count.
            for (int pageCodeCounter = 0; pageCodeCounter < source.PageCodes.Count; pageCodeCounter++)
            {
                for (int zoneCounter = 0; zoneCounter < source.PageCodes[pageCodeCounter].Zones.Count; zoneCounter++)
                {
                    World w = new World();
                    w.Id = source.PageCodes[pageCodeCounter].Zones[zoneCounter].World.Id;
                    target.PageCodes[pageCodeCounter].Zones[zoneCounter].World = w;
                }
            }

            CopyEmergencyMessage copyEmergencyMessage = new CopyEmergencyMessage();
            foreach (EmergencyMessage message in source.EmergencyMessages)
            {
                // Mute messages are skipped, and only non-mute messages are copied. They are
                // appended to the target's existing list, since that list is not cleared here.
                if (!message.IsMuteMessage)
                {
                    EmergencyMessage messageCopy = copyEmergencyMessage.Copy(message);
                    target.EmergencyMessages.Add(messageCopy);
                }
            }

            CopyEmergencyZone copyEmergencyZone = new CopyEmergencyZone();
            copyEmergencyZone.Copy(source.EmergencyZones, target.EmergencyZones);

            CopyEmergencyPageCode copyEmergencyPageCode = new CopyEmergencyPageCode();
            copyEmergencyPageCode.Copy(source.EmergencyPageCodes, target.EmergencyPageCodes);

            CopyVTPAudioFile copyVTPAudioFile = new CopyVTPAudioFile();
            copyVTPAudioFile.Copy(source.VTPAudioFiles, target.VTPAudioFiles);

            CopyDS4 copyDS4 = new CopyDS4(null);
            copyDS4.Copy(source.DS4s, target.DS4s);

            CopyDS10 copyDS10 = new CopyDS10(null);
            copyDS10.Copy(source.DS10s, target.DS10s);

            CopyWS4 copyWS4 = new CopyWS4(null);
            copyWS4.Copy(source.WS4s, target.WS4s);

            CopyWS10 copyWS10 = new CopyWS10(null);
            copyWS10.Copy(source.WS10s, target.WS10s);

            CopyVI8 copyVI8 = new CopyVI8(null);
            copyVI8.Copy(source.VI8s, target.VI8s);

            CopyVA2060 copyVA2060 = new CopyVA2060(null);
            copyVA2060.Copy(source.VA2060s, target.VA2060s);

            CopyVA4030 copyVA4030 = new CopyVA4030(null);
            copyVA4030.Copy(source.VA4030s, target.VA4030s);

            CopyVA8600 copyVA8600 = new CopyVA8600(null);
            copyVA8600.Copy(source.VA8600s, target.VA8600s);

            CopyVA8150CV copyVA8150CV = new CopyVA8150CV(null);
            copyVA8150CV.Copy(source.VA8150CVs, target.VA8150CVs);

            CopyVA4300CV copyVA4300CV = new CopyVA4300CV(null);
            copyVA4300CV.Copy(source.VA4300CVs, target.VA4300CVs);

            CopyVO4 copyVO4 = new CopyVO4(null);
            copyVO4.Copy(source.VO4s, target.VO4s);

            CopyVO4e copyVO4e = new CopyVO4e(null);
            copyVO4e.Copy(source.VO4es, target.VO4es);

            CopyGPIO1 copyGPIO1 = new CopyGPIO1(null);
            copyGPIO1.Copy(source.GPIO1s, target.GPIO1s);

            CopyANC copyANC = new CopyANC(null);
            copyANC.Copy(source.ANCs, target.ANCs);

            CopyLSI copyLSI = new CopyLSI(null);
            copyLSI.Copy(source.LSIs, target.LSIs);

            CopyWR1 copyWR1 = new CopyWR1(null);
            copyWR1.Copy(source.WR1s, target.WR1s);

            CopyMS1 copyMS1 = new CopyMS1(null);
            copyMS1.Copy(source.MS1s, target.MS1s);

            // The scheduler flag is set together with the events, matching what the schedule paste
            // item carries.
            target.SchedulerEnabled = source.SchedulerEnabled;
            copyScheduleEvent.Copy(source.ScheduleEvents, target.ScheduleEvents);

            CopyTTS1 copyTTS1 = new CopyTTS1(null);
            copyTTS1.Copy(source.TTS1s, target.TTS1s);
            // Sequences reuse the field copier that GetPasteSpecialItems also uses.
            copyTTSSequence.Copy(source.TTSSequences, target.TTSSequences);

            CopyVoIP1 copyVoIP1 = new CopyVoIP1(null);
            copyVoIP1.Copy(source.VoIP1s, target.VoIP1s);

            CopyPOTS1 copyPOTS1 = new CopyPOTS1(null);
            copyPOTS1.Copy(source.POTS1s, target.POTS1s);

            CopyNonTeltetiaBundle copyNonTeltetiaBundle = new CopyNonTeltetiaBundle();
            copyNonTeltetiaBundle.Copy(source.NonTeltetiaBundles, target.NonTeltetiaBundles);

            CopyNonTeltetiaCobraNetDevice copyNonTeltetiaCobraNetDevice = new CopyNonTeltetiaCobraNetDevice();
            copyNonTeltetiaCobraNetDevice.Copy(source.NonTeltetiaDevices, target.NonTeltetiaDevices);

            // The emergency system configuration is copied last, onto the target's existing
            // object.
            CopyEmergencySystemConfiguration copyEmergencySystemConfiguration = new CopyEmergencySystemConfiguration();
            copyEmergencySystemConfiguration.Copy(source.EmergencySystemConfiguration, target.EmergencySystemConfiguration);
        }
    }
}
