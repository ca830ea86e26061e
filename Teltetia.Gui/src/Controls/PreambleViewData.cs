/*
 * Wraps a copy of a Preamble for data binding, raising PropertyChanged for a property only when
 * its value actually changes. The constructor copies the preamble with CopyPreamble, puts the
 * source's AudioFile reference on the copy, and computes Length. Length is read from the audio
 * file's status in milliseconds. Setting AudioFile recomputes the length through the field
 * directly, so that path raises only the AudioFile notification.
 */
using System.ComponentModel;

using Teltetia.Gui.AudioFiles;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public class PreambleViewData : INotifyPropertyChanged
    {

        #region Class Variables

        private readonly Preamble preamble;
        private readonly CopyPreamble copyPreamble;
        private int length;        

        #endregion Class Variables

        #region Constructors

        public PreambleViewData(Preamble preamble)
        {
            this.copyPreamble = new CopyPreamble();
            // Edits through this view go to the object returned by Copy, which Preamble exposes.
            this.preamble = copyPreamble.Copy(preamble);
            // The copy gets the same AudioFile reference as the source.
            this.preamble.AudioFile = preamble.AudioFile;
            UpdateLength();
        }

        #endregion Constructors

        #region Methods

        private void UpdateLength()
        {
            // A null file gives 0; a null status leaves length at its previous value, which is 0
            // right after construction.
            if (preamble.AudioFile != null)
            {
                AudioFileStatus asts = AudioFileService.GetAudioFileStatus(preamble.AudioFile);
                if (asts != null)
                {
                    this.length = asts.LengthInMilliseconds;
                }
            }
            else
            {
                this.length = 0;
            }
        }

        #endregion Methods

        #region Events

        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Events

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public Preamble Preamble
        {
            get
            {
                return preamble;
            }
        }

        public AudioFile AudioFile
        {
            get
            {
                return preamble.AudioFile;
            }
            set
            {
                // Assigning the same file does nothing, so no length refresh and no notification
                // happen.
                if (value != preamble.AudioFile)
                {
                    preamble.AudioFile = value;
                    UpdateLength();
                    NotifyPropertyChanged("AudioFile");
                }
            }
        }

        public byte MinPriority
        {
            get
            {
                return preamble.MinPriority;
            }
            set
            {
                if (value != preamble.MinPriority)
                {
                    preamble.MinPriority = value;
                    NotifyPropertyChanged("MinPriority");
                }
            }
        }

        public byte MaxPriority
        {
            get
            {
                return preamble.MaxPriority;
            }
            set
            {
                if (value != preamble.MaxPriority)
                {
                    preamble.MaxPriority = value;
                    NotifyPropertyChanged("MaxPriority");
                }
            }
        }

        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                // Only the public setter raises "Length"; UpdateLength bypasses it.
                if (value != length)
                {
                    length = value;
                    NotifyPropertyChanged("Length");
                }
            }
        }

        #endregion Properties

    }
}
