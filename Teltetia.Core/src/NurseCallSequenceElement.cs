/*
 * Describes one element of a nurse call announcement sequence: an element type, an index, a field
 * index, one text and one audio file, and dictionaries of audio files and text-to-speech strings
 * keyed by ISO 639 language code. Only the two dictionaries are created by the constructor; the
 * text and the single audio file stay null until set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Teltetia.Devices;
using Teltetia.Framework;
using Resource = Teltetia.Resource.Resources;

namespace Teltetia.Core
{
    public class NurseCallSequenceElement : BaseEntity
    {
        private NurseCallElementType elementType;
        private int index;
        private int fieldIndex;
        private string text;
        private AudioFile audioFile;
        private Dictionary<string, AudioFile> audioFiles; // <ISO639 lang code, AudioFile>
        private Dictionary<string, string> textStrings; // <ISO639 lang code, Text to Speech>

        public NurseCallElementType ElementType
        {
            get { return (elementType); }
            set { elementType = value; }
        }
        public int Index
        {
            get { return (index); }
            set { index = value; }
        }
        public int FieldIndex
        {
            get { return (fieldIndex); }
            set { fieldIndex = value; }
        }
        public string Text
        {
            get { return (text); }
            set { text = value; }
        }
        public AudioFile AudioFile
        {
            get { return (audioFile); }
            set { audioFile = value; }
        }
        public Dictionary<string, AudioFile> AudioFiles
        {
            get { return (audioFiles); }
            // Replacing the dictionary drops the instance made by the constructor, and a null
            // value is accepted as given, which applies to TextStrings as well.
            set { audioFiles = value; }
        }
        public Dictionary<string, string> TextStrings
        {
            get { return (textStrings); }
            set { textStrings = value; }
        }

        public NurseCallSequenceElement()
            : base()
        {
            audioFiles = new Dictionary<string, AudioFile>();
            textStrings = new Dictionary<string, string>();
        }
    }
}
