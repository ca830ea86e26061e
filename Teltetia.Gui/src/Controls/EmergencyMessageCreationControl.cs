/*
 * Edits the world's emergency messages through a working model: SetControlDetail wraps each
 * non-mute message in an UpdatableEmergencyMessage, hands the list to the message list view and
 * selects the first item. Selecting items fills the name, signage and audio controls with the
 * values the selected messages share, and edits in those controls are written back to every
 * selected model before AfterModified is raised. mMaskProgramChanges is set while code fills the
 * controls so that their change events are not taken as user edits. The toolbar buttons route to
 * add, delete and duplicate commands, each gated by a Can* property that depends on a loaded
 * world, the list size against SystemLimits.MaxEmergencyMessages and SecurityMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class EmergencyMessageCreationControl : UserControl
    {
        /// <summary>
        /// Null until SetControlDetail receives a world; while it is null every Can* property is
        /// false, so all three commands do nothing.
        /// </summary>
        private World mWorld;
        private WorldPropertyDialog mWorldDialog;
        /// <summary>
        /// Holds every model, including new ones and ones flagged IsDeleted; deleted models leave
        /// the list view but stay here.
        /// </summary>
        private List<UpdatableEmergencyMessage> mEmergencyMessages;
        /// <summary>
        /// True while code is writing into the controls, so the name, signage and audio handlers
        /// skip model updates and AfterModified.
        /// </summary>
        private bool mMaskProgramChanges;
        private SecurityModes securityMode;

        /// <summary>
        /// Passes straight through to the audio panel.
        /// </summary>
        public int MaxAudioFileListLength
        {
            get { return uxpAudioPanel.MaxAudioFileListLength; }
            set { uxpAudioPanel.MaxAudioFileListLength = value; }
        }

        /// <summary>
        /// FullFunctionality enables everything; EN54 keeps the audio panel unrestricted but
        /// disables the general group; ReadOnly restricts the audio panel and disables the general
        /// group. The add, delete and duplicate commands work only in FullFunctionality.
        /// </summary>
        public enum SecurityModes
        {
            FullFunctionality,
            EN54,
            ReadOnly
        };

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World { get { return mWorld; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableEmergencyMessage> EmergencyMessages
        {
            get { return mEmergencyMessages; } 
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddEmergencyMessage
        {
            // Counts list view items, which exclude deleted messages. For example, if the limit
            // were 3 and three messages were listed, adding would be refused.
            get { return mWorld != null && (uxpMessageList.Items.Count < SystemLimits.MaxEmergencyMessages) && SecurityMode == SecurityModes.FullFunctionality; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteEmergencyMessage
        {
            // Needs at least one selected list item.
            get { return mWorld != null && (uxpMessageList.SelectedItems.Count > 0) && SecurityMode == SecurityModes.FullFunctionality; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDuplicateEmergencyMessage
        {
            // Needs both a selection and room for at least one more message.
            get { return mWorld != null && (uxpMessageList.SelectedItems.Count > 0) && (uxpMessageList.Items.Count < SystemLimits.MaxEmergencyMessages) && SecurityMode == SecurityModes.FullFunctionality; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecurityModes SecurityMode
        {
            get { return securityMode; }
            // Setting the mode applies it to the controls and buttons at once.
            set
            {
                securityMode = value;
                ApplySecurityMode();
            }
        }

        public EmergencyMessageCreationControl()
        {
            InitializeComponent();

            AttachEventHandlers();
            // Runs with no world loaded, so all three buttons start disabled.
            SetCommandButtonStates();

            // Set command button images
            uxpNewButton.Image = ImageService.GetBitmap("new.bmp");
            uxpDeleteButton.Image = ImageService.GetBitmap("delete.bmp");
            uxpDuplicateButton.Image = ImageService.GetBitmap("copy.bmp");
        }

        public event EventHandler AfterModified;

        public event EventHandler EmergencyMessageAdded;

        public event EventHandler EmergencyMessageDeleted;

        /// <summary>
        /// Rebuilds the model from the world and repopulates the list; with a null world only the
        /// two fields are replaced. DisableEditing runs first against the old list and
        /// EnableEditing last against the new one.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            SuspendLayout();

            DisableEditing();
            
            mWorld = world;
            mWorldDialog = worldDialog;

            if (mWorld != null)
            {
                // Initialize the audio panel, it will update all sound files, and remove ones that have been deleted.
                uxpAudioPanel.SetControlDetail(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.EmergencyAnnouncements), AudioFileTypes.EmergencyAnnouncements);

                // Create a model of emergency messages.
                mEmergencyMessages = new List<UpdatableEmergencyMessage>();
                foreach (EmergencyMessage message in mWorld.EmergencyMessages)
                {
                    // The mute message is never listed, so it can't be edited, duplicated or
                    // deleted here.
                    if (message != mWorld.EmergencyMessages.MuteMessage) // Excluce the Mute message
                    {
                        // Existing messages are wrapped with isNew false, unlike the new and
                        // duplicated models this control creates.
                        UpdatableEmergencyMessage uem = new UpdatableEmergencyMessage(message, false /*isNew*/);
                        mEmergencyMessages.Add(uem);
                    }
                }

                // Initialize the message list using the model
                uxpMessageList.EmergencyMessages = mEmergencyMessages;

                // Select the first match, which will populate the controls
                if (uxpMessageList.Items.Count > 0)
                    uxpMessageList.Items[0].Selected = true;
            }

            EnableEditing();
            SetCommandButtonStates();

            ResumeLayout();
        }

        /// <summary>
        /// Called once from the constructor; each extra call would add another subscription to
        /// every event.
        /// </summary>
        public void AttachEventHandlers()
        {
            uxpMessageList.EmergencyMessageSelected += OnEmergencyMessageSelected;
            uxpMessageList.EmergencyMessageDeleted += OnEmergencyMessageDeleted;
            uxpMessageList.MouseUp += OnMessageListMouseUp;
            uxpName.TextChanged += OnEmergencyMessageNameChanged;
            uxpAudioPanel.Dirtied += OnAudioFileListDirtied;
            uxpAudioPanel.AudioListChanged += OnAudioFileListModified;
        }

        /// <summary>
        /// A click can focus an item without selecting it; this selects it and fills the controls
        /// from that message alone, with the mask set so the fill is not taken as an edit.
        /// </summary>
        private void OnMessageListMouseUp(object sender, MouseEventArgs e)
        {
            mMaskProgramChanges = true;
            if (uxpMessageList.FocusedItem != null)
            {
                if (uxpMessageList.FocusedItem.Selected == false)
                {
                    uxpMessageList.FocusedItem.Selected = true;
                    UpdatableEmergencyMessage uem = (UpdatableEmergencyMessage)uxpMessageList.FocusedItem.Tag;
                    List<UpdatableEmergencyMessage> uems = new List<UpdatableEmergencyMessage>();
                    uems.Add(uem);
                    FillControlsWithMessage(uems);
                }
            }
            mMaskProgramChanges = false;
        }

        /// <summary>
        /// Only the audio panel's handlers are released; those attached in AttachEventHandlers stay
        /// attached.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            uxpAudioPanel.ReleaseEventHandlers();
        }

        /// <summary>
        /// Matches by reference on the wrapped EmergencyMessage and clears the selection before
        /// selecting a match; with no match the selection is left as it was.
        /// </summary>
        public void SelectEmergencyMessage(EmergencyMessage message)
        {
            foreach (ListViewItem lvi in uxpMessageList.Items)
            {
                if ((lvi.Tag as UpdatableEmergencyMessage).EmergencyMessage == message)
                {
                    uxpMessageList.SelectedItems.Clear();
                    lvi.Selected = true;
                }
            }
        }

        private void DisableControls()
        {
            mMaskProgramChanges = true;
            uxpGeneralGroup.Enabled = false;
            uxpAudioFilesGroup.Enabled = false;

            mMaskProgramChanges = false;
        }

        /// <summary>
        /// Builds a composite of the selected messages: each field keeps the first message's value
        /// only if all messages agree, otherwise it takes the value from a freshly constructed
        /// model. For example, names "A" and "B" give the default name, and audio lists of lengths
        /// 2 and 3 give an empty list.
        /// </summary>
        private void FillControlsWithMessage(List<UpdatableEmergencyMessage> messages)
        {
            if (messages.Count > 0)
            {
                UpdatableEmergencyMessage defaultMatch = new UpdatableEmergencyMessage();
                UpdatableEmergencyMessage compositeMatch = new UpdatableEmergencyMessage();

                compositeMatch.Name = messages[0].Name;
                compositeMatch.EmergencyMessageAudioFiles.AddRange(messages[0].EmergencyMessageAudioFiles);
                compositeMatch.SignageEnabled = messages[0].SignageEnabled;
                compositeMatch.SignageText = messages[0].SignageText;

                // Starts at 1 because messages[0] seeded the composite.
                for (int i = 1; i < messages.Count; i++)
                {
                    if (compositeMatch.Name != messages[i].Name)
                        compositeMatch.Name = defaultMatch.Name;
                    
                    if (compositeMatch.SignageEnabled != messages[i].SignageEnabled)
                        compositeMatch.SignageEnabled = defaultMatch.SignageEnabled;
                    
                    if (compositeMatch.SignageText != messages[i].SignageText)
                        compositeMatch.SignageText = defaultMatch.SignageText;
                    
                    // Once cleared, the empty list differs in count from any non-empty one, so it
                    // stays empty; against another empty list the inner loop runs zero times.
                    if (compositeMatch.EmergencyMessageAudioFiles.Count != messages[i].EmergencyMessageAudioFiles.Count)
                    {
                        compositeMatch.EmergencyMessageAudioFiles.Clear();
                    }
                    else
                    {
                        for (int j = 0; j < compositeMatch.EmergencyMessageAudioFiles.Count; j++)
                        {
                            // Lists of equal length must match element by element with IsEqual, so
                            // the same files in another order also clear the list.
                            if (!messages[i].EmergencyMessageAudioFiles[j].IsEqual(compositeMatch.EmergencyMessageAudioFiles[j]))
                            {
                                compositeMatch.EmergencyMessageAudioFiles.Clear();
                                break;
                            }
                        }
                    }
                }

                FillControlsWithMessage(compositeMatch);
            }
        }

        /// <summary>
        /// Shows a single model; the general group is enabled only in FullFunctionality, while the
        /// audio group is always enabled and relies on the panel's Restricted flag for ReadOnly.
        /// </summary>
        private void FillControlsWithMessage(UpdatableEmergencyMessage message)
        {
            // Set the form state, and fill our controls in with our model message.
            mMaskProgramChanges = true;

            this.uxpGeneralGroup.Enabled = securityMode == SecurityModes.FullFunctionality;
            this.uxpAudioFilesGroup.Enabled = true;

            uxpName.Text = message.Name;
            uxpAudioPanel.EmergencyMessageAudioFiles = message.EmergencyMessageAudioFiles;
            uxpSignageEnabled.Checked = message.SignageEnabled;
            // The signage text box is editable only when the shown value has signage enabled.
            uxpSignageText.Enabled = message.SignageEnabled;
            uxpSignageText.Text = message.SignageText;
            mMaskProgramChanges = false;
        }

        /// <summary>
        /// Only ever enables; DisableEditing is the counterpart for an empty list.
        /// </summary>
        private void EnableEditing()
        {
            // If we have emergency messages, enable editing of them.
            if (uxpMessageList.Items.Count > 0)
                this.uxpSplitContainer.Panel2.Enabled = true;
        }

        /// <summary>
        /// Only acts on an empty list: clears the audio selection and disables the whole right-hand
        /// panel.
        /// </summary>
        private void DisableEditing()
        {
            // If we have no emergency messages, disable editing.
            if (uxpMessageList.Items.Count == 0)
            {
                uxpAudioPanel.ClearSelectedAudioFiles();
                this.uxpSplitContainer.Panel2.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the audio restriction and the general group per mode, then refreshes the buttons
        /// because all three commands depend on the mode.
        /// </summary>
        private void ApplySecurityMode()
        {
            if (securityMode == SecurityModes.ReadOnly)
            {
                uxpAudioPanel.Restricted = true;
                uxpGeneralGroup.Enabled = false;
            }
            else if (securityMode == SecurityModes.EN54)
            {
                uxpAudioPanel.Restricted = false;
                uxpGeneralGroup.Enabled = false;
            }
            else
            {
                uxpAudioPanel.Restricted = false;
                uxpGeneralGroup.Enabled = true;
            }

            SetCommandButtonStates();
        }

        public void StopAudio()
        {
            uxpAudioPanel.RunCmdStop();
        }

        /// <summary>
        /// Button states don't update themselves, so this runs after every change to the world,
        /// list count, selection or mode.
        /// </summary>
        private void SetCommandButtonStates()
        {
            uxpNewButton.Enabled = CanAddEmergencyMessage;
            uxpDeleteButton.Enabled = CanDeleteEmergencyMessage;
            uxpDuplicateButton.Enabled = CanDuplicateEmergencyMessage;
        }

        /// <summary>
        /// Tries "&lt;IdEmergencyMessage&gt; 1", "2" and so on until no non-deleted model has that
        /// name. For example, with "1" and "2" in use the loop runs three times and assigns "3";
        /// names of deleted messages can be reused.
        /// </summary>
        public void RunCmdAddNew()
        {
            if (CanAddEmergencyMessage)
            {
                UpdatableEmergencyMessage uem = new UpdatableEmergencyMessage();
                int i = 1;
                do
                {
                    uem.Name = String.Format("{0} {1}", Resources.IdEmergencyMessage, i++);
                }
                while (mEmergencyMessages.Find(message => message.Name == uem.Name && message.IsDeleted == false) != null);

                uem.World = mWorld;
                mEmergencyMessages.Add(uem);

                uxpMessageList.AddEmergencyMessage(uem);

                // Subscribers receive UpdatableEmergencyMessageEventArgs carrying the new model.
                if (EmergencyMessageAdded != null)
                    EmergencyMessageAdded(this, new UpdatableEmergencyMessageEventArgs(uem));

                OnAfterModified();

                EnableEditing();
                SetCommandButtonStates();
            }
        }

        /// <summary>
        /// Removes selected items one at a time from the front of the selection and flags each
        /// model IsDeleted. i ends as the index of the last removed item at the moment it was
        /// removed, and that index is selected afterwards, clamped to the last item. For example,
        /// deleting indexes 1 and 3 of five items leaves i at 2, which now holds the original item
        /// 4.
        /// </summary>
        public void DeleteEmergencyMessage()
        {
            if (CanDeleteEmergencyMessage)
            {
                int i = 0;
                while (uxpMessageList.SelectedItems.Count > 0)
                {
                    ListViewItem lvi = uxpMessageList.SelectedItems[0];
                    i = lvi.Index;
                    UpdatableEmergencyMessage message = lvi.Tag as UpdatableEmergencyMessage;
                    message.IsDeleted = true;
                    uxpMessageList.Items.Remove(lvi);

                    if (EmergencyMessageDeleted != null)
                        EmergencyMessageDeleted(this, new UpdatableEmergencyMessageEventArgs(message));
                }

                OnAfterModified();

                uxpMessageList.RecalculateListItems();

                if (uxpMessageList.Items.Count > 0)
                {
                    if (i >= uxpMessageList.Items.Count)
                        i = uxpMessageList.Items.Count - 1;

                    uxpMessageList.Items[i].Selected = true;
                }
                else
                {
                    // With nothing left, this clears the audio selection and disables the editing
                    // panel.
                    DisableEditing();
                }
            }

            SetCommandButtonStates();
        }

        /// <summary>
        /// Copies are collected first and added to the view afterwards, so the selection is not
        /// changed while it is being enumerated, and the copies end up as the new selection.
        /// </summary>
        public void RunCmdDuplicate()
        {
            if (CanDuplicateEmergencyMessage)
            {
                List<UpdatableEmergencyMessage> messagesAdded = new List<UpdatableEmergencyMessage>();
                foreach (ListViewItem lvi in uxpMessageList.SelectedItems)
                {
                    // This cap counts mEmergencyMessages, which includes models flagged IsDeleted,
                    // whereas CanDuplicateEmergencyMessage counts list view items.
                    if (mEmergencyMessages.Count >= SystemLimits.MaxEmergencyMessages)
                        break;

                    UpdatableEmergencyMessage uem = (lvi.Tag as UpdatableEmergencyMessage).CreateCopy(mWorld);
                    mEmergencyMessages.Add(uem);

                    messagesAdded.Add(uem);
                }

                uxpMessageList.SelectedItems.Clear();
                foreach (UpdatableEmergencyMessage uem in messagesAdded)
                {
                    // The item is built directly with only its name text, rather than through
                    // AddEmergencyMessage as RunCmdAddNew does.
                    ListViewItem lvi = new ListViewItem(uem.Name);
                    lvi.Tag = uem;
                    lvi.Selected = true;
                    uxpMessageList.Items.Add(lvi);

                    if (EmergencyMessageAdded != null)
                        EmergencyMessageAdded(this, new UpdatableEmergencyMessageEventArgs(uem));
                }

                OnAfterModified();

                SetCommandButtonStates();
            }
        }

        private void OnNewButtonClicked(object sender, EventArgs e)
        {
            RunCmdAddNew();
        }

        private void OnDeleteButtonClicked(object sender, EventArgs e)
        {
            DeleteEmergencyMessage();
        }

        private void OnCopyButtonClicked(object sender, EventArgs e)
        {
            RunCmdDuplicate();
        }

        /// <summary>
        /// Runs on each item's selection change; with nothing selected the name is cleared and both
        /// groups are disabled. Playback is stopped on every change so audio from the previous
        /// selection doesn't keep playing.
        /// </summary>
        private void OnEmergencyMessageSelected(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // If we have emergency messages, fill our controls with the selected ones.
            if (uxpMessageList.SelectedItems.Count > 0)
            {
                List<UpdatableEmergencyMessage> messages = new List<UpdatableEmergencyMessage>();

                foreach (var lvi in uxpMessageList.SelectedItems)
                {
                    // Fill our controls with our model values.
                    UpdatableEmergencyMessage message = (UpdatableEmergencyMessage)((ListViewItem)lvi).Tag;
                    messages.Add(message);
                }

                FillControlsWithMessage(messages);
            }
            else
            {
                uxpName.Text = string.Empty;
                DisableControls();
            }

            StopAudio();
            SetCommandButtonStates();
        }

        private void OnEmergencyMessageDeleted(object sender, EventArgs e)
        {
            DeleteEmergencyMessage();
        }

        /// <summary>
        /// The typed name is written to every selected model and to each item's first column.
        /// </summary>
        private void OnEmergencyMessageNameChanged(object sender, EventArgs e)
        {
            if (!mMaskProgramChanges && uxpMessageList.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in uxpMessageList.SelectedItems)
                {
                    ((UpdatableEmergencyMessage)lvi.Tag).Name = uxpName.Text;
                    lvi.SubItems[0].Text = uxpName.Text;
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// Only the Dirtied event raises AfterModified; AudioListChanged, handled below, only
        /// copies the list.
        /// </summary>
        private void OnAudioFileListDirtied(object sender, EventArgs e)
        {
            if (!mMaskProgramChanges)
                OnAfterModified();
        }

        /// <summary>
        /// Replaces each selected model's audio list with copies of the panel's entries, first
        /// pointing each panel entry at that model's EmergencyMessage so the copy refers to it.
        /// This handler does not check mMaskProgramChanges.
        /// </summary>
        private void OnAudioFileListModified(object sender, EventArgs e)
        {
            if (uxpMessageList.SelectedItems != null)
            {
                // Update our message with the contents of our audio grid
                foreach (var lvi in uxpMessageList.SelectedItems)
                {
                    UpdatableEmergencyMessage message = (UpdatableEmergencyMessage)((ListViewItem)lvi).Tag;

                    message.EmergencyMessageAudioFiles.Clear();
                    for (int i = 0; i < uxpAudioPanel.EmergencyMessageAudioFiles.Count; i++)
                    {
                        uxpAudioPanel.EmergencyMessageAudioFiles[i].EmergencyMessage = message.EmergencyMessage;
                        message.EmergencyMessageAudioFiles.Add(new EmergencyMessageAudioFile(uxpAudioPanel.EmergencyMessageAudioFiles[i]));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the checkbox state to every selected model; masked while FillControlsWithMessage
        /// sets it.
        /// </summary>
        private void OnSignageEnabledCheckedChanged(object sender, EventArgs e)
        {
            if (!mMaskProgramChanges && uxpMessageList.SelectedItems.Count > 0)
            {
                foreach (var lvi in uxpMessageList.SelectedItems)
                {
                    ((UpdatableEmergencyMessage)((ListViewItem)lvi).Tag).SignageEnabled = uxpSignageEnabled.Checked;
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// Every selected message gets the text, like the name and signage-enabled handlers.
        /// </summary>
        private void OnSignageTextChanged(object sender, EventArgs e)
        {
            // Masked while FillControlsWithMessage sets the text, so showing a message does not
            // count as an edit.
            if (!mMaskProgramChanges && uxpMessageList.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvi in uxpMessageList.SelectedItems)
                    ((UpdatableEmergencyMessage)lvi.Tag).SignageText = uxpSignageText.Text;

                OnAfterModified();
            }
        }

        /// <summary>
        /// Raised with null event arguments, so subscribers must not rely on e.
        /// </summary>
        private void OnAfterModified()
        {
            if (AfterModified != null)
                AfterModified(this, null);
        }
    }
}
