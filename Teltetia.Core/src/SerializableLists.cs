using System;
using System.Collections.Generic;
using Teltetia.Core.Xml;
using Teltetia.Core.Properties;

namespace Teltetia.Core
{
    /// <summary>
    /// This class represents a sorted linked list of PageCodeAudioFile objects.
    /// </summary>
    [Serializable]
    public class SortedPageCodeAudioFileList : SortedBaseList<PageCodeAudioFile>
    {
        /// <summary>
        /// Orders audio files by their Order value, ascending.
        /// </summary>
        protected override int Compare(PageCodeAudioFile x, PageCodeAudioFile y)
        {
            return x.Order.CompareTo(y.Order);
        }
    }

    /// <summary>
    /// This class represents a sorted linked list of PageCode objects.
    /// </summary>
    [Serializable]
    public class SortedPageCodeList : SortedBaseList<PageCode>
    {
        /// <summary>
        /// Orders page codes by page number, ascending.
        /// </summary>
        protected override int Compare(PageCode x, PageCode y)
        {
            return x.PageNo.CompareTo(y.PageNo);
        }

        /// <summary>
        /// Finds the specified page code by its page number.
        /// </summary>
        /// <param name="pageCodeId">The page number of the page code to locate.</param>
        /// <returns>The PageCode object, or null if not found.</returns>
        public PageCode Find(ushort pageCodeId)
        {
            foreach (PageCode pageCode in this)
            {
                if (pageCode.PageNo == pageCodeId)
                {
                    return pageCode;
                }
            }
            // Not found.
            return null;   
        }
    }

    /// <summary>
    /// This class represents a sorted linked list of RecordedAnnouncementAudioFile objects.
    /// </summary>
    [Serializable]
    public class SortedRecordedAnnouncementAudioFileList : SortedBaseList<RecordedAnnouncementAudioFile>
    {
        /// <summary>
        /// Orders recorded announcement files by their Order value, ascending.
        /// </summary>
        protected override int Compare(RecordedAnnouncementAudioFile x, RecordedAnnouncementAudioFile y)
        {
            return x.Order.CompareTo(y.Order);
        }
    }

    /// <summary>
    /// This class represents a sorted linked list of TTSElement objects.
    /// </summary>
    [Serializable]
    public class SortedTTSElementList : SortedBaseList<TTSElement>
    {
        /// <summary>
        /// Orders TTS elements by their Order value, ascending.
        /// </summary>
        protected override int Compare(TTSElement x, TTSElement y)
        {
            return x.Order.CompareTo(y.Order);
        }
    }

    /// <summary>
    /// This class represents a list of TTS sequences that has been sorted by name.
    /// </summary>
    [Serializable]
    public class SortedTTSSequenceList : SortedBaseList<TTSSequence>
    {
        /// <summary>
        /// Finds and returns the TTS sequence based on the specified name.
        /// </summary>
        /// <param name="name">The name of the TTS sequence to find.</param>
        /// <returns>The instance with the specified name, otherwise null if not found.</returns>
        public TTSSequence Find(string name)
        {
            // Loop trough all items.
            foreach (TTSSequence ttsSequence in this)
            {
                // Determine if the name matches the name of the specified object.
                if (ttsSequence.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    // Match found, so stop looking.
                    return ttsSequence;
                }
            }
            // TTS sequence not found.
            return null;
        }
        /// <summary>
        /// Uses the culture-sensitive, case-sensitive string comparison, while Find matches names
        /// ordinal and case-insensitive. Two names that differ only in case can both sort apart and
        /// both match the same Find call.
        /// </summary>
        protected override int Compare(TTSSequence x, TTSSequence y)
        {
            return x.Name.CompareTo(y.Name);
        }
    }

    /// <summary>
    /// This class represents a sorted linked list of TTSVoice objects.
    /// </summary>
    [Serializable]
    public class SortedTTSVoiceList : SortedBaseList<TTSVoice>
    {
        /// <summary>
        /// File name looked for in the project folder, or next to the entry assembly when no folder
        /// is given.
        /// </summary>
        private const string xmlFileName = @"ttsvoice.xml";

        /// <summary>
        /// Selects which group sorts first when Compare meets one IsVivokaVoice voice and one other
        /// voice.
        /// </summary>
        private bool orderByTTS2;
        
        public bool OrderByTTS2
        {
            get { return orderByTTS2; }
            // Re-sorts only when the value actually changes, because Compare reads this flag.
            set
            {
                if (orderByTTS2 != value)
                {
                    orderByTTS2 = value;
                    Sort();
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal SortedTTSVoiceList()
        {
            // A null folder makes Load look next to the entry assembly, then fall back to the
            // embedded defaults.
            Load(null);
        }

        /// <summary>
        /// Serialises the voices in their current sorted order.
        /// </summary>
        public byte[] SerializeToBytes()
        {
            return TTSVoiceHelper.SerializeInByteArray(ToList());
        }

        /// <summary>
        /// Loads TTS Voice list from the file.
        /// </summary>
        public void Load(string projectFolder)
        {
            Clear();
            // Returns null only when projectFolder is null and there is no entry assembly.
            string xmlFullPath = GetXmlPath(projectFolder);

            if (!string.IsNullOrEmpty(xmlFullPath) && System.IO.File.Exists(xmlFullPath))
            {
                List<TTSVoiceXMLProxy> ttsVoices = TTSVoiceHelper.LoadXml(xmlFullPath);
                // A null result from LoadXml is treated like an empty file, so the embedded
                // defaults load.
                if (ttsVoices != null)
                {
                    foreach (TTSVoiceXMLProxy ttsVoice in ttsVoices)
                    {
                        Add(new TTSVoice(ttsVoice));
                    }
                }
            }

            // Covers a missing file, a null result and a file with no entries alike.
            if (this.Count == 0)
            {
                foreach (TTSVoiceXMLProxy ttsVoice in TTSVoiceHelper.FromXml(Resources.ttsvoice))
                {
                    Add(new TTSVoice(ttsVoice));
                }
            }

            // Appending only when none are present keeps these voices from being added twice when
            // the project file already holds them.
            if (!ContainsVivokaVoices())
            {
                // Add Vivoka voices.
                foreach (TTSVoiceXMLProxy ttsVoice in TTSVoiceHelper.FromXml(Resources.tts2voice))
                {
                    Add(new TTSVoice(ttsVoice));
                }
            }
        }

        /// <summary>
        /// Writes to projectFolder + "\\" + ttsvoice.xml. Any existing file is deleted before the
        /// new one is written. Only InvalidOperationException from serialisation is caught and
        /// written to the console; other exceptions propagate.
        /// </summary>
        public void Save(string projectFolder)
        {
            string path = projectFolder + @"\" + xmlFileName;
            if (!string.IsNullOrEmpty(path))
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }

                try
                {
                    TTSVoiceHelper.Serialize(ToList(), path);
                }
                catch (InvalidOperationException exception)
                {
                    Console.WriteLine(exception);
                }
            }
        }

        /// <summary>
        /// The default voice is whichever voice sorts first, so it depends on OrderByTTS2. Returns
        /// null on an empty list.
        /// </summary>
        public TTSVoice GetDefaultVoice()
        {
            if (this.Count > 0)
            {
                return this[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null if that name/language pair is not in the list.
        /// </summary>
        public TTSVoice GetDefaultVivokaVoice()
        {
            return Find("Zoe", "eng-us");
        }

        /// <summary>
        /// Finds and returns the TTS Voice instance based on the specified name and language.
        /// </summary>
        /// <param name="name">The name of the TTS Voice.</param>
        /// <param name="language">The language of the TTS Voice.</param>
        /// <returns>The TTS Voice with the specified name and language, otherwise null if not found.</returns>
        public TTSVoice Find(string name, string language)
        {
            // Loop trough all items.
            foreach (TTSVoice ttsVoice in this)
            {
                // Determine if the name and language match the name and language of the specified object.
                if (ttsVoice.Name.Equals(name, StringComparison.OrdinalIgnoreCase) &&
                    ttsVoice.Language.Equals(language, StringComparison.OrdinalIgnoreCase))
                {
                    // Match found, so stop looking.
                    return ttsVoice;
                }
            }
            // TTS Voice not found.
            return null;
        }

        /// <summary>
        /// Finds and returns the TTS Voice instance based on the specified name.
        /// </summary>
        /// <param name="name">The name of the TTS Voice.</param>
        /// <param name="isVivokaVoice">A value indicating whether to look for a Vivoka voice.</param>
        /// <returns>The TTS Voice with the specified name, otherwise null if not found.</returns>
        public TTSVoice Find(string name, bool isVivokaVoice)
        {
            // Only voices whose IsVivokaVoice flag equals isVivokaVoice are considered; the first
            // name match, ignoring case, wins.
            TTSVoice ttsVoice = null;
            // Loop trough all items.
            foreach (TTSVoice v in this)
            {
                // Skips voices from the other group, so the same name in both groups resolves by
                // the flag passed in.
                if (isVivokaVoice && !v.IsVivokaVoice
                    || !isVivokaVoice && v.IsVivokaVoice)
                {
                    // Skip it.
                    continue;
                }

                // Determine if the name matches the name of the specified object.
                if (v.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    // Match found, so stop looking.
                    ttsVoice = v;
                    break;
                }
            }

            return ttsVoice;
        }

        /// <summary>
        /// Find if list contains Vivoka voices.
        /// </summary>
        /// <returns>True if at least one Vivoka voice is present, otherwise false.</returns>
        public bool ContainsVivokaVoices()
        {
            // True as soon as any voice has IsVivokaVoice set; false for an empty list.
            foreach (TTSVoice localVoice in this)
            {
                if (localVoice.IsVivokaVoice)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Combines the folder with the file name. With a null folder, it uses the entry assembly's
        /// directory. Returns null when there is no entry assembly, such as when called from
        /// unmanaged hosts.
        /// </summary>
        private static string GetXmlPath(string path)
        {
            if (path != null)
            {
                return System.IO.Path.Combine(path, xmlFileName);
            }
            else
            {
                var entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                {
                    if (entryAssembly != null)
                    {
                        return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(entryAssembly.Location), xmlFileName);
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Voices within the same group sort by name, ordinal and ignoring case. Across groups, the
        /// IsVivokaVoice voices come last by default, or first when OrderByTTS2 is set. For
        /// example, false.CompareTo(true) is -1, so a non-IsVivokaVoice voice precedes.
        /// </summary>
        protected override int Compare(TTSVoice x, TTSVoice y)
        {
            if(x.IsVivokaVoice && y.IsVivokaVoice)
            {
                return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

            if (!x.IsVivokaVoice && !y.IsVivokaVoice)
            {
                return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

            if (OrderByTTS2)
            {
                return y.IsVivokaVoice.CompareTo(x.IsVivokaVoice);
            }
            else
            {
                return x.IsVivokaVoice.CompareTo(y.IsVivokaVoice);
            }
        }
    }

    /// <summary>
    /// This class represents a sorted linked list of VTPAudioFile objects.
    /// </summary>
    [Serializable]
    public class SortedVTPAudioFileList : SortedBaseList<VTPAudioFile>
    {
        /// <summary>
        /// Orders audio files by their Order value, ascending.
        /// </summary>
        protected override int Compare(VTPAudioFile x, VTPAudioFile y)
        {
            return x.Order.CompareTo(y.Order);
        }
    }
}
