/*
 * Holds the text-to-speech sequence document in a form XmlSerializer can read and write: the
 * sequence list, the MS1 and TTS1 device lists, conversion and session settings, and the version
 * and origin fields of the project that produced it. Every private field sits behind a public
 * read/write property, and the serializer maps those properties to elements. ConfigId packs five
 * of the origin fields into one value on each read. CreateCopy duplicates the document with fresh
 * list objects. ContainsSameContents compares two documents by list contents and settings and
 * skips most origin fields. Both methods need all three lists set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Teltetia.Network.Config;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// Root of the speech sequence document. It keeps its own copy of the version and origin fields
    /// rather than deriving from BaseXMLProxy.
    /// </summary>
    [XmlRoot("SequenceDocument")]
    [Serializable]
    public class TTSSequenceListXMLProxy
    {
        /// <summary>
        /// Sequences of the document. ContainsSameContents matches them with IsEqualTo, whatever
        /// their position in the list.
        /// </summary>
        private List<TTSSequenceXMLProxy>   sequences;
        /// <summary>
        /// MS1 devices. CreateCopy copies them and ContainsSameContents compares them the same way
        /// as the sequences.
        /// </summary>
        private List<MS1XmlProxy>           ms1s;
        /// <summary>
        /// TTS1 devices, copied and compared the same way as the MS1 list.
        /// </summary>
        private List<TTS1XmlProxy>  tts1s;

        /// <summary>
        /// These settings are copied one by one in CreateCopy and each is compared for plain
        /// equality at the end of ContainsSameContents.
        /// </summary>
        private int                                     maxPageLength;
        private int                                     storeDuration;
        private bool                                    cacheConversions;
        private ushort                                  cacheSize;
        private ushort                                  maxSessionCountPerMS1;
        private ushort                                  maxAttemptCountPerMS1;

        // BaseXmlProxy
        private uint            configVersionNumber;
        /// <summary>
        /// Of the origin fields, only world is compared by ContainsSameContents. ConfigId does not
        /// use it.
        /// </summary>
        private byte            world;
        private DateTime        projectCreationTime;
        private DateTime        projectCompilationTime;
        /// <summary>
        /// SourceMachine is one of the five values ConfigId is built from. ContainsSameContents
        /// does not compare it.
        /// </summary>
        private uint            sourceMachine;        
        /// <summary>
        /// CreateCopy copies this value, but neither ConfigId nor ContainsSameContents uses it.
        /// </summary>
        private DateTime        dateOfGeneration;
        private bool            wasCreatedInAReleaseVersion;
        /// <summary>
        /// Passed to ConfigId as its last argument. ContainsSameContents does not compare it.
        /// </summary>
        private uint guiVersionNumber;

        /// <summary>
        /// Needed by XmlSerializer. The three lists stay null, and CreateCopy and
        /// ContainsSameContents throw until they are set.
        /// </summary>
        public TTSSequenceListXMLProxy()
        {
        }

        /// <summary>
        /// Built on each read from the stored origin fields. XmlIgnore keeps it out of the file,
        /// since it has no setter and is not data of its own.
        /// </summary>
        [XmlIgnore]
        public ConfigId ConfigId
        {
            get
            {
                // The arguments go in this order: source machine, creation time, compilation time,
                // release flag, GUI version. ConfigVersionNumber, World and DateOfGeneration play
                // no part in the id.
                return new ConfigId( SourceMachine, ProjectCreationTime, ProjectCompilationTime, WasCreatedInAReleaseVersion, GUIVersionNumber );
            }
        }

        /// <summary>
        /// No XML attribute renames this property or the ones after it, so XmlSerializer writes
        /// each as an element named after the property.
        /// </summary>
        public uint ConfigVersionNumber
        {
            get
            {
                return configVersionNumber;
            }

            set
            {
                configVersionNumber = value;
            }
        }

        public uint SourceMachine
        {
            get
            {
                return sourceMachine;
            }

            set
            {
                sourceMachine = value;
            }
        }

        public DateTime ProjectCompilationTime
        {
            get
            {
                return projectCompilationTime;
            }

            set
            {
                projectCompilationTime = value;
            }
        }

        public DateTime ProjectCreationTime
        {
            get
            {
                return projectCreationTime;
            }

            set
            {
                projectCreationTime = value;
            }
        }

        public uint GUIVersionNumber
        {
            get
            {
                return guiVersionNumber;
            }

            set
            {
                guiVersionNumber = value;
            }
        }

        public bool WasCreatedInAReleaseVersion
        {
            get
            {
                return wasCreatedInAReleaseVersion;
            }

            set
            {
                wasCreatedInAReleaseVersion = value;
            }
        }

        public DateTime DateOfGeneration
        {
            get
            {
                return dateOfGeneration;
            }

            set
            {
                dateOfGeneration = value;
            }
        }

        public List<TTSSequenceXMLProxy> Sequences
        {
            get
            {
                return sequences;
            }

            // Stores the caller's list itself, not a copy. Later changes made through either
            // reference are seen by both.
            set
            {
                sequences = value;
            }
        }

        public List<MS1XmlProxy> MS1s
        {
            get
            {
                return ms1s;
            }

            set
            {
                ms1s = value;
            }
        }

        public List<TTS1XmlProxy> TTS1s
        {
            get
            {
                return tts1s;
            }

            set
            {
                tts1s = value;
            }
        }

        /// <summary>
        /// The value is a byte, so world numbers run from 0 to 255.
        /// </summary>
        public byte World
        {
            get
            {
                return world;
            }

            set
            {
                world = value;
            }
        }

        public int MaxPageLength
        {
            get
            {
                return maxPageLength;
            }

            set
            {
                maxPageLength = value;
            }
        }

        public int StoreDuration
        {
            get
            {
                return storeDuration;
            }

            set
            {
                storeDuration = value;
            }
        }

        public bool CacheConversions
        {
            get
            {
                return cacheConversions;
            }

            set
            {
                cacheConversions = value;
            }
        }

        public ushort CacheSize
        {
            get
            {
                return cacheSize;
            }

            set
            {
                cacheSize = value;
            }
        }

        public ushort MaxSessionCountPerMS1
        {
            get
            {
                return maxSessionCountPerMS1;
            }

            set
            {
                maxSessionCountPerMS1 = value;
            }
        }

        public ushort MaxAttemptCountPerMS1
        {
            get
            {
                return maxAttemptCountPerMS1;
            }

            set
            {
                maxAttemptCountPerMS1 = value;
            }
        }

        /// <summary>
        /// Returns a copy of the configuration object with new lists.
        /// </summary>
        /// <returns>A copy of the configuration object.</returns>
        public TTSSequenceListXMLProxy CreateCopy()
        {
            // The initializer can set the new object's private fields directly because it is the
            // same class. Each list is rebuilt from an array of the old one, so adding or removing
            // entries on the copy leaves this object's lists unchanged.
            TTSSequenceListXMLProxy ttsSequenceList =
                new TTSSequenceListXMLProxy()
                {
                    ms1s = new List<MS1XmlProxy>(ms1s.ToArray()),
                    tts1s = new List<TTS1XmlProxy>(tts1s.ToArray()),
                    sequences = new List<TTSSequenceXMLProxy>(sequences.ToArray()),
                    maxPageLength = maxPageLength,
                    storeDuration = storeDuration,
                    cacheConversions = cacheConversions,
                    cacheSize = cacheSize,
                    maxSessionCountPerMS1 = maxSessionCountPerMS1,
                    maxAttemptCountPerMS1 = maxAttemptCountPerMS1,

                    // Copy data from the base XML proxy.
                    configVersionNumber = configVersionNumber,
                    world = world,
                    projectCreationTime = projectCreationTime,
                    projectCompilationTime = projectCompilationTime,
                    sourceMachine = sourceMachine,
                    dateOfGeneration = dateOfGeneration,
                    wasCreatedInAReleaseVersion = wasCreatedInAReleaseVersion,
                    guiVersionNumber = guiVersionNumber
                };
            return ttsSequenceList;
        }

        /// <summary>
        /// Returns whether this configuration object contains the same
        /// data as the passed in configuration object.
        /// </summary>
        /// <param name="ttsSequenceList">The configuration object to compare with.</param>
        public bool ContainsSameContents(TTSSequenceListXMLProxy ttsSequenceList)
        {
            // Count check first. Without it, a shorter list whose items all appear in the other
            // would pass the one-way search below.
            if (Sequences.Count != ttsSequenceList.Sequences.Count)
            {
                // A mismatch here returns before the device lists or settings are looked at.
                return false;
            }
            // Checks one way only: every sequence here needs some equal sequence in the other
            // list. Duplicates are not tallied, so [A, A] against [A, B] passes.
            foreach (TTSSequenceXMLProxy ttsSequenceA in Sequences)
            {
                bool match = false;
                // Order does not matter: [A, B] against [B, A] passes, because each item is
                // searched for across the whole other list.
                foreach (TTSSequenceXMLProxy ttsSequenceB in ttsSequenceList.Sequences)
                {
                    // Whether two items count as equal is decided only by the item type's
                    // IsEqualTo.
                    if (ttsSequenceA.IsEqualTo(ttsSequenceB))
                    {
                        match = true;
                        break;
                    }
                }
                if (!match)
                {
                    // A single unmatched sequence ends the comparison.
                    return false;
                }
            }
            // MS1 devices use the same count check and one-way presence match as the sequences.
            if (MS1s.Count != ttsSequenceList.MS1s.Count)
            {
                // A mismatch in the MS1 count returns false even when all sequences matched.
                return false;
            }
            foreach (MS1XmlProxy ms1A in MS1s)
            {
                bool match = false;
                foreach (MS1XmlProxy ms1B in ttsSequenceList.MS1s)
                {
                    if (ms1A.IsEqualTo(ms1B))
                    {
                        match = true;
                        break;
                    }
                }
                if (!match)
                {
                    return false;
                }
            }
            // TTS1 devices use the same count check and one-way presence match as the sequences.
            if (TTS1s.Count != ttsSequenceList.TTS1s.Count)
            {
                return false;
            }
            // A null TTS1s list on either side throws at the count check above.
            foreach (TTS1XmlProxy tts1A in TTS1s)
            {
                bool match = false;
                foreach (TTS1XmlProxy tts1B in ttsSequenceList.TTS1s)
                {
                    if (tts1A.IsEqualTo(tts1B))
                    {
                        match = true;
                        break;
                    }
                }
                if (!match)
                {
                    return false;
                }
            }
            // Scalar settings are checked only after all three lists match. SourceMachine,
            // ConfigVersionNumber, DateOfGeneration, the two project times, the release flag and
            // the GUI version are never compared. Two documents that differ only in those fields
            // count as equal.
            if (MaxPageLength != ttsSequenceList.MaxPageLength)
            {
                return false;
            }
            if (StoreDuration != ttsSequenceList.StoreDuration)
            {
                return false;
            }
            // World is the only origin field that takes part in the comparison.
            if (World != ttsSequenceList.World)
            {
                return false;
            }
            if (CacheConversions != ttsSequenceList.CacheConversions)
            {
                return false;
            }
            if (CacheSize != ttsSequenceList.CacheSize)
            {
                return false;
            }
            if (MaxSessionCountPerMS1 != ttsSequenceList.MaxSessionCountPerMS1)
            {
                return false;
            }
            if (MaxAttemptCountPerMS1 != ttsSequenceList.MaxAttemptCountPerMS1)
            {
                return false;
            }
            // True is returned only when the three lists have equal counts, each item has a match
            // in the other list, and all seven scalar settings including World are equal.
            return true;
        }
    }
}
