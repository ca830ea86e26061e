/*
 * Keeps a list of recorded announcement audio files in step with the elements shown by the base
 * list panel. Setting AudioFiles builds one element per entry that has an audio file and tags the
 * element with that entry. After each add, delete or move command of the base panel,
 * UpdateAudioFileList reads the tags back in screen order into the same list and raises
 * AudioListChanged. The constructor hooks the audio file service's deletion event, and
 * ReleaseEventHandlers unhooks it. When a file is deleted, entries with the same file name are
 * removed from the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The audio files a scheduled recorded announcement event plays, in order.
    /// The list is edited in place, in screen order; AudioListChanged is raised after each change.
    /// </summary>
    public class ScheduleAudioListCreationPanel : AudioFileListCreationPanel
    {
        public event EventHandler AudioListChanged;

        /// <summary>
        /// Shared with the caller: the setter stores the given list itself, and rebuilds clear and
        /// refill that same instance, so the caller's list sees each edit.
        /// </summary>
        private List<RecordedAnnouncementAudioFile> audioFiles = new List<RecordedAnnouncementAudioFile>();

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<RecordedAnnouncementAudioFile> AudioFiles
        {
            get
            {
                return audioFiles;
            }
            set
            {
                // A null list is stored but leaves the elements on screen as they were; rebuilds
                // and deletions then do nothing until a list is set.
                audioFiles = value;

                if (audioFiles != null)
                {
                    List<AudioFileElement> elements = new List<AudioFileElement>();
                    foreach (RecordedAnnouncementAudioFile audioFile in audioFiles)
                    {
                        // Entries without an audio file get no element, so the next rebuild leaves
                        // them out of the list.
                        if (audioFile.AudioFile != null)
                        {
                            AudioFileElement element = new AudioFileElement(AudioFileService.GetAudioFileStatus(audioFile.AudioFile));
                            // The tag links the element back to its entry; UpdateAudioFileList
                            // reads it to rebuild the list.
                            element.Tag = audioFile;
                            elements.Add(element);
                        }
                    }
                    SelectedElements = elements;
                }
            }
        }

        /// <summary>
        /// Subscribes to a static service event; ReleaseEventHandlers must be called to
        /// unsubscribe.
        /// </summary>
        public ScheduleAudioListCreationPanel()
        {
            AudioFileService.AudioFileDeleted += new AudioFileEventHandler(OnAudioFileDeleted);
        }

        public override void ReleaseEventHandlers()
        {
            AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(OnAudioFileDeleted);
            base.ReleaseEventHandlers();
        }

        private void OnAudioFileDeleted(AudioFileStatus status)
        {
            // When the event arrives off the control's thread, the same handler is queued on the
            // control's thread with BeginInvoke and this call returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileEventHandler(OnAudioFileDeleted), new object[] { status });
                return;
            }

            if (audioFiles != null)
            {
                // Matches on the file name without folder or extension, so deleting "a/chime.wav"
                // also removes an entry for "b/chime.mp3".
                audioFiles.RemoveAll(audioFile => audioFile.AudioFile != null &&
                    Path.GetFileNameWithoutExtension(audioFile.AudioFile.FilenameAndRelativePath) == Path.GetFileNameWithoutExtension(status.FilenameAndRelativePath));
            }
        }

        /// <summary>
        /// Rebuilds the list from the elements on screen, numbering them 0, 1, 2... in order.
        /// </summary>
        private void UpdateAudioFileList()
        {
            if (audioFiles == null)
            {
                return;
            }

            // Cleared first so the list ends up with just the tagged elements; an element whose
            // tag is not an entry is skipped and takes no number.
            audioFiles.Clear();
            int order = 0;
            foreach (AudioFileElement element in SelectedElements)
            {
                RecordedAnnouncementAudioFile audioFile = element.Tag as RecordedAnnouncementAudioFile;
                if (audioFile != null)
                {
                    audioFile.Order = order++;
                    audioFiles.Add(audioFile);
                }
            }

            if (AudioListChanged != null)
            {
                AudioListChanged(this, EventArgs.Empty);
            }
        }

        protected override List<AudioFileElement> RunCmdAddAudioFile(int index)
        {
            // A null result leaves the list as it is and raises no AudioListChanged.
            List<AudioFileElement> added = base.RunCmdAddAudioFile(index);
            if (added != null)
            {
                foreach (AudioFileElement element in added)
                {
                    // Each new entry starts with order 0; the rebuild below gives it its place on
                    // screen.
                    RecordedAnnouncementAudioFile audioFile = new RecordedAnnouncementAudioFile(AudioFileService.GetAudioFile(element.AudioFileStatus), 0);
                    element.Tag = audioFile;
                }
                UpdateAudioFileList();
            }
            return added;
        }

        protected override List<int> RunCmdDelete()
        {
            List<int> deleted = base.RunCmdDelete();
            // Rebuilt even when nothing was deleted, so AudioListChanged is raised on every delete
            // command.
            UpdateAudioFileList();
            return deleted;
        }

        protected override void RunCmdMoveDown()
        {
            base.RunCmdMoveDown();
            UpdateAudioFileList();
        }

        protected override void RunCmdMoveUp()
        {
            base.RunCmdMoveUp();
            UpdateAudioFileList();
        }
    }
}
