/*
 * Wraps a ScheduleAudioListCreationPanel and adds a priority spin edit and a preamble check box.
 * Together they edit a scheduled recorded announcement. Most properties pass straight through to
 * the inner panel. EntireWaveFileList converts between AudioFile objects and the panel's
 * AudioFileElement entries through AudioFileService. Changes from the spin edit and from the inner
 * panel go through OnDirtied, which marks this control dirty and raises Modified unless
 * IgnoreChanges is set. Restricted turns the editors and the inner panel off or on together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Gui.Security;

namespace Teltetia.Gui.Controls
{
    public partial class ScheduleRecordedAnnouncementAudioListCreationPanel : UserControl, ISecuredControl
    {
        /// <summary>
        /// Tracks changes made only in this control. Dirty reports true if either this flag or the
        /// inner panel's flag is set.
        /// </summary>
        bool isDirty = false;
        /// <summary>
        /// Backing store for Restricted. Change it only through the property, so that the controls
        /// are updated.
        /// </summary>
        bool restricted = false;

        //----------------------------------------------------------------------------------------------------
        // Events
        //----------------------------------------------------------------------------------------------------
        public event EventHandler Modified;


        //----------------------------------------------------------------------------------------------------
        // public properties
        //----------------------------------------------------------------------------------------------------
        public bool CalculateLengthPerAudioFile 
        { 
            get
            { 
                return scheduleAudioFileListCreationPanel.CalculateLengthPerAudioFile; 
            }
            set 
            { 
                scheduleAudioFileListCreationPanel.CalculateLengthPerAudioFile = value; 
            }
        }

        /// <summary>
        /// OnDirtied reads this, so while it is true, edits neither set isDirty nor raise Modified.
        /// </summary>
        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreChanges 
        { 
            get 
            { 
                return scheduleAudioFileListCreationPanel.IgnoreChanges; 
            }
            set 
            { 
                scheduleAudioFileListCreationPanel.IgnoreChanges = value; 
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorSelectionBackgroundColour
        {
            get
            {
                return scheduleAudioFileListCreationPanel.ErrorSelectionBackgroundColour;
            }
            set
            {
                scheduleAudioFileListCreationPanel.ErrorSelectionBackgroundColour = value;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorSelectionTextColour
        {
            get
            {
                return scheduleAudioFileListCreationPanel.ErrorSelectionTextColour;
            }
            set
            {
                scheduleAudioFileListCreationPanel.ErrorSelectionTextColour = value;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorBackgroundColour
        {
            get
            {
                return scheduleAudioFileListCreationPanel.ErrorBackgroundColour;
            }
            set
            {
                scheduleAudioFileListCreationPanel.ErrorBackgroundColour = value;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorTextColour
        {
            get
            {
                return scheduleAudioFileListCreationPanel.ErrorTextColour;
            }
            set
            {
                scheduleAudioFileListCreationPanel.ErrorTextColour = value;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] ValidWaveFileList
        {
            get
            {
                return scheduleAudioFileListCreationPanel.ValidAudioFileList;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AudioFile> EntireWaveFileList
        {
            get
            {
                // Elements without an AudioFileStatus have no AudioFile to map to, so the getter
                // leaves them out of the result.
                List<AudioFile> audioFileList = new List<AudioFile>();

                foreach (AudioFileElement audioFileElement in scheduleAudioFileListCreationPanel.SelectedElements)
                {
                    if (audioFileElement.AudioFileStatus != null)
                    {
                        audioFileList.Add(AudioFileService.GetAudioFile(audioFileElement.AudioFileStatus));
                    }
                }

                return audioFileList;
            }
            set
            {
                // Builds a new element list and hands it over, so the inner panel's whole
                // selection is replaced rather than added to.
                List<AudioFileElement> selectedElements = new List<AudioFileElement>();

                foreach (AudioFile audioFile in value)
                {
                    selectedElements.Add(new AudioFileElement(AudioFileService.GetAudioFileStatus(audioFile)));
                }

                scheduleAudioFileListCreationPanel.SelectedElements = selectedElements;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleAudioListCreationPanel SheduleAudioFileListCreationPanel
        {
            get
            {
                return scheduleAudioFileListCreationPanel;
            }
        }
        
        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            get
            {
                // True when either level recorded a change. For example, a change made only inside
                // the inner panel still makes this return true.
                return (scheduleAudioFileListCreationPanel.Dirty || isDirty);
            }
            set
            {
                // Writing resets or sets both flags, so setting false after a save clears the
                // inner panel's state too.
                scheduleAudioFileListCreationPanel.Dirty = value; 
                isDirty = value; 
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<RecordedAnnouncementAudioFile> WaveFiles
        {
            get
            {
                return scheduleAudioFileListCreationPanel.AudioFiles;
            }
            set
            {
                scheduleAudioFileListCreationPanel.AudioFiles = value;
            }
        }

        [Browsable(false), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte Priority
        {
            get
            {
                // The designer limits the spin edit to whole numbers from 1 to 255, so the value
                // fits in a byte.
                return Convert.ToByte(prioritySpinEdit.Value);
            }
            set
            {
                prioritySpinEdit.Value = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PlayPreamble
        {
            get
            {
                return preambleCheckBox.Checked;
            }
            set
            {
                preambleCheckBox.Checked = value;
            }
        }

        //----------------------------------------------------------------------------------------------------
        // Constructor
        //----------------------------------------------------------------------------------------------------
        public ScheduleRecordedAnnouncementAudioListCreationPanel()
        {
            InitializeComponent();

            // Limit the total length of the audio file list to 30 minutes (in seconds).
            scheduleAudioFileListCreationPanel.AddPauseVisible = false;
            // The 1800-second cap is applied only when a project universe is loaded, so without
            // one the inner panel keeps its own limit.
            if (Teltetia.BusinessLayer.Project.Universe != null)
            {
                scheduleAudioFileListCreationPanel.MaxAudioFileListLength = 1800;
            }
        }

        //----------------------------------------------------------------------------------------------------
        // Public methods
        //----------------------------------------------------------------------------------------------------
        public void ReleaseEventHandlers()
        {
            // Passes the call to the inner panel so that its event subscriptions are released.
            scheduleAudioFileListCreationPanel.ReleaseEventHandlers();
        }

        //----------------------------------------------------------------------------------------------------
        // Control Event handlers
        //----------------------------------------------------------------------------------------------------
        private void OnPreambleCheckedChanged(object sender, EventArgs e)
        {
            // Setting the property marks the inner panel dirty as well. Unlike OnDirtied, this
            // handler does not check IgnoreChanges and does not raise Modified.
            Dirty = true;
        }

        //----------------------------------------------------------------------------------------------------
        // Child control Event Notification Handlers
        //----------------------------------------------------------------------------------------------------
        private void OnDirtied(object sender, EventArgs e)
        {
            // Shared by the spin edit's ValueChanged event and the inner panel's Dirtied event.
            if (!IgnoreChanges)
            {
                isDirty = true;

                if (Modified != null)
                    Modified(this, new EventArgs());
            }
        }
        #region ISecuredControl Members

        public bool Restricted
        {
            get { return restricted; }
            set
            {
                restricted = value;
                // The new level takes effect at once, so the enabled state always follows the last
                // value assigned.
                UpdateStateOfControlToReflectSecurityLevel();
            }
        }
        #endregion

        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            // Disables both local editors and passes the restriction on to the inner panel.
            // Setting it back to false turns all of them on again.
            if (Restricted)
            {
                prioritySpinEdit.Enabled = false;
                preambleCheckBox.Enabled = false;

                scheduleAudioFileListCreationPanel.Restricted = true;
            }
            else
            {
                prioritySpinEdit.Enabled = true;
                preambleCheckBox.Enabled = true;

                scheduleAudioFileListCreationPanel.Restricted = false;
            }
        }
    }
}
