/*
 * Holds one entry of an audio file list: an audio file status, a piece of text, a pause duration,
 * a read-only flag for the text and a caller-defined tag. Each constructor sets just one of these,
 * so an entry is usually built as a file, a text or a pause, and the rest is filled in through the
 * properties. ToString chooses the text to show from whichever fields are set, and DebugDisplay
 * builds the debugger summary from it.
 */
using System.Diagnostics;
using Teltetia.Gui.AudioFiles;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Stores an element that goes in AudioFileListCreationPanel.
    /// </summary>
    [DebuggerDisplay("{DebugDisplay}")]
    public class AudioFileElement
    {
        #region Member Vars

        private AudioFileStatus mAudioFileStatus;
        private string mText;
        private int mPauseDuration;
        private bool mIsTextReadOnly;
        private object mTag;

        #endregion

        #region Properties

        public AudioFileStatus AudioFileStatus { get => mAudioFileStatus; set => mAudioFileStatus = value; }
        public string Text { get => mText; set => mText = value; }
        public int PauseDuration { get => mPauseDuration; set => mPauseDuration = value; }
        public bool IsTextReadOnly { get => mIsTextReadOnly; set => mIsTextReadOnly = value; }
        public object Tag { get => mTag; set => mTag = value; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: null references, a pause of 0 and a text that is not
        /// read-only.
        /// </summary>
        public AudioFileElement()
        {
        }

        public AudioFileElement(AudioFileStatus audioFileStatus)
        {
            this.mAudioFileStatus = audioFileStatus;
        }

        public AudioFileElement(string text)
        {
            this.mText = text;
        }

        /// <summary>
        /// A pause entry has no text and no file status, so ToString falls through to the tag or
        /// the type name.
        /// </summary>
        public AudioFileElement(int pauseDuration)
        {
            this.mPauseDuration = pauseDuration;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Picks the first field that is set: text, then the file status path, then the tag. An
        /// entry made with new AudioFileElement(3) and no tag shows the type's full name from
        /// object.ToString.
        /// </summary>
        public override string ToString()
        {
            if (mText != null)
            {
                return Text;
            }
            else if (mAudioFileStatus != null)
            {
                return mAudioFileStatus.FilenameAndRelativePath;
            }
            else if (mTag != null)
            {
                return mTag.ToString();
            }
            else
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Shown by the DebuggerDisplay attribute on the class; the slot labelled PrimaryKey shows
        /// the tag, and the name slot uses ToString above.
        /// </summary>
        public virtual string DebugDisplay => string.Format("[<{0}> Name: '{1}'; PrimaryKey: {2}; Hash: {3}]", GetType().Name, this.ToString(),
            this.mTag, GetHashCode());

        #endregion
    }
}
