/*
 * Holds the descriptive fields of a voice package together with two signature strings, and builds
 * the text that the package signature covers. GetPackageDescriptionString produces that text,
 * which leaves out both signatures, so the signatures can be stored in the same object they sign.
 * CompareTo decides whether two packages describe the same voice.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Teltetia.TTS.VoicePackage
{
    /// <summary>
    /// TTS voice package information
    /// </summary>
    public class TTSVoicePackageInfo
    {
        /// <summary>
        /// Voice name
        /// </summary>
        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Voice language
        /// </summary>
        private string language;
        public string Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        /// <summary>
        /// Voice package signature
        /// </summary>
        private string packageSignature;
        /// <summary>
        /// Signature over GetPackageDescriptionString; since that string excludes both signature
        /// fields, setting this does not alter what it signs.
        /// </summary>
        public string PackageSignature
        {
            get { return this.packageSignature; }
            set { this.packageSignature = value; }
        }

        /// <summary>
        /// Voice signature
        /// </summary>
        private string voiceSignature;
        /// <summary>
        /// Signature over the raw voice data bytes; it is verified separately against the voice
        /// data zip entry.
        /// </summary>
        public string VoiceSignature
        {
            get { return this.voiceSignature; }
            set { this.voiceSignature = value; }
        }

        /// <summary>
        /// List of installed voice files
        /// </summary>
        private List<string> installedFiles;
        public List<string> InstalledFiles
        {
            get { return installedFiles; }
            set { installedFiles = value; }
        }

        /// <summary>
        /// Language version
        /// </summary>
        private string languageVersion;
        public string LanguageVersion
        {
            get { return this.languageVersion; }
            set { this.languageVersion = value; }
        }

        /// <summary>
        /// Voice version
        /// </summary>
        private string voiceVersion;
        public string VoiceVersion
        {
            get { return this.voiceVersion; }
            set { this.voiceVersion = value; }
        }

        /// <summary>
        /// All comparisons ignore case, so "en-US" matches "EN-us"; language version counts only
        /// when compareLangaugeVersion is true. The language, name and voiceVersion fields of this
        /// instance are dereferenced directly and must be non-null.
        /// </summary>
        public bool CompareTo(TTSVoicePackageInfo compareTo, bool compareLangaugeVersion)
        {
            // compare both voices for same language, voice, langauge version and voice version
            if (language.Equals(compareTo.language, StringComparison.OrdinalIgnoreCase) &&
                name.Equals(compareTo.name, StringComparison.OrdinalIgnoreCase) &&
                voiceVersion.Equals(compareTo.voiceVersion, StringComparison.OrdinalIgnoreCase))
            {
                // check language version compare requirement
                if (compareLangaugeVersion == true)
                {
                    // compare the langauge version
                    if (languageVersion.Equals(compareTo.languageVersion, StringComparison.OrdinalIgnoreCase) == true)
                    {
                        return true;
                    }
                } else
                {
                    return true;
                }
            }

            // voices are not compatible
            return false;
        }

        /// <summary>
        /// Example: Name "Anna", Language "en", language version "1", VoiceVersion "2", files
        /// ["a.dat", "b.dat"] give "Anna en 1 2 a.dat b.dat ", with a trailing space. StringBuilder
        /// appends nothing for a null string, so a null field and an empty field produce the same
        /// text.
        /// </summary>
        public string GetPackageDescriptionString()
        {
            StringBuilder info = new StringBuilder(Name);
            info.Append(" ");
            info.Append(Language);
            info.Append(" ");
            info.Append(languageVersion);
            info.Append(" ");
            info.Append(VoiceVersion);
            info.Append(" ");
            // InstalledFiles must be non-null, and list order matters: reordering the files
            // changes the string and invalidates an existing package signature.
            foreach (string item in InstalledFiles)
            {
                info.Append(item);
                info.Append(" ");
            }
            return info.ToString();
        }
    }
}
