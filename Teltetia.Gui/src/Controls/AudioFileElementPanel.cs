/*
 * Lets the user pick the audio file for one sequence element from a drop-down of recorded
 * announcements. SetControlDetail stores the rule and element, fills the list from
 * AudioFileService, selects the element's current file, then subscribes to the service's add,
 * delete and rename events. Choosing a different entry writes the matching audio file back to the
 * element and raises the modified event. Deleting the file the element points at also clears the
 * element's file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    public class AudioFileElementPanel : NurseCallSequenceElementPanel
    {
        private System.ComponentModel.IContainer components;
        private ComboBox audioFileList;

        public AudioFileElementPanel()
        {
            InitializeComponent();
        }

        public void SetControlDetail(NurseCallRule rule, NurseCallSequenceElement element)
        {
            Rule = rule;
            Element = element;

            BuildAudioFileList();
            audioFileList.SelectedItem = AudioFileService.GetAudioFileStatus(element.AudioFile);

            // Releasing before adding means repeated calls never leave the same handler subscribed
            // twice, which would make each event run it more than once.
            ReleaseEventHandlers();
            AddEventHandlers();
        }


        public void AddEventHandlers()
        {
            AudioFileService.AudioFileAdded += OnAudioFileAdded;
            AudioFileService.AudioFileDeleted += OnAudioFileDeleted;
            AudioFileService.AudioFileRenamed += OnAudioFileRenamed;
        }

        /// <summary>
        /// Each subscription keeps a reference from the service's events to this panel's handlers
        /// until it is removed here.
        /// </summary>
        public override void ReleaseEventHandlers()
        {
            AudioFileService.AudioFileAdded -= OnAudioFileAdded;
            AudioFileService.AudioFileDeleted -= OnAudioFileDeleted;
            AudioFileService.AudioFileRenamed -= OnAudioFileRenamed;
        }

        private void BuildAudioFileList()
        {
            audioFileList.Items.Clear();
            audioFileList.Items.AddRange(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements).ToArray());
        }

        private void audioFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When IgnoreChanges is set, a selection change leaves the element untouched and
            // raises no modified event.
            if (!IgnoreChanges)
            {
                AudioFileStatus selectedAudioFile = audioFileList.SelectedItem as AudioFileStatus;
                AudioFileStatus previousAudioFile = AudioFileService.GetAudioFileStatus(Element.AudioFile);
                if (selectedAudioFile != previousAudioFile)
                {
                    Element.AudioFile = AudioFileService.GetAudioFile(selectedAudioFile);
                    RaiseModifiedEvent();
                }
            }
        }

        private void OnAudioFileAdded(AudioFileStatus audioFileStatus)
        {
            audioFileList.Items.Add(audioFileStatus);
        }

        private void OnAudioFileDeleted(AudioFileStatus audioFileStatus)
        {
            if (InvokeRequired)
            {
                // A delete event raised off the UI thread is posted back to the control's thread,
                // and this call returns without touching the list.
                BeginInvoke(new AudioFileEventHandler(OnAudioFileDeleted), new object[] { audioFileStatus });
                return;
            }

            // Files are matched by relative path, so the element's file is cleared even when it is
            // not the same object as the deleted status.
            if (null != Element.AudioFile && Element.AudioFile.FilenameAndRelativePath == audioFileStatus.FilenameAndRelativePath)
            {
                Element.AudioFile = null;
            }
            audioFileList.Items.Remove(audioFileStatus);
        }

        private void OnAudioFileRenamed(AudioFileStatus previousAudioFile, AudioFileStatus audioFile)
        {
            audioFileList.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.audioFileList = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.SuspendLayout();
            // 
            // audioFileList
            // 
            this.audioFileList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.audioFileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.audioFileList.DropDownWidth = 200;
            this.audioFileList.FormattingEnabled = true;
            this.audioFileList.Location = new System.Drawing.Point(3, 20);
            this.audioFileList.Name = "audioFileList";
            this.audioFileList.Size = new System.Drawing.Size(124, 21);
            this.audioFileList.TabIndex = 1;
            this.audioFileList.SelectedIndexChanged += new System.EventHandler(this.audioFileList_SelectedIndexChanged);
            // 
            // AudioFileElementPanel
            // 
            this.BackColor = System.Drawing.Color.Plum;
            this.Controls.Add(this.audioFileList);
            this.MinimumSize = new System.Drawing.Size(110, 45);
            this.Name = "AudioFileElementPanel";
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.elementLabel, 0);
            this.Controls.SetChildIndex(this.audioFileList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
