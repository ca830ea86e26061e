/*
 * Keeps a caller-supplied list of PageCodeAudioFile entries in step with the audio file elements
 * shown by the base panel, with each element carrying its entry in Tag. After every add, delete or
 * move, the base panel changes the elements first, then UpdateAudioFileList refills the same list
 * object from the tags and renumbers Order. Files that AudioFileService reports as deleted are
 * taken out of the list by file name.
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
    /// The recorded announcement of a page code: the page message audio files it plays, in order.
    /// The list is edited in place, in screen order; AudioListChanged is raised after each change.
    /// </summary>
    public class PageCodeRecordedAnnouncementCreationControl : AudioFileListCreationPanel
    {
        public event EventHandler AudioListChanged;

        private List<PageCodeAudioFile> pageCodeAudioFiles;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PageCodeAudioFile> PageCodeAudioFiles
        {
            get
            {
                return pageCodeAudioFiles;
            }
            set
            {
                // The reference is kept, so later rebuilds change the caller's own list; a null
                // value leaves the elements on screen as they were.
                pageCodeAudioFiles = value;

                if (pageCodeAudioFiles != null)
                {
                    List<AudioFileElement> elements = new List<AudioFileElement>();
                    foreach (PageCodeAudioFile audioFile in pageCodeAudioFiles)
                    {
                        // Entries without an audio file get no element, so the next rebuild drops
                        // them from the list.
                        if (audioFile.AudioFile != null)
                        {
                            AudioFileElement element = new AudioFileElement(AudioFileService.GetAudioFileStatus(audioFile.AudioFile));
                            // UpdateAudioFileList uses the Tag to map an element back to its
                            // entry.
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
        public PageCodeRecordedAnnouncementCreationControl()
        {
            AudioFileService.AudioFileDeleted += new AudioFileEventHandler(OnAudioFileDeleted);
        }

        public override void ReleaseEventHandlers()
        {
            // Removing a new delegate for the same instance method detaches the one added in the
            // constructor, because delegates compare equal by target and method.
            AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(OnAudioFileDeleted);
            base.ReleaseEventHandlers();
        }

        private void OnAudioFileDeleted(AudioFileStatus status)
        {
            // The service event may arrive off the UI thread, so the handler posts itself back to
            // the UI thread and returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileEventHandler(OnAudioFileDeleted), new object[] { status });
                return;
            }

            if (pageCodeAudioFiles != null)
            {
                // The match ignores both folder and extension, so a deleted "Other/Hello.raw" also
                // removes an entry for "Sounds/Hello.wav".
                pageCodeAudioFiles.RemoveAll(audioFile => audioFile.AudioFile != null &&
                    Path.GetFileNameWithoutExtension(audioFile.AudioFile.FilenameAndRelativePath) == Path.GetFileNameWithoutExtension(status.FilenameAndRelativePath));
            }
        }

        /// <summary>
        /// Rebuilds the list from the elements on screen, numbering them 0, 1, 2... in order.
        /// </summary>
        private void UpdateAudioFileList()
        {
            if (pageCodeAudioFiles == null)
            {
                return;
            }

            pageCodeAudioFiles.Clear();
            int order = 0;
            foreach (AudioFileElement element in SelectedElements)
            {
                PageCodeAudioFile audioFile = element.Tag as PageCodeAudioFile;
                // Elements without a PageCodeAudioFile tag take no order number; tags A, none, B
                // give A=0 and B=1.
                if (audioFile != null)
                {
                    audioFile.Order = order++;
                    pageCodeAudioFiles.Add(audioFile);
                }
            }

            if (AudioListChanged != null)
            {
                AudioListChanged(this, EventArgs.Empty);
            }
        }

        protected override List<AudioFileElement> RunCmdAddAudioFile(int index)
        {
            // When the base returns null, the list is not rebuilt and no event is raised.
            List<AudioFileElement> added = base.RunCmdAddAudioFile(index);
            if (added != null)
            {
                foreach (AudioFileElement element in added)
                {
                    // Each new element needs an entry before the rebuild, or UpdateAudioFileList
                    // would skip it for lack of a tag.
                    PageCodeAudioFile audioFile = new PageCodeAudioFile();
                    audioFile.AudioFile = AudioFileService.GetAudioFile(element.AudioFileStatus);
                    element.Tag = audioFile;
                }
                UpdateAudioFileList();
            }
            return added;
        }

        protected override List<int> RunCmdDelete()
        {
            List<int> deleted = base.RunCmdDelete();
            UpdateAudioFileList();
            return deleted;
        }

        protected override void RunCmdMoveDown()
        {
            base.RunCmdMoveDown();
            // A move changes only the element order, and the rebuild turns that order into new
            // Order values.
            UpdateAudioFileList();
        }

        protected override void RunCmdMoveUp()
        {
            base.RunCmdMoveUp();
            UpdateAudioFileList();
        }
    }
}
