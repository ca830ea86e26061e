/*
 * Produces a world's TTS sequence list as a TTSSequenceListXMLProxy plus its serialized bytes.
 * CompileTTSSequenceListXML replaces world.TTSSequenceList with a new list and stamps version data
 * from Project.Universe.LastConfig. It then sets fixed limits and flattens the world's sequences,
 * MS1 devices and TTS1 units into proxy lists, serializing as the final step.
 * UpdateWorldFromImportedXML only adopts an imported proxy and refreshes its bytes; it does not
 * rebuild the world's sequences, devices or units from it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.DataLayer.Database;
using Teltetia.Network.Services;

namespace Teltetia.BusinessLayer.Managers
{
    public static class TTSSequenceListManager
    {
        /// <summary>
        /// Both limits are written unchanged into every compiled list, as MaxSessionCountPerMS1 and
        /// MaxAttemptCountPerMS1.
        /// </summary>
        public const UInt16 MaxSessionCountPerMS1 = 10;
        public const UInt16 MaxAttempCountPerMS1 = 5;
        
        public static void UpdateWorldFromImportedXML(TTSSequenceList ttsSequenceList, TTSSequenceListXMLProxy importedXML)
        {
            ttsSequenceList.TTSSequenceListXML = importedXML;

            ttsSequenceList.TTSSequenceListXMLInBytes = Framework.Xml.GenericXmlStreamer.RunSerializationToBytes<TTSSequenceListXMLProxy>(ttsSequenceList.TTSSequenceListXML); 
        }
        
        public static void CompileTTSSequenceListXML(World world, UInt32 guiBuildNumber, DateTime generationTime)
        {
            // A new TTSSequenceList is created on each compile, so any proxy or bytes from an
            // earlier compile or import are discarded.
            world.TTSSequenceList = new TTSSequenceList(world);

            world.TTSSequenceList.TTSSequenceListXML= new TTSSequenceListXMLProxy();
            world.TTSSequenceList.TTSSequenceListXML.DateOfGeneration = generationTime;
            world.TTSSequenceList.TTSSequenceListXML.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            world.TTSSequenceList.TTSSequenceListXML.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            world.TTSSequenceList.TTSSequenceListXML.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;

            world.TTSSequenceList.TTSSequenceListXML.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;

            world.TTSSequenceList.TTSSequenceListXML.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            world.TTSSequenceList.TTSSequenceListXML.GUIVersionNumber = guiBuildNumber;

            world.TTSSequenceList.TTSSequenceListXML.World = world.Id;
            // MaxPageLength, CacheConversions and CacheSize are fixed here rather than read from
            // the world; StoreDuration comes from the project.
            world.TTSSequenceList.TTSSequenceListXML.MaxPageLength = 1800;
            world.TTSSequenceList.TTSSequenceListXML.StoreDuration = Project.Universe.MS1StoreDuration;
            world.TTSSequenceList.TTSSequenceListXML.CacheConversions = true;
            world.TTSSequenceList.TTSSequenceListXML.CacheSize = 32767;
            world.TTSSequenceList.TTSSequenceListXML.MaxSessionCountPerMS1 = TTSSequenceListManager.MaxSessionCountPerMS1;
            world.TTSSequenceList.TTSSequenceListXML.MaxAttemptCountPerMS1 = TTSSequenceListManager.MaxAttempCountPerMS1;

            //Sequences
            uint seqId = 0;
            // Ids follow enumeration order starting at 1 because seqId is pre-incremented, so the
            // first sequence gets 1 and the third gets 3; they are regenerated on every compile,
            // so an id shifts when earlier sequences are added or removed.
            world.TTSSequenceList.TTSSequenceListXML.Sequences = new List<TTSSequenceXMLProxy>();

            foreach (TTSSequence ttsSeq in world.TTSSequences)
            {
                List<TTSElementXMLProxy> elements = new List<TTSElementXMLProxy>();
                foreach (TTSElement ttsElem in ttsSeq.Elements)
                {
                    // An element without an audio file gets an empty path, and the separate
                    // AudioFile != null argument tells the proxy whether one is attached.
                    String audioFile = String.Empty;
                    if(ttsElem.AudioFile != null)
                    {
                        audioFile = ttsElem.AudioFile.FilenameAndRelativePath;
                    }

                    elements.Add(new TTSElementXMLProxy(audioFile, ttsElem.Text, ttsElem.Order, ttsElem.AudioFile != null, ttsElem.IsTextReadOnly, ttsElem.IsList, ttsElem.MaxTextLength, (byte)ttsElem.TextInputMode));
                }
                
                List<TTSSequenceZoneXMLProxy> zones = new List<TTSSequenceZoneXMLProxy>();
                foreach (TTSSequenceZone ttsZone in ttsSeq.Zones)
                {
                    // Zone links with a null Zone are skipped, so a sequence may get fewer zone
                    // proxies than ttsSeq.Zones entries, or none, and a sequence without a voice
                    // passes a null voice proxy.
                    if(ttsZone.Zone != null)
                    {
                        zones.Add(new TTSSequenceZoneXMLProxy(ttsZone.Zone.Id, ttsZone.Zone.Name, ttsZone.Zone.Description));
                    }
                }

                TTSVoiceXMLProxy voice = null;
                if(ttsSeq.Voice != null)
                {
                    voice = new TTSVoiceXMLProxy(ttsSeq.Voice.Language, ttsSeq.Voice.Name, ttsSeq.Voice.Description, ttsSeq.Voice.PlaybackSpeed);
                }

                world.TTSSequenceList.TTSSequenceListXML.Sequences.Add(new TTSSequenceXMLProxy(++seqId, elements, zones, voice, ttsSeq.Name, (Int32)ttsSeq.Priority, ttsSeq.Colour, ttsSeq.Scrolling, ttsSeq.Preamble,
                    ttsSeq.AutoRepeat.Enabled, ttsSeq.AutoRepeat.RepetitionCount, ttsSeq.AutoRepeat.RepetitionInterval, ttsSeq.AutoRepeat.AllowInfinitePlayback, ttsSeq.AutoRepeat.IsInfinitePlayback,
                    ttsSeq.AutoRepeat.CanModifyRepetitionCount, ttsSeq.AutoRepeat.CanModifyRepetitionInterval, ttsSeq.AutoRepeat.IsRepetitionIntervalSecondBased, 
                    ttsSeq.AutoRepeat.MinimumRepetitionCount, ttsSeq.AutoRepeat.MaximumRepetitionCount, ttsSeq.AutoRepeat.MinimumRepetitionInterval, ttsSeq.AutoRepeat.MaximumRepetitionInterval));
            }

            //MS1s
            world.TTSSequenceList.TTSSequenceListXML.MS1s = new List<MS1XmlProxy>();
            foreach (MS1 ms1 in world.MS1s)
            {
                // SSL support is looked up per device from the world id and the device's type id,
                // so entries can differ within one world.
                bool sslEnabled = DeviceService.SupportsSsl(world.Id, ms1.GetDeviceTypeId());
                world.TTSSequenceList.TTSSequenceListXML.MS1s.Add(new MS1XmlProxy(ms1.Id, ms1.ControlIPAddress.ToString(), sslEnabled));
            }

            //TTS1s
            world.TTSSequenceList.TTSSequenceListXML.TTS1s = new List<TTS1XmlProxy>();
            foreach (TTS1 tts1 in world.TTS1s)
            {
                // The last argument is true only when the unit's Model is TTSModel.TTS1.
                world.TTSSequenceList.TTSSequenceListXML.TTS1s.Add(new TTS1XmlProxy(tts1.Id, tts1.Name, tts1.Description, tts1.PrimaryIPAddress.ToString(), tts1.Model == TTSModel.TTS1));
            }

            // Serialization runs after all three lists are filled, so the bytes cover them all.
            world.TTSSequenceList.TTSSequenceListXMLInBytes = Framework.Xml.GenericXmlStreamer.RunSerializationToBytes<TTSSequenceListXMLProxy>(world.TTSSequenceList.TTSSequenceListXML);
        }
    }
}
