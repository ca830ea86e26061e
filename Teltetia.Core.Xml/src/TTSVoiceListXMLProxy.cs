using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// Object used for the serialization of all the TTS voice profiles that exist in the system. The list of voices is predefined (no AddVoice functionality).
    /// </summary>
    [XmlRoot("VoiceDocument"), Serializable]
    public class TTSVoiceListXMLProxy
    {
        #region Variables
        /// <summary>
        /// Null after the parameterless constructor until the serializer or a caller sets Voices;
        /// CreateCopy then throws.
        /// </summary>
        private List<TTSVoiceXMLProxy> mVoices;
        private uint mConfigVersionNumber;
        private DateTime mProjectCreationTime;
        private DateTime mProjectCompilationTime;
        private uint mSourceMachine;
        private DateTime mDateOfGeneration;
        #endregion

        #region Constructors
        public TTSVoiceListXMLProxy() { }
        /// <summary>
        /// Only the voices are set here; the version, machine and time fields stay at their
        /// defaults (0 and DateTime.MinValue).
        /// </summary>
        public TTSVoiceListXMLProxy(List<TTSVoiceXMLProxy> voices)
        {
            mVoices = voices;
        }


        #endregion

        #region Properties


        /// <summary>
        /// Provides access to the collection of voices.
        /// </summary>
        public List<TTSVoiceXMLProxy> Voices
        {
            get => mVoices;
            set => mVoices = value;
        }

        /// <summary>
        /// the configurtion file version number
        /// </summary>
        public uint ConfigVersionNumber
        {
            get => mConfigVersionNumber;
            set => mConfigVersionNumber = value;
        }

        #endregion

        /// <summary>
        /// the machine this file was created on
        /// </summary>
        public uint SourceMachine
        {
            get => mSourceMachine;
            set => mSourceMachine = value;
        }




        /// <summary>
        /// the time of project compilation, when the ConfigID was generated for the config
        /// </summary>
        public DateTime ProjectCompilationTime
        {
            get => mProjectCompilationTime;
            set => mProjectCompilationTime = value;
        }

        /// <summary>
        /// the time of project creation, when the ConfigID was generated for the config
        /// </summary>
        public DateTime ProjectCreationTime
        {
            get => mProjectCreationTime;
            set => mProjectCreationTime = value;
        }


        /// <summary>
        /// the time of config generation, from ConfigID
        /// </summary>
        public DateTime DateOfGeneration
        {
            get => mDateOfGeneration;
            set => mDateOfGeneration = value;
        }




        /// <summary>
        /// create copy of the TTSVoiceList
        /// </summary>
        /// <returns></returns>
        public TTSVoiceListXMLProxy CreateCopy()
        {
            // Shallow copy: the list is new, so adding or removing voices in the copy leaves the
            // source alone, but the TTSVoiceXMLProxy items are shared. Editing a voice in one list
            // changes it in both.
            var ttsVoiceListXMLProxy = new TTSVoiceListXMLProxy
            {
                mVoices = new List<TTSVoiceXMLProxy>(mVoices.ToArray()),
                mConfigVersionNumber = mConfigVersionNumber,
                mProjectCreationTime = mProjectCreationTime,
                mProjectCompilationTime = mProjectCompilationTime,
                mSourceMachine = mSourceMachine,
                mDateOfGeneration = mDateOfGeneration
            }; return ttsVoiceListXMLProxy;
        }
    }
}
