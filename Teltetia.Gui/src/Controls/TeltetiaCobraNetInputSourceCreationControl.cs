/*
 * Lets the user create, duplicate, edit and delete the CobraNet background inputs of a World, and
 * set which of each input's eight bundle channels are active and what they are called.
 * SetControlDetail wraps the world's inputs in updatable objects and puts them both in a working
 * list and in a ListView whose item Tags point at the same objects. Because of that, edits made
 * through the list, the edit dialog or the channel panel change those wrappers directly. Selecting
 * rows fills the channel panel, merging values across a multi-selection, and the panel's
 * checkboxes and name boxes write back to every selected input. The ignoreChanges flag is raised
 * while the code fills controls itself, so their handlers do not write back, and each change is
 * reported to the parent through the added, updated, removed and AfterModified events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class TeltetiaCobraNetInputSourceCreationControl : UserControl, ISecuredControl
    {
        #region <PUBLIC MEMBERS>

        /// <summary>
        /// Raised with null EventArgs after any change the user makes; where a per-input event is
        /// raised for the same change, it fires first.
        /// </summary>
        public event EventHandler AfterModified;
        /// <summary>
        /// The per-input events pass the same wrapper object that the ListView row and the working
        /// list hold.
        /// </summary>
        public event AudiaBackgroundInputEventHandler AudiaBackgroundInputAdded;
        public event AudiaBackgroundInputEventHandler AudiaBackgroundInputUpdated;
        public event AudiaBackgroundInputEventHandler AudiaBackgroundInputRemoved;

        /// <summary>
        /// Signature shared by the added, updated and removed events; the argument is the affected
        /// wrapper.
        /// </summary>
        public delegate void AudiaBackgroundInputEventHandler(UpdatableCobraNetBackgroundInput audia);

        #endregion

        #region <PRIVATE MEMBERS>

        /// <summary>
        /// Set only by SetControlDetail. Newly added inputs get it as their World, and copies are
        /// created against it.
        /// </summary>
        private World world;
        /// <summary>
        /// Supplies ScheduleEventList, which is read when inputs are deleted or a channel is
        /// unchecked, so SetControlDetail must have run before either happens.
        /// </summary>
        private WorldPropertyDialog worldDialog;
        /// <summary>
        /// Sort state for the ListView, changed by column clicks and applied through
        /// ListViewItemSorter.
        /// </summary>
        private ViewSorter lvwColumnSorter;
        /// <summary>
        /// Working set of wrappers. A deleted new input is dropped from it, while a deleted loaded
        /// input stays with IsDeleted set, so counts and bundle searches skip flagged entries.
        /// </summary>
        private List<UpdatableCobraNetBackgroundInput> updatableAudiaBackgroundInputs = new List<UpdatableCobraNetBackgroundInput>();
        /// <summary>
        /// True while the code itself sets checkbox or text values, so the change handlers do not
        /// copy those values back into the selected inputs.
        /// </summary>
        private bool ignoreChanges;
        /// <summary>
        /// Backing field for Restricted; the double-click handler reads it directly, the other
        /// handlers go through the property.
        /// </summary>
        private bool restricted;

        #endregion

        /// <summary>
        /// Attaches the ViewSorter after InitializeComponent so that the designer-created list
        /// sorts through it; the MouseUp handler is wired here, not in the designer code.
        /// </summary>
        public TeltetiaCobraNetInputSourceCreationControl()
        {
            InitializeComponent();
            lvwColumnSorter = new ViewSorter();
            audiaListView.ListViewItemSorter = lvwColumnSorter;
            this.audiaListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnAudiaListViewMouseUp);            
        }

        #region <PUBLIC METHODS>

        /// <summary>
        /// Hidden from the property grid and designer serialization; returns null until
        /// SetControlDetail has run.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return this.world; }
        }

        /// <summary>
        /// Returns a new list holding the same wrapper objects, including loaded inputs flagged
        /// IsDeleted. Callers can change the inputs through it, but adding to or removing from the
        /// returned list leaves the working set as it is.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public List<UpdatableCobraNetBackgroundInput> AudiaBackgroundInputs
        {
            get
            {
                List<UpdatableCobraNetBackgroundInput> audiaInputs = new List<UpdatableCobraNetBackgroundInput>();

                foreach (UpdatableCobraNetBackgroundInput updatableAudiaInput in updatableAudiaBackgroundInputs)
                {
                    audiaInputs.Add(updatableAudiaInput);
                }

                return audiaInputs;
            }
        }

        #endregion

        #region <ADMIN MEMBERS>

        /// <summary>
        /// Loads the world's inputs and then selects the first row. Each input is wrapped with
        /// false as the second constructor argument, then added to the ListView and the working
        /// list while ignoreChanges is set. Rows and entries that already exist are kept, and the
        /// loaded ones are added after them.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            // World information
            this.world = world;
            this.worldDialog = worldDialog;

            // Saves the caller's flag so it is restored afterwards rather than forced to false.
            bool temp = ignoreChanges;

            ignoreChanges = true;

            // Cobra Net Background Inputs
            foreach (CobraNetBackgroundInput audia in world.CobraNetBackgroundInputs)
            {
                UpdatableCobraNetBackgroundInput audiaInput = new UpdatableCobraNetBackgroundInput(audia, false);
                AddAudiaBackgroundInputToList(audiaInput);
                updatableAudiaBackgroundInputs.Add(audiaInput);
            }

            ignoreChanges = temp;

            // Runs after ignoreChanges is restored. Selecting row 0 fires SelectedIndexChanged,
            // which fills the panel. With no rows, the handler is called directly so that the
            // panel is cleared and disabled and the toolbar is updated.
            if (audiaListView.Items.Count > 0)
            {
                audiaListView.Items[0].Selected = true;
            }
            else
            {
                OnAudiaListSelectedIndexChanged(this, EventArgs.Empty);
            }
            
            // The toolbar images are loaded through ImageService at this point, not in the
            // designer code.
            this.addNewAudiaBackgroundToolStripButton.Image =  ImageService.GetBitmap("new.bmp");
            this.editAudiaBackgroundToolStripButton.Image = ImageService.GetBitmap("open.bmp");
            this.deleteAudiaBackgroundToolStripButton.Image = ImageService.GetBitmap("delete.bmp");
            this.duplicateAudiaBackgroundToolStripButton.Image = ImageService.GetBitmap("copy.bmp");
            
            // Sets the toolbar buttons for the current Restricted flag and selection.
            UpdateToolstripButtonState();
        }

        #endregion

        #region <EVENTS>

        /// <summary>
        /// Invokes AfterModified with null instead of EventArgs.Empty, so handlers must not
        /// dereference the argument.
        /// </summary>
        protected void RaiseAfterModifiedEvent()
        {
            if (AfterModified != null)
            {
                AfterModified(this, null);
            }
        }

        /// <summary>
        /// Each raise helper checks for subscribers first, so with none attached the call does
        /// nothing.
        /// </summary>
        protected void RaiseAudiaBackgroundInputAddedEvent(UpdatableCobraNetBackgroundInput audia)
        {
            if (AudiaBackgroundInputAdded != null)
            {
                AudiaBackgroundInputAdded(audia);
            }
        }

        protected void RaiseAudiaBackgroundInputUpdatedEvent(UpdatableCobraNetBackgroundInput audia)
        {
            if (AudiaBackgroundInputUpdated != null)
            {
                AudiaBackgroundInputUpdated(audia);
            }
        }

        protected void RaiseAudiaBackgroundInputRemovedEvent(UpdatableCobraNetBackgroundInput audia)
        {
            if (AudiaBackgroundInputRemoved != null)
            {
                AudiaBackgroundInputRemoved(audia);
            }
        }

        #endregion

        #region <PROTECTED METHODS>

        /// <summary>
        /// Adds one row whose cells are name, description and bundle number, in the designer's
        /// column order. The Tag keeps the wrapper so any handler can get from a selected row back
        /// to the object it edits.
        /// </summary>
        protected void AddAudiaBackgroundInputToList(UpdatableCobraNetBackgroundInput audiaBackgroundInput)
        {
            ListViewItem newItem = new ListViewItem(new string[] { audiaBackgroundInput.Name, audiaBackgroundInput.Description, audiaBackgroundInput.Bundle.ToString()});
            newItem.Tag = audiaBackgroundInput;
            audiaListView.Items.Add(newItem);
        }

        /// <summary>
        /// Removes each selected input none of whose channels is used by a live scheduled
        /// background event. An input that is in use stays in the list, and a message naming the
        /// event is shown. Each input that is removed raises its own removed and AfterModified
        /// events.
        /// </summary>
        protected void DeleteSelectedAudiaBackgroundInput()
        {
            if (audiaListView.SelectedItems.Count > 0)
            {
                // The first selected row's position, kept so that a neighbouring row can be
                // reselected after the removals.
                int index = audiaListView.SelectedItems[0].Index;

                foreach(ListViewItem item in audiaListView.SelectedItems)
                {
                    UpdatableCobraNetBackgroundInput audia = item.Tag as UpdatableCobraNetBackgroundInput;
                
                    bool channelUsedByScheduleEvent = false;
                    // Checks channels 1 up to InputChannels.Count and stops at the first one in
                    // use, so at most one channel's messages appear per input.
                    for (byte bundleChannel = 1; bundleChannel <= audia.InputChannels.Count; bundleChannel++)
                    {
                        if (IsAudiaBackgroundChannelInUseInSchedule(audia, bundleChannel))
                        {
                            channelUsedByScheduleEvent = true;
                            break;
                        }
                    }
                    
                    if (!channelUsedByScheduleEvent)
                    {
                        // A new input is dropped outright. A loaded one is only flagged, so it
                        // stays in AudiaBackgroundInputs with IsDeleted set.
                        if (audia.IsNew)
                        {
                            updatableAudiaBackgroundInputs.Remove(audia);
                        }
                        else
                        {
                            audia.IsDeleted = true;
                        }

                        item.Remove();
                        RaiseAudiaBackgroundInputRemovedEvent(audia);
                        RaiseAfterModifiedEvent();
                    }
                }

                // Reselects the row at the old position, or the last row if the list has shrunk
                // below it. For example, with rows 0 to 2 and row 2 deleted, two rows remain and
                // the index is clamped from 2 to 1.
                if (audiaListView.Items.Count > 0)
                {
                    if (index >= audiaListView.Items.Count)
                    {
                        index = audiaListView.Items.Count - 1;
                    }

                    audiaListView.Items[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Scans the dialog's schedule events for background events that are not deleted and whose
        /// first zone takes its source, compared with ==, from the given channel of this input.
        /// Only the first zone of each event is checked. Each match shows an information message
        /// naming the event and the scan goes on, so one call can show several messages.
        /// </summary>
        public bool IsAudiaBackgroundChannelInUseInSchedule(UpdatableCobraNetBackgroundInput audia, byte channel)
        {
            bool inUse = false;
            foreach (UpdatableScheduleEvent schedule in worldDialog.ScheduleEventList)
            {
                UpdatableBackgroundEvent scheduleEvent = schedule as UpdatableBackgroundEvent;

                if( (scheduleEvent != null) && (!scheduleEvent.IsDeleted) )
                {
                    if (scheduleEvent.BackgroundZoneList.Count > 0)
                    {
                        // A source that is not a CobraNet bundle channel casts to null and is
                        // skipped.
                        UpdatableCobraNetAudioInputBundleChannel audiaZoneBackgroundChannel = scheduleEvent.BackgroundZoneList[0].BackgroundSourceChannel as UpdatableCobraNetAudioInputBundleChannel;

                        if (audiaZoneBackgroundChannel != null)
                        {
                            if (audiaZoneBackgroundChannel == audia.InputChannels[channel])
                            {
                                inUse = true;
                                MessageService.ShowInformation(String.Format(Resources.IdAudiaBackgroundChannelInUseByScheduledBackgroundEvent, scheduleEvent.Description));
                            }
                        }
                    }
                }
            }
            return inUse;
        }

        /// <summary>
        /// Starts at BundleAllocation's first CobraNet background bundle number and moves on while
        /// any non-deleted input already holds the candidate. After each move the whole list is
        /// scanned again from the start, because an input checked earlier may hold the new number.
        /// For example, if inputs hold the first number and the next one, pass one advances, pass
        /// two advances again and pass three finds no match and returns that number.
        /// </summary>
        private ushort GetNextAvailableAudiaBundleNumber()
        {
            bool availableBundleFound = false;

            // Obtain the first available bundle number for Cobra Net Background Input bundling
            ushort bundleNumber = BundleAllocation.GetFirstCobraNetBackgroundBundleNumber();
            bool usedOnBundleNumberThereadyInList;

            do
            {

                usedOnBundleNumberThereadyInList = false;

                // Loop thru the updatableAudiaBakgroundInputs one at a time to check to see if a Cobra Net Input has been allocated to the current bundle number
                foreach (UpdatableCobraNetBackgroundInput audiaInput in updatableAudiaBackgroundInputs)
                {
                    // If the  Cobra Net Background Input being looked at allocated to the current bundle
                    if (audiaInput.Bundle == bundleNumber && !audiaInput.IsDeleted)
                    {
                        bundleNumber = BundleAllocation.GetNextAvailableCobraNetBackgroundBundleNumber(bundleNumber);
                        // This bundle number has been used, so we need to check all CobraNet background inputs again to see if the next available bundle number has been used; if 
                        // not we drop out of the loop
                        usedOnBundleNumberThereadyInList = true;
                        break;
                    }
                }


                // A full pass with no match means no live input holds this number.
                if (!usedOnBundleNumberThereadyInList)
                {
                    // If the existing bundle number has not been used by a other Cobra Net Input Bundle Channel, then we can be sure it is available.
                    availableBundleFound = true;
                }
            }
            while (!availableBundleFound);

            return bundleNumber;
        }

        /// <summary>
        /// Merges a multi-selection into one scratch input for display. A channel shows as active
        /// only if it is active in every selected input, and shows a name only if all the names are
        /// equal; otherwise the name is empty. For example, with names A, B, A, comparing B empties
        /// the name, and the empty name then differs from A, so it stays empty. An empty list
        /// leaves the panel as it is.
        /// </summary>
        private void FillControlsWithCode(List<UpdatableCobraNetBackgroundInput> inputs)
        {
            if (inputs.Count > 0)
            {
                // A scratch wrapper made with the parameterless constructor, used only for display
                // and never added to the working list.
                UpdatableCobraNetBackgroundInput temp = new UpdatableCobraNetBackgroundInput();

                for (byte i = 1; i <= 8; i++)
                {
                    temp.InputChannels[i].Active = inputs[0].InputChannels[i].Active;
                    temp.InputChannels[i].Name = inputs[0].InputChannels[i].Name;
                }

                // Starts at index 1 because input 0 supplied the starting values.
                for (int inputIndex = 1; inputIndex < inputs.Count; inputIndex++)
                {
                    for (byte i = 1; i <= 8; i++)
                    {
                        if (temp.InputChannels[i].Active != inputs[inputIndex].InputChannels[i].Active)
                        {
                            temp.InputChannels[i].Active = false;
                        }

                        if (temp.InputChannels[i].Name != inputs[inputIndex].InputChannels[i].Name)
                        {
                            temp.InputChannels[i].Name = string.Empty;
                        }
                    }
                }

                FillControlsWithCode(temp);
            }
        }

        /// <summary>
        /// Shows one input's eight channels. It runs under ignoreChanges so that setting Checked
        /// and Text here is not written back to the selected inputs through the TextChanged
        /// handlers.
        /// </summary>
        private void FillControlsWithCode(UpdatableCobraNetBackgroundInput input)
        {
            bool temp = ignoreChanges;
            ignoreChanges = true;
            // Enables the group and all eight checkboxes, whatever the Restricted flag is.
            bundleChannelConfigurationGroupBox.Enabled = true;

            EnableBundleChannelCheckboxes();
            
            // Channels are numbered 1 to 8, which is how InputChannels is indexed throughout this
            // control. Each name box is enabled only when its channel is active.
            for (byte bundleChannel = 1; bundleChannel <= 8; bundleChannel++)
            {
                bool active = input.InputChannels[bundleChannel].Active;
                string name = input.InputChannels[bundleChannel].Name;
                switch (bundleChannel)
                {
                    case 1:
                        bundleChannel1CheckBox.Checked = active;
                        nameTextBox1.Enabled = active;
                        nameTextBox1.Text = name;
                        break;
                    case 2:
                        bundleChannel2CheckBox.Checked = active;
                        nameTextBox2.Enabled = active;
                        nameTextBox2.Text = name;
                        break;
                    case 3:
                        bundleChannel3CheckBox.Checked = active;
                        nameTextBox3.Enabled = active;
                        nameTextBox3.Text = name;
                        break;
                    case 4:
                        bundleChannel4CheckBox.Checked = active;
                        nameTextBox4.Enabled = active;
                        nameTextBox4.Text = name;
                        break;
                    case 5:
                        bundleChannel5CheckBox.Checked = active;
                        nameTextBox5.Enabled = active;
                        nameTextBox5.Text = name;
                        break;
                    case 6:
                        bundleChannel6CheckBox.Checked = active;
                        nameTextBox6.Enabled = active;
                        nameTextBox6.Text = name;
                        break;
                    case 7:
                        bundleChannel7CheckBox.Checked = active;
                        nameTextBox7.Enabled = active;
                        nameTextBox7.Text = name;
                        break;
                    case 8:
                        bundleChannel8CheckBox.Checked = active;
                        nameTextBox8.Enabled = active;
                        nameTextBox8.Text = name;
                        break;
                }
            }

            ignoreChanges = temp;
        }

        /// <summary>
        /// Maps channels 1 to 8 to their name box text; any other value gives an empty string.
        /// </summary>
        private string GetBundleChannelName(byte bundleChannel)
        {
            switch (bundleChannel)
            {
                case 1:
                    return nameTextBox1.Text;
                case 2:
                    return nameTextBox2.Text;
                case 3:
                    return nameTextBox3.Text;
                case 4:
                    return nameTextBox4.Text;
                case 5:
                    return nameTextBox5.Text;
                case 6:
                    return nameTextBox6.Text;
                case 7:
                    return nameTextBox7.Text;
                case 8:
                    return nameTextBox8.Text;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps channels 1 to 8 to their checkbox state; any other value gives false.
        /// </summary>
        private bool GetBundleChannelActive(byte bundleChannel)
        {
            switch (bundleChannel)
            {
                case 1:
                    return bundleChannel1CheckBox.Checked;
                case 2:
                    return bundleChannel2CheckBox.Checked;
                case 3:
                    return bundleChannel3CheckBox.Checked;
                case 4:
                    return bundleChannel4CheckBox.Checked;
                case 5:
                    return bundleChannel5CheckBox.Checked;
                case 6:
                    return bundleChannel6CheckBox.Checked;
                case 7:
                    return bundleChannel7CheckBox.Checked;
                case 8:
                    return bundleChannel8CheckBox.Checked;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Counts the entries not flagged IsDeleted. This is the live total that the add and
        /// duplicate limit checks compare against SystemLimits.MaxCobraNetBackgroundInputs.
        /// </summary>
        public int GetNumberOfUpdatableAudiaBackgroundInputs()
        {
            int count = 0;
            foreach (UpdatableCobraNetBackgroundInput audia in updatableAudiaBackgroundInputs)
            {
                if (!audia.IsDeleted)
                {
                    count++;
                }
            }
            return count;
        }

        #endregion

        #region <EVENT HANDLERS>

        /// <summary>
        /// Adds one new input while the live count is below
        /// SystemLimits.MaxCobraNetBackgroundInputs; at the limit it only shows a warning.
        /// </summary>
        private void OnAddNewAudiaBackgroundClicked(object sender, EventArgs e)
        {
            if (GetNumberOfUpdatableAudiaBackgroundInputs() < SystemLimits.MaxCobraNetBackgroundInputs)
            {
                UpdatableCobraNetBackgroundInput audia = new UpdatableCobraNetBackgroundInput();
                
                // Must run before the new input joins the working list, so the search sees only
                // existing inputs.
                audia.Bundle = GetNextAvailableAudiaBundleNumber();

                // The name is the bundle resource text, a space and the bundle number; for
                // example, bundle 5 gives that text followed by " 5".
                audia.Name = Resources.IdTeltetiaCobraNetInputBundle + " " + audia.Bundle.ToString();
                audia.Description = Resources.IdCobraNetAudioSource;
                audia.World = world;

                AddAudiaBackgroundInputToList(audia);

                updatableAudiaBackgroundInputs.Add(audia);

                // The new row is selected only when it is the sole row, which enables the panel
                // for it; otherwise the current selection stays.
                if (audiaListView.Items.Count == 1)
                {
                    audiaListView.Items[0].Selected = true;
                }
                
                RaiseAudiaBackgroundInputAddedEvent(audia);
                RaiseAfterModifiedEvent();
            }
            else
            {
                MessageService.ShowWarning(Resources.IdMaximumNumberOfSupportedCobraNetInputsReached);
            }
        }

        private void OnEditAudiaBackgroundClicked(object sender, EventArgs e)
        {
            EditAudiaBackgroundInput();
        }

        private void OnDeleteAudiaBackgroundClicked(object sender, EventArgs e)
        {
            DeleteSelectedAudiaBackgroundInput();
        }

        /// <summary>
        /// Duplicates every selected input with CreateCopy and gives each copy a fresh bundle
        /// number. The limit is checked once for the whole batch: if the limit were 4, with 3 live
        /// inputs and 2 rows selected, 3 + 2 = 5 is over it, so nothing is copied and a warning is
        /// shown.
        /// </summary>
        private void OnCopyAudiaBackgroundClicked(object sender, EventArgs e)
        {
            if (audiaListView.SelectedItems.Count > 0)
            {
                if (GetNumberOfUpdatableAudiaBackgroundInputs() + audiaListView.SelectedItems.Count <= SystemLimits.MaxCobraNetBackgroundInputs)
                {
                    for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                    {
                        UpdatableCobraNetBackgroundInput audio = (audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput).CreateCopy(world);
                        // Each copy joins the working list before the next search, so copies made
                        // in one batch get different bundle numbers.
                        audio.Bundle = GetNextAvailableAudiaBundleNumber();

                        AddAudiaBackgroundInputToList(audio);

                        updatableAudiaBackgroundInputs.Add(audio);

                        RaiseAudiaBackgroundInputAddedEvent(audio);
                    }

                    // AfterModified fires once for the whole batch, after one added event per
                    // copy.
                    RaiseAfterModifiedEvent();
                }
                else
                {
                    MessageService.ShowWarning(Resources.IdMaximumNumberOfSupportedCobraNetInputsReached);
                }
            }
        }

        /// <summary>
        /// The Delete key removes the selection the same way the toolbar button does, unless
        /// Restricted is set.
        /// </summary>
        private void audiaListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (Restricted) return;

            if (e.KeyCode == Keys.Delete)
                DeleteSelectedAudiaBackgroundInput();
        }

        /// <summary>
        /// A double-click opens the edit dialog for the first selected row, unless the control is
        /// restricted.
        /// </summary>
        private void OnAudiaListViewDoubleClicked(object sender, EventArgs e)
        {
            if (!restricted)
            {
                EditAudiaBackgroundInput();
            }
        }

        /// <summary>
        /// Opens AudiaEditDialog on the first selected input only, passing the wrapper itself with
        /// false as the second argument. On OK, only the name and description cells are refreshed
        /// from it, and the updated and AfterModified events are raised. Any other result leaves
        /// everything as it was.
        /// </summary>
        private void EditAudiaBackgroundInput()
        {
            if (audiaListView.SelectedItems.Count > 0)
            {
                UpdatableCobraNetBackgroundInput audio = audiaListView.SelectedItems[0].Tag as UpdatableCobraNetBackgroundInput;

                AudiaEditDialog dialog = new AudiaEditDialog(audio, false);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    audiaListView.SelectedItems[0].Text = audio.Name;
                    audiaListView.SelectedItems[0].SubItems[1].Text = audio.Description;
                    RaiseAudiaBackgroundInputUpdatedEvent(audio);
                    RaiseAfterModifiedEvent();
                }
            }
        }

        
        /// <summary>
        /// Fills the panel from all selected rows, or clears and disables it when nothing is
        /// selected, and then updates the toolbar. SetControlDetail and the security update also
        /// call it directly to refresh the panel.
        /// </summary>
        private void OnAudiaListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (audiaListView.SelectedItems.Count > 0)
            {
                // Handling multiple listview items selection
                List<UpdatableCobraNetBackgroundInput> inputs = new List<UpdatableCobraNetBackgroundInput>();

                for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                {
                    inputs.Add(audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput);
                }

                FillControlsWithCode(inputs);
            }
            else
            {
                ClearAndDisableBundleChannelGroupBox();
            }
            UpdateToolstripButtonState();
        }

        /// <summary>
        /// Re-enables the eight checkboxes that ClearAndDisableBundleChannelGroupBox turned off.
        /// </summary>
        private void EnableBundleChannelCheckboxes()
        {
            bundleChannel1CheckBox.Enabled = true;
            bundleChannel2CheckBox.Enabled = true;
            bundleChannel3CheckBox.Enabled = true;
            bundleChannel4CheckBox.Enabled = true;
            bundleChannel5CheckBox.Enabled = true;
            bundleChannel6CheckBox.Enabled = true;
            bundleChannel7CheckBox.Enabled = true;
            bundleChannel8CheckBox.Enabled = true;
        }

        /// <summary>
        /// Runs under ignoreChanges so that emptying the name boxes is not written back as empty
        /// channel names.
        /// </summary>
        private void ClearAndDisableBundleChannelGroupBox()
        {
            bool temp = ignoreChanges;
            ignoreChanges = true;
            bundleChannelConfigurationGroupBox.Enabled = false;
            
            bundleChannel1CheckBox.Enabled = false;
            bundleChannel2CheckBox.Enabled = false;
            bundleChannel3CheckBox.Enabled = false;
            bundleChannel4CheckBox.Enabled = false;
            bundleChannel5CheckBox.Enabled = false;
            bundleChannel6CheckBox.Enabled = false;
            bundleChannel7CheckBox.Enabled = false;
            bundleChannel8CheckBox.Enabled = false;

            bundleChannel1CheckBox.Checked = false;
            bundleChannel2CheckBox.Checked = false;
            bundleChannel3CheckBox.Checked = false;
            bundleChannel4CheckBox.Checked = false;
            bundleChannel5CheckBox.Checked = false;
            bundleChannel6CheckBox.Checked = false;
            bundleChannel7CheckBox.Checked = false;
            bundleChannel8CheckBox.Checked = false;

            nameTextBox1.Text = string.Empty;
            nameTextBox1.Enabled = false;
            nameTextBox2.Text = string.Empty;
            nameTextBox2.Enabled = false;
            nameTextBox3.Text = string.Empty;
            nameTextBox3.Enabled = false;
            nameTextBox4.Text = string.Empty;
            nameTextBox4.Enabled = false;
            nameTextBox5.Text = string.Empty;
            nameTextBox5.Enabled = false;
            nameTextBox6.Text = string.Empty;
            nameTextBox6.Enabled = false;
            nameTextBox7.Text = string.Empty;
            nameTextBox7.Enabled = false;
            nameTextBox8.Text = string.Empty;
            nameTextBox8.Enabled = false;

            ignoreChanges = temp;
        }

        /// <summary>
        /// Each checkbox Click handler passes its own name box, checkbox and channel number to the
        /// shared handler. The designer turns AutoCheck off, so a click does not change Checked by
        /// itself.
        /// </summary>
        private void OnBundleChannel1CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox1, bundleChannel1CheckBox, 1);
        }

        private void OnBundleChannel2CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox2, bundleChannel2CheckBox, 2);
        }

        private void OnBundleChannel3CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox3, bundleChannel3CheckBox, 3);
        }

        private void OnBundleChannel4CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox4, bundleChannel4CheckBox, 4);
        }

        private void OnBundleChannel5CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox5, bundleChannel5CheckBox, 5);
        }

        private void OnBundleChannel6CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox6, bundleChannel6CheckBox, 6);
        }

        private void OnBundleChannel7CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox7, bundleChannel7CheckBox, 7);
        }

        private void OnBundleChannel8CheckChanged(object sender, EventArgs e)
        {
            UpdateActiveBundleChannels(nameTextBox8, bundleChannel8CheckBox, 8);
        }

        /// <summary>
        /// Toggles one channel for every selected input. Because AutoCheck is off, Checked still
        /// holds the state from before the click, so true means the user asked to turn the channel
        /// off.
        /// </summary>
        private void UpdateActiveBundleChannels(TextBox nameTextBox, CheckBox bundleChannelCheckBox, byte bundleChannel)
        {
            if (audiaListView.SelectedItems.Count > 0)
            {
                // Do not uncheck the bundle channel checkbox if this bundle channel is being used in a Background Event in the Schedule 

                // Firstly, we check to see if the current bundle channel is used by a scheduled audia bakcground event; if so we do not allow the channel to be unchecked...

                bool channelUsedByScheduleEvent = false;
                // Only turning a channel off is checked against the schedule; turning one on is
                // always allowed.
                if (bundleChannelCheckBox.Checked)
                {
                    foreach (UpdatableScheduleEvent schedule in worldDialog.ScheduleEventList)
                    {
                        UpdatableBackgroundEvent scheduleEvent = schedule as UpdatableBackgroundEvent;

                        if ((scheduleEvent != null) && (!scheduleEvent.IsDeleted) && (scheduleEvent.BackgroundZoneList.Count > 0))
                        {
                            UpdatableCobraNetAudioInputBundleChannel audiaZoneBackgroundChannel = scheduleEvent.BackgroundZoneList[0].BackgroundSourceChannel as UpdatableCobraNetAudioInputBundleChannel;
                            
                            // A channel in use for any one selected input blocks the change for
                            // all of them, and one message is shown per match.
                            for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                            {
                                UpdatableCobraNetBackgroundInput audio = audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput;

                                if (audiaZoneBackgroundChannel != null)
                                {
                                    if (audiaZoneBackgroundChannel == audio.InputChannels[bundleChannel])
                                    {
                                        channelUsedByScheduleEvent = true;
                                        MessageService.ShowInformation(String.Format(Resources.IdAudiaBackgroundChannelInUseByScheduledBackgroundEvent, scheduleEvent.Description));
                                    }
                                }
                            }
                        }
                    }
                }

                // ...then we only update bundle channel name text for the selcted aduia bakground input, provided that is not used by a scheduled background event...
                if (!channelUsedByScheduleEvent)
                {
                    // With ignoreChanges set, nothing is toggled, but AfterModified still fires
                    // and the name box still follows the checkbox.
                    if (!ignoreChanges)
                    {
                        if (!bundleChannelCheckBox.Checked)
                        {
                            bundleChannelCheckBox.Checked = true;

                            string nameString = string.Empty;
                            for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                            {
                                UpdatableCobraNetBackgroundInput audio = audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput;
                                audio.InputChannels[bundleChannel].Active = true;

                                // The default name is the input resource text, a space and the
                                // channel number; for example, channel 3 gets that text followed
                                // by " 3". Every selected input gets the same name.
                                string name = Resources.IdTeltetiaCobraNetInput + " " + bundleChannel.ToString();
                                audio.InputChannels[bundleChannel].Name = name;
                                nameString = name;
                            }

                            // ignoreChanges is false here, so when the text actually changes, the
                            // TextChanged handler also runs. It writes the same text into every
                            // selected input's channel name and raises the updated and
                            // AfterModified events again.
                            nameTextBox.Text = nameString;
                        }
                        else
                        {
                            // Turning a channel off clears both its active flag and its name in
                            // each selected input.
                            bundleChannelCheckBox.Checked = false;

                            for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                            {
                                UpdatableCobraNetBackgroundInput audio = audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput;
                                audio.InputChannels[bundleChannel].Active = false;
                                audio.InputChannels[bundleChannel].Name = string.Empty;
                            }

                            nameTextBox.Text = string.Empty;
                        }

                        // One updated event is raised per selected input, whichever way the
                        // channel was toggled.
                        for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                        {
                            UpdatableCobraNetBackgroundInput audio = audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput;
                            RaiseAudiaBackgroundInputUpdatedEvent(audio);
                        }
                    }

                    RaiseAfterModifiedEvent();

                    // Leaves the name box editable only while its channel is active.
                    nameTextBox.Enabled = bundleChannelCheckBox.Checked;
                }
            }
        }

        /// <summary>
        /// Each name box handler skips changes made by the code itself and passes its box and
        /// channel number on.
        /// </summary>
        private void OnNameTextBox1TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox1, 1);
            }
        }

        private void OnNameTextBox2TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox2, 2);
            }
        }

        private void OnNameTextBox3TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox3, 3);
            }
        }

        private void OnNameTextBox4TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox4, 4);
            }
        }

        private void OnNameTextBox5TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox5, 5);
            }
        }

        private void OnNameTextBox6TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox6, 6);
            }
        }

        private void OnNameTextBox7TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox7, 7);
            }
        }

        private void OnNameTextBox8TextChanged(object sender, EventArgs e)
        {
            if (!ignoreChanges)
            {
                UpdateActiveBundleChannelsText(nameTextBox8, 8);
            }
        }

        /// <summary>
        /// When the mouse is released over a focused row that is not selected, this selects that
        /// row and fills the panel from it alone. ignoreChanges is set to true on entry and set to
        /// false on exit, not restored to its earlier value.
        /// </summary>
        private void OnAudiaListViewMouseUp(object sender, MouseEventArgs e)
        {
            ignoreChanges = true;
            if (audiaListView.FocusedItem != null && !audiaListView.FocusedItem.Selected)
            {
                audiaListView.FocusedItem.Selected = true;
                UpdatableCobraNetBackgroundInput audia = (UpdatableCobraNetBackgroundInput)audiaListView.FocusedItem.Tag;
                List<UpdatableCobraNetBackgroundInput> inputs = new List<UpdatableCobraNetBackgroundInput>();
                inputs.Add(audia);
                FillControlsWithCode(inputs);
            }
            ignoreChanges = false;
        }

        /// <summary>
        /// Copies the box text into the same channel's name in every selected input, so a
        /// multi-selection ends up with one shared name. Each selected input gets an updated event,
        /// and AfterModified fires once.
        /// </summary>
        private void UpdateActiveBundleChannelsText(TextBox nameTextBox, byte bundleChannel)
        {
            if (audiaListView.SelectedItems.Count > 0)
            {
                for (int i = 0; i < audiaListView.SelectedItems.Count; i++)
                {
                    UpdatableCobraNetBackgroundInput audio = audiaListView.SelectedItems[i].Tag as UpdatableCobraNetBackgroundInput;
                    if (!ignoreChanges)
                    {
                        audio.InputChannels[bundleChannel].Name = nameTextBox.Text;
                        RaiseAudiaBackgroundInputUpdatedEvent(audio);
                    }
                }

                RaiseAfterModifiedEvent();

            }
        }

        /// <summary>
        /// Clicking the column already sorted on switches between ascending and descending;
        /// clicking another column sorts by it ascending. For example, sorted by name ascending, a
        /// second click on name makes it descending.
        /// </summary>
        private void audiaListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // If the user clicked on the currently sorted column, reverse the sort order.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            // If the user clicked on a new column, sort ascending on the clicked column.
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            audiaListView.Sort();
        }
        #endregion

        #region <SECURITY>

        /// <summary>
        /// Part of ISecuredControl. Setting it, even to the same value, applies the state to every
        /// secured child and refreshes the panel and the toolbar.
        /// </summary>
        public bool Restricted
        {
            get { return restricted; }
            set
            {
                restricted = value;
                UpdateStateOfControlToReflectSecurityLevel();                
            }
        }

        /// <summary>
        /// When restricted, sets each child's Restricted flag and disables the checkboxes and name
        /// boxes. Otherwise it clears the flags and enables the checkboxes, leaving the name boxes'
        /// Enabled to the refill that follows.
        /// </summary>
        private void UpdateStateOfControlToReflectSecurityLevel()
        {
            if (Restricted)
            {
                bundleChannelConfigurationGroupBox.Restricted = true;

                bundleChannel1CheckBox.Enabled = false;
                bundleChannel1CheckBox.Restricted = true;
                bundleChannel2CheckBox.Enabled = false;
                bundleChannel2CheckBox.Restricted = true;
                bundleChannel3CheckBox.Enabled = false;
                bundleChannel3CheckBox.Restricted = true;
                bundleChannel4CheckBox.Enabled = false;
                bundleChannel4CheckBox.Restricted = true;
                bundleChannel5CheckBox.Enabled = false;
                bundleChannel5CheckBox.Restricted = true;
                bundleChannel6CheckBox.Enabled = false;
                bundleChannel6CheckBox.Restricted = true;
                bundleChannel7CheckBox.Enabled = false;
                bundleChannel7CheckBox.Restricted = true;
                bundleChannel8CheckBox.Enabled = false;
                bundleChannel8CheckBox.Restricted = true;

                nameTextBox1.Enabled = false;
                nameTextBox1.Restricted = true;
                nameTextBox2.Enabled = false;
                nameTextBox2.Restricted = true;
                nameTextBox3.Enabled = false;
                nameTextBox3.Restricted = true;
                nameTextBox4.Enabled = false;
                nameTextBox4.Restricted = true;
                nameTextBox5.Enabled = false;
                nameTextBox5.Restricted = true;
                nameTextBox6.Enabled = false;
                nameTextBox6.Restricted = true;
                nameTextBox7.Enabled = false;
                nameTextBox7.Restricted = true;
                nameTextBox8.Enabled = false;
                nameTextBox8.Restricted = true;
            }
            else
            {
                bundleChannelConfigurationGroupBox.Restricted = false;

                bundleChannel1CheckBox.Restricted = false;
                bundleChannel1CheckBox.Enabled = true;
                bundleChannel2CheckBox.Restricted = false;
                bundleChannel2CheckBox.Enabled = true;
                bundleChannel3CheckBox.Restricted = false;
                bundleChannel3CheckBox.Enabled = true;
                bundleChannel4CheckBox.Restricted = false;
                bundleChannel4CheckBox.Enabled = true;
                bundleChannel5CheckBox.Restricted = false;
                bundleChannel5CheckBox.Enabled = true;
                bundleChannel6CheckBox.Restricted = false;
                bundleChannel6CheckBox.Enabled = true;
                bundleChannel7CheckBox.Restricted = false;
                bundleChannel7CheckBox.Enabled = true;
                bundleChannel8CheckBox.Restricted = false;
                bundleChannel8CheckBox.Enabled = true;

                nameTextBox1.Restricted = false;
                nameTextBox2.Restricted = false;
                nameTextBox3.Restricted = false;
                nameTextBox4.Restricted = false;
                nameTextBox5.Restricted = false;
                nameTextBox6.Restricted = false;
                nameTextBox7.Restricted = false;
                nameTextBox8.Restricted = false;
            }

            // Refills the panel from the current selection, which sets Enabled on the checkboxes
            // and name boxes again, or clears and disables them when nothing is selected.
            OnAudiaListSelectedIndexChanged(this, EventArgs.Empty);
            
            UpdateToolstripButtonState();
        }

        /// <summary>
        /// Restricted disables all four buttons. Otherwise New is always enabled, while Edit,
        /// Duplicate and Delete need at least one selected row.
        /// </summary>
        private void UpdateToolstripButtonState()
        {
            if (Restricted)
            {
                addNewAudiaBackgroundToolStripButton.Enabled = false;
                editAudiaBackgroundToolStripButton.Enabled = false;
                duplicateAudiaBackgroundToolStripButton.Enabled = false;
                deleteAudiaBackgroundToolStripButton.Enabled = false;
            }
            else
            {
                addNewAudiaBackgroundToolStripButton.Enabled = true;

                if (audiaListView.SelectedItems.Count > 0)
                {
                    duplicateAudiaBackgroundToolStripButton.Enabled = true;
                    editAudiaBackgroundToolStripButton.Enabled = true;
                    deleteAudiaBackgroundToolStripButton.Enabled = true;
                }
                else
                {
                    duplicateAudiaBackgroundToolStripButton.Enabled = false;
                    editAudiaBackgroundToolStripButton.Enabled = false;
                    deleteAudiaBackgroundToolStripButton.Enabled = false;
                }
            }
        }
        #endregion
    }
}
