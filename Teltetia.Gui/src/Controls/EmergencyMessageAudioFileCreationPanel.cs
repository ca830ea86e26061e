/*
 * Keeps a list of EmergencyMessageAudioFile items in step with the audio elements shown by the
 * base panel. Setting EmergencyMessageAudioFiles builds one element per item, either an audio file
 * status or a pause, and tags each element with its item. After each add, pause, delete or move
 * command, the list is rebuilt from SelectedElements in display order and AudioListChanged is
 * raised. The constructor subscribes to the static AudioFileService.AudioFileDeleted event, and
 * ReleaseEventHandlers removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public partial class EmergencyMessageAudioFileCreationPanel : AudioFileListCreationPanel
    {
        /// <summary>
        /// Raised only at the end of a rebuild after an add, pause, delete or move command; the
        /// property setter and the deletion handler do not raise it.
        /// </summary>
        public event EventHandler AudioListChanged;

        List<EmergencyMessageAudioFile> mEmergencyMessageAudioFiles;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<EmergencyMessageAudioFile> EmergencyMessageAudioFiles
        {
            get
            {
                return mEmergencyMessageAudioFiles;
            }
            set
            {
                mEmergencyMessageAudioFiles = value;

                // Assigning null stores null but leaves the elements currently shown unchanged,
                // since SelectedElements is replaced only for a non-null list.
                if (mEmergencyMessageAudioFiles != null)
                {
                    List<AudioFileElement> aee = new List<AudioFileElement>();

                    foreach (EmergencyMessageAudioFile emaf in mEmergencyMessageAudioFiles)
                    {
                        AudioFileElement ae = null;

                        // An item without an audio file is shown as a pause of its stored
                        // duration.
                        if (emaf.AudioFile != null)
                        {
                            ae = new AudioFileElement(AudioFileService.GetAudioFileStatus(emaf.AudioFile));
                        }
                        else
                        {
                            ae = new AudioFileElement( emaf.PauseDurationInSeconds);
                        }

                        // The tag links each element back to its item so that rebuilds and pause
                        // edits can reach it.
                        ae.Tag = emaf;
                        aee.Add(ae);
                    }

                    SelectedElements = aee;
                }
            }
        }

        public override void ReleaseEventHandlers()
        {
            // The static event holds a reference to this panel until the handler is removed here.
            Teltetia.Gui.Services.AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(OnAudioFileDeleted);

            base.ReleaseEventHandlers();
        }

        private void OnAudioFileDeleted(AudioFileStatus status)
        {
            if (this.InvokeRequired)
            {
                // Re-posts the same call asynchronously onto the UI thread, passing the status as
                // its only argument.
                this.BeginInvoke(new Teltetia.Gui.Services.AudioFileEventHandler(OnAudioFileDeleted), new object[] { status });
                return;
            }

            // Remove the audio file that is being deleted
            if (mEmergencyMessageAudioFiles != null)
            {
                // The index advances only when nothing was removed, because Remove shifts the
                // later items down one place.
                for (int i = 0; i < mEmergencyMessageAudioFiles.Count; )
                {
                    // Compares file names with both folder and extension stripped, so a deleted
                    // "sounds/a.wav" also matches an item for "other/a.mp3".
                    if (mEmergencyMessageAudioFiles[i].AudioFile != null &&
                        Path.GetFileNameWithoutExtension(mEmergencyMessageAudioFiles[i].AudioFile.FilenameAndRelativePath) == Path.GetFileNameWithoutExtension(status.FilenameAndRelativePath))
                    {
                        mEmergencyMessageAudioFiles.Remove(mEmergencyMessageAudioFiles[i]);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        public EmergencyMessageAudioFileCreationPanel()
        {
            AudioListLengthText = Teltetia.Resource.Resources.IdMessageLength;
            AddPauseVisible = true;

            // Add an event handler for the audio file deeltion.
            Teltetia.Gui.Services.AudioFileService.AudioFileDeleted += new AudioFileEventHandler(OnAudioFileDeleted);
        }

        protected override void AudioFileElementContentChanged(AudioFileElement afe)
        {
            EmergencyMessageAudioFile emaf = afe.Tag as EmergencyMessageAudioFile;
            if (emaf != null)
            {
                // Only the pause duration is copied back; an element without a tagged item is
                // ignored.
                emaf.PauseDurationInSeconds = afe.PauseDuration;
            }
        }

        private void UpdateEmergencyMessageAudioFileList()
        {
            // Clears and refills the same list instance that was passed to the setter, so the
            // caller's list sees the new contents.
            mEmergencyMessageAudioFiles.Clear();

            int order = 0;
            foreach (AudioFileElement afe in SelectedElements)
            {
                EmergencyMessageAudioFile medium = afe.Tag as EmergencyMessageAudioFile;
                // Order follows display position from zero; three elements get orders 0, 1 and 2.
                medium.Order = order++;
                mEmergencyMessageAudioFiles.Add(medium);
            }

            if (AudioListChanged != null)
            {
                AudioListChanged(this, new EventArgs());
            }
        }

        #region Add Audio File

        protected override List<AudioFileElement> RunCmdAddAudioFile(int index)
        {
            List<AudioFileElement> added = base.RunCmdAddAudioFile(index);
            // A null result means nothing was added, and the list is then left as it was.
            if (added != null)
            {
                foreach (AudioFileElement afe in added)
                {
                    EmergencyMessageAudioFile medium = new EmergencyMessageAudioFile();
                    medium.AudioFile = AudioFileService.GetAudioFile(afe.AudioFileStatus);
                    afe.Tag = medium;
                }

                UpdateEmergencyMessageAudioFileList();
            }

            return added;
        }

        #endregion


        #region AddPause

        protected override AudioFileElement RunCmdAddPause(int index)
        {
            AudioFileElement afe = base.RunCmdAddPause(index);

            if (afe != null)
            {
                EmergencyMessageAudioFile medium = new EmergencyMessageAudioFile();
                medium.PauseDurationInSeconds = afe.PauseDuration;
                afe.Tag = medium;
            }

            // Unlike adding audio files, the rebuild runs even when no pause element was returned.
            UpdateEmergencyMessageAudioFileList();

            return afe;
        }

        #endregion

        #region Delete

        protected override List<int> RunCmdDelete()
        {
            List<int> selectedList = base.RunCmdDelete();

            // The deleted elements are no longer in SelectedElements, so the rebuild drops their
            // items.
            UpdateEmergencyMessageAudioFileList();

            return selectedList;
        }

        #endregion

        #region Move Down

        protected override void RunCmdMoveDown()
        {
            base.RunCmdMoveDown();

            UpdateEmergencyMessageAudioFileList();
        }

        #endregion

        #region Move Up

        protected override void RunCmdMoveUp()
        {
            base.RunCmdMoveUp();

            UpdateEmergencyMessageAudioFileList();
        }

        #endregion
    }
}
