/*
 * Holds a stored TTS sequence list as raw XML bytes, turns them into a proxy only when the proxy
 * is first read, and builds version details from that proxy. The file also defines
 * ScheduleXMLProxy, a serializable schedule holding the project identity fields, the generation
 * date, the scheduler on/off setting and the list of schedule event proxies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.Core.Xml;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
    [Serializable]
    public class TTSSequenceList : WorldEntity
    {
        /// <summary>
        /// The byte array and the proxy are kept separate: setting either one leaves the other
        /// unchanged.
        /// </summary>
        private byte[] ttsSequenceListXMLInBytes;
        private TTSSequenceListXMLProxy ttsSequenceListXml;

        public byte[] TTSSequenceListXMLInBytes
        {
            get { return ttsSequenceListXMLInBytes; }
            set { ttsSequenceListXMLInBytes = value; }
        }

        public TTSSequenceListXMLProxy TTSSequenceListXML
        {
            get
            {
                // Deserialises only when no proxy is cached and bytes exist. The result is cached,
                // so later changes to the bytes are not seen until the proxy is set back to null.
                // With neither field set, this returns null.
                if (ttsSequenceListXml == null && TTSSequenceListXMLInBytes != null)
                {
                    ttsSequenceListXml = Teltetia.Framework.Xml.GenericXmlStreamer.RunDeSerialization<TTSSequenceListXMLProxy>(
                        new MemoryStream(
                            TTSSequenceListXMLInBytes));
                }
                return ttsSequenceListXml;
            }
            set { ttsSequenceListXml = value; }
        }

        public TTSSequenceListVersionInfo Version
        {
            get
            {
                // Each read builds a new version object; the first read may trigger the
                // deserialisation above, and later reads reuse the cached proxy.
                if (TTSSequenceListXML != null)
                {
                    return new TTSSequenceListVersionInfo(
                        new ConfigId(TTSSequenceListXML.SourceMachine, TTSSequenceListXML.ProjectCreationTime, TTSSequenceListXML.ProjectCompilationTime, TTSSequenceListXML.WasCreatedInAReleaseVersion, TTSSequenceListXML.GUIVersionNumber),
                        TTSSequenceListXML.DateOfGeneration);
                }
                return null;
            }
        }

        public TTSSequenceList()
            : base()
        {

        }

        /// <summary>
        /// Sets only the World link; with no bytes or proxy yet, Version returns null until one is
        /// supplied.
        /// </summary>
        public TTSSequenceList(World world)
        {
            World = world;
        }
    }

    [Serializable]
    public class ScheduleXMLProxy
    {
        public ScheduleXMLProxy()
        {
        }

        private UInt32 configVersionNumber;
        private DateTime projectCreationTime;
        private DateTime projectCompilationTime;
        private UInt32 sourceMachine;
        private Boolean wasCreatedInAReleaseVersion;
        private UInt32 guiVersionNumber;
        private DateTime dateOfGeneration;

        /// <summary>
        /// Has no initialiser, so ScheduleEvents is null until it is set.
        /// </summary>
        private List<ScheduleEventXmlProxy> scheduleEvents;
        private Boolean schedulerEnabled;

        /// <summary>
        /// Built on each read from five stored fields (ConfigVersionNumber is not one of them) and
        /// kept out of the XML, since those fields are written on their own.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ConfigId ConfigId
        {
            get { return new ConfigId(SourceMachine, ProjectCreationTime, ProjectCompilationTime, WasCreatedInAReleaseVersion, GUIVersionNumber); }
        }

        public UInt32 ConfigVersionNumber
        {
            get { return configVersionNumber; }
            set { configVersionNumber = value; }
        }

        public UInt32 SourceMachine
        {
            get { return sourceMachine; }
            set { sourceMachine = value; }
        }

        public DateTime ProjectCompilationTime
        {
            get { return projectCompilationTime; }
            set { projectCompilationTime = value; }
        }

        public DateTime ProjectCreationTime
        {
            get { return projectCreationTime; }
            set { projectCreationTime = value; }
        }

        public UInt32 GUIVersionNumber
        {
            get { return guiVersionNumber; }
            set { guiVersionNumber = value; }
        }
        public Boolean WasCreatedInAReleaseVersion
        {
            get { return wasCreatedInAReleaseVersion; }
            set { wasCreatedInAReleaseVersion = value; }
        }
        public DateTime DateOfGeneration
        {
            get { return dateOfGeneration; }
            set { dateOfGeneration = value; }
        }

        public List<ScheduleEventXmlProxy> ScheduleEvents
        {
            get { return scheduleEvents; }
            set { scheduleEvents = value; }
        }

        public Boolean SchedulerEnabled
        {
            get { return schedulerEnabled; }
            set { schedulerEnabled = value; }
        }
    }
}
