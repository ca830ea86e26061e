using System;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// One part of a text-to-speech sequence: either an audio file reference or a piece of text.
    /// Which one it is depends on IsAudioFile.
    /// </summary>
    [XmlType("Element")]
    [Serializable]
    public class TTSElementXMLProxy
    {
        private string mAudioFilenameAndRelativePath;
        private string mText;

        /// <summary>
        /// The order in which the play or text sequence elements
        /// exist in the list.
        /// </summary>
        private int mOrder;

        /// <summary>
        /// Specifies whether this text-to-speech sequence element
        /// represents an audio file or text.
        /// </summary>
        private bool mIsAudioFile;

        /// <summary>
        /// Specifies whether a text element is read-only.
        /// </summary>
        private bool mIsTextReadOnly;

        /// <summary>
        /// Specifies whether this element is a field list
        /// used to validate NurseCall fields and scan for a
        /// regular expression.
        /// </summary>
        private bool mIsList;

        /// <summary>
        /// The maximum number of character that you can input as
        /// text in this element.
        /// </summary>
        private int mMaxTextLength;

        /// <summary>
        /// For text, this specifies whether the text is
        /// entered as ASCII/Ansi, Unicode, or phonemes.
        /// </summary>
        private byte mTextInputMode;

        public string AudioFilenameAndRelativePath
        {
            get
            {
                return mAudioFilenameAndRelativePath;
            }
            set
            {
                mAudioFilenameAndRelativePath = value;
            }
        }

        public string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
            }
        }

        public int Order
        {
            get
            {
                return mOrder;
            }
            set
            {
                mOrder = value;
            }
        }

        public bool IsAudioFile
        {
            get
            {
                return mIsAudioFile;
            }
            set
            {
                mIsAudioFile = value;
            }
        }

        public bool IsTextReadOnly
        {
            get
            {
                return mIsTextReadOnly;
            }
            set
            {
                mIsTextReadOnly = value;
            }
        }

        public bool IsList
        {
            get
            {
                return mIsList;
            }
            set
            {
                mIsList = value;
            }
        }

        public int MaxTextLength
        {
            get
            {
                return mMaxTextLength;
            }
            set
            {
                mMaxTextLength = value;
            }
        }

        public byte TextInputMode
        {
            get
            {
                return mTextInputMode;
            }
            set
            {
                mTextInputMode = value;
            }
        }

        /// <summary>
        /// Needed by XmlSerializer. All flags are false and the numbers 0 until set.
        /// </summary>
        public TTSElementXMLProxy()
        {

        }

        // This is used for interaction with .xml files.
        public TTSElementXMLProxy(string audioFilenameAndRelativePath, string text, int order, bool isAudioFile, bool isTextReadOnly, bool isList, int maxTextLength, byte textInputMode)
        {
            mAudioFilenameAndRelativePath = audioFilenameAndRelativePath;
            mText = text;
            mOrder = order;
            mIsAudioFile = isAudioFile;
            mIsTextReadOnly = isTextReadOnly;
            mIsList = isList;
            mMaxTextLength = maxTextLength;
            mTextInputMode = textInputMode;
        }

        /// <summary>
        /// Determine if two text-to-speech elements have the same
        /// value.
        /// </summary>
        /// <param name="element">The TTS element to compare.</param>
        /// <returns>True if the two elements have equal value.</returns>
        public bool IsEqualTo(TTSElementXMLProxy element)
        {
            if (AudioFilenameAndRelativePath == element.AudioFilenameAndRelativePath &&
                IsAudioFile == element.IsAudioFile &&
                IsTextReadOnly == element.IsTextReadOnly &&
                Order == element.Order &&
                Text == element.Text &&
                IsList == element.IsList &&
                MaxTextLength == element.MaxTextLength &&
                TextInputMode == element.TextInputMode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
