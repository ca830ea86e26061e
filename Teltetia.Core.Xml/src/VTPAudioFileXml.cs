/*
 * Describes a list of audio files for one world, together with the configuration metadata used to
 * build a ConfigId, in a form XmlSerializer can write and read through public auto-properties.
 * Each VTPAudioFileXmlProxy holds one file's relative path and its Order value, and its IsEqualTo
 * compares both.
 */
using System;
using System.Collections.Generic;
using Teltetia.Network.Config;

namespace Teltetia.Core.Xml
{
    [Serializable]
    public class VTPAudioFileListXmlProxy
    {
        public byte WorldId { get; set; }
        public List<VTPAudioFileXmlProxy> VTPAudioFiles { get; set; }
        public uint GUIVersionNumber { get; set; }
        public uint ConfigVersionNumber { get; set; }
        public DateTime ProjectCreationTime { get; set; }
        public DateTime ProjectCompilationTime { get; set; }
        public DateTime DateOfGeneration { get; set; }
        public uint SourceMachine { get; set; }
        public bool WasCreatedInAReleaseVersion { get; set; }

        /// <summary>
        /// Built anew from five stored properties on every read. XmlIgnore keeps it out of the XML,
        /// so only those properties are saved, and the value is rebuilt from them after loading.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ConfigId ConfigId =>
            new ConfigId(SourceMachine, ProjectCreationTime, ProjectCompilationTime, WasCreatedInAReleaseVersion, GUIVersionNumber);

        /// <summary>
        /// The new list holds the same VTPAudioFileXmlProxy objects, so editing a file entry
        /// through the copy also changes the original. A null VTPAudioFiles makes the List
        /// constructor throw ArgumentNullException.
        /// </summary>
        public VTPAudioFileListXmlProxy CreateCopy()
        {
            return new VTPAudioFileListXmlProxy
            {
                WorldId = WorldId,
                GUIVersionNumber = GUIVersionNumber,
                ConfigVersionNumber = ConfigVersionNumber,
                ProjectCreationTime = ProjectCreationTime,
                ProjectCompilationTime = ProjectCompilationTime,
                DateOfGeneration = DateOfGeneration,
                SourceMachine = SourceMachine,
                WasCreatedInAReleaseVersion = WasCreatedInAReleaseVersion,
                VTPAudioFiles = new List<VTPAudioFileXmlProxy>(VTPAudioFiles)
            };
        }
    }

    [Serializable]
    public class VTPAudioFileXmlProxy
    {
        public string AudioFilenameAndRelativePath { get; set; }
        public int Order { get; set; }

        public VTPAudioFileXmlProxy()
        {
        }

        public VTPAudioFileXmlProxy(string audioFilenameAndRelativePath, int order)
        {
            AudioFilenameAndRelativePath = audioFilenameAndRelativePath;
            Order = order;
        }

        /// <summary>
        /// Paths are compared with string ==, which is ordinal and case-sensitive, so "a.wav" and
        /// "A.wav" differ. The argument must be non-null.
        /// </summary>
        public bool IsEqualTo(VTPAudioFileXmlProxy vtpAudioFileXmlProxy)
        {
            if (AudioFilenameAndRelativePath == vtpAudioFileXmlProxy.AudioFilenameAndRelativePath && Order == vtpAudioFileXmlProxy.Order)
                return true;
            return false;
        }
    }
}
