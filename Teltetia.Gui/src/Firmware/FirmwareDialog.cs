/*
 * Serves as the firmware-update view. It builds a FirmwareUpdateController with itself as the
 * view, turns tree focus changes, combo box picks and button clicks into the public View* events,
 * and takes commands back through the IFirmareUpdateView methods. Tree handlers are hooked up in
 * OnLoad and unhooked in OnClosed, so they run only while the form is open, and each one reads its
 * row's FirmwareTreeNodeData through GetNodeData. SetAllowCancel, ChangeView and
 * UpdateOverallProgress may be called from worker threads; they re-post themselves to the UI
 * thread with BeginInvoke, so their effect lands after they return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Firmware
{
    public partial class FirmwareDialog : BaseWindowView, IFirmareUpdateView
    {
        /// <summary>
        /// Created once in LayoutForm with this dialog as its view; the field keeps it referenced
        /// for as long as the dialog is.
        /// </summary>
        private FirmwareUpdateController controller;

        /// <summary>
        /// Holds the exact list passed to PopulateAvailableFirmwareVersions, not a copy; its
        /// entries are the same objects placed in the combo box.
        /// </summary>
        private List<SelectedFirmwareData> availableFirmwareVersions;

        /// <summary>
        /// Set by BindDataSource. Both check box handlers write into it, so BindDataSource has to
        /// run before either check box is toggled, or those handlers dereference null.
        /// </summary>
        private FirmwareUpdateModel firmwareUpdateModel;

        public FirmwareDialog()
        {
            // Must run before LayoutForm, which reads the designer-created controls, their
            // locations and the tree's columns.
            InitializeComponent();
            LayoutForm();            
        }

        #region Event Handlers
        /// <summary>
        /// Raises ViewNodeChanged with the data of the newly focused row and the previous one. The
        /// previous value is null when no node was focused before, and nothing is raised when focus
        /// moves to no node.
        /// </summary>
        private void OnTreeFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                var newData = GetNodeData(e.Node);
                if (e.OldNode != null)
                {
                    var oldData = GetNodeData(e.OldNode);
                    if (ViewNodeChanged != null)
                    {
                        ViewNodeChanged(sender, new FirmwareNodeChangedEventArgs(newData, oldData));
                    }
                }
                else
                {
                    if (ViewNodeChanged != null)
                    {
                        ViewNodeChanged(sender, new FirmwareNodeChangedEventArgs(newData, null));
                    }
                }
            }
        }

        /// <summary>
        /// This sets the text for the progress cells to that of the progress text.  If the device
        /// is updated, then the progress text is set to Up-To-Date and we don't want to show the progress
        /// bar (because it will be showing 100% and confuse the user into thinking the device is 
        /// currently being updated).
        /// </summary>
        private void OnTreeCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Only nodes with a parent are custom drawn; top-level nodes keep the tree's default
            // text and colours.
            if (e.Node.ParentNode != null)
            {
                var nodeData = GetNodeData(e.Node);
                if (e.Column == firmwareTreeControl.FirmwareVersionColumn)
                {
                    e.CellText = nodeData.FirmwareVersionText;
                    // The focused row keeps its selection colour, so the version colour only shows
                    // on rows that are not focused.
                    if (!e.Node.Focused)
                    {
                        e.Appearance.BackColor = nodeData.FirmwareVersionBackColor;
                    }
                }
                else if (e.Column == firmwareTreeControl.ProgressColumn)
                {
                    // An empty progress text leaves the cell text untouched;
                    // OnTreeCustomNodeCellEdit then gives the same row the progress bar editor
                    // instead of the text editor.
                    if (!string.IsNullOrEmpty(nodeData.ProgressText))
                    {
                        e.CellText = nodeData.ProgressText;
                    }
                }
            }
        }

        /// <summary>
        /// Devices that have already been updated will show their progress as their text,
        /// and not show a progress bar.
        /// </summary>
        private void OnTreeCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // Picks the editor for each row's progress cell: device rows with progress text get
            // the text editor, device rows without it get the progress bar, and any other row gets
            // EmptyEditor so that no progress shows. This method tests IsDeviceNode while drawing
            // tests for a parent node, so the two need not agree on which rows count.
            if (e.Column == firmwareTreeControl.ProgressColumn)
            {
                var nodeData = GetNodeData(e.Node);
                if (nodeData.IsDeviceNode)
                {
                    if (!string.IsNullOrEmpty(nodeData.ProgressText))
                    {
                        e.RepositoryItem = firmwareTreeControl.ProgressTextEdit;
                    }
                    else
                    {
                        e.RepositoryItem = firmwareTreeControl.ProgressBar;
                    }
                }
                else
                {
                    e.RepositoryItem = firmwareTreeControl.EmptyEditor;
                }
            }
        }

        /// <summary>
        /// Handles the event of the user selecting a firmware file from the combo box.  This
        /// prevents the selection from happening if the selected node is not a device node.
        /// </summary>        
        private void OnSelectedFirmwareComboBoxValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The event is raised before the cancel decision below, so subscribers hear about
            // every pick, including picks that are then rejected on rows that are not devices.
            var selectedNode = firmwareTreeControl.TreeList.FocusedNode;
            var selectedNodeData = GetNodeData(selectedNode);
            if (ViewSelectedFirmwareChanged != null)
            {
                // The new value is one of the items PopulateAvailableFirmwareVersions put in the
                // combo box; anything that is not a SelectedFirmwareData would fail this cast.
                var newFirmwareData = (SelectedFirmwareData) e.NewValue;
                ViewSelectedFirmwareChanged(this, new SelectedFirmwareDataEventArgs(selectedNodeData, newFirmwareData));
            }
        
            // Cancelling keeps the combo box on its old value for rows that are not devices.
            e.Cancel = !selectedNodeData.IsDeviceNode;   
        }

        private void OnCancelUpdateButtonClicked(object sender, EventArgs e)
        {
            if (ViewCancelRequested != null)
            {
                // The request is tied to whichever row is focused when the button is clicked.
                var focusedNode = firmwareTreeControl.TreeList.FocusedNode;
                var focusedData = GetNodeData(focusedNode);
                ViewCancelRequested(sender, new FirmwareNodeEventArgs(focusedData));
            }
        }

        private void OnUpdateDevicesButtonClicked(object sender, EventArgs e)
        {
            if (ViewSendFirmware != null)
            {
                ViewSendFirmware(sender, e);
            }
        }

        private void OnUpdateMoreDevicesButtonClicked(object sender, EventArgs e)
        {
            if (ViewSelectFirmware != null)
            {
                ViewSelectFirmware(sender, e);
            }
        }

        private void OnCloseButtonClicked(object sender, EventArgs e)
        {
            // On a modal dialog this closes the form, which passes through OnFormClosing, so
            // ViewCloseRequested can still keep it open.
            DialogResult = DialogResult.OK;
        }

        private void OnAlwaysUpdateBootloaderCheckedChanged(object sender, EventArgs e)
        {
            // Copies the check box state straight into the bound model; nothing in this dialog
            // reads it back.
            firmwareUpdateModel.AlwaysUpdateBootloader = alwaysUpdateBootloaderCheckBox.Checked;
        }

        private void OnAlwaysUpdateCobraNetFirmwareCheckedChanged(object sender, EventArgs e)
        {
            firmwareUpdateModel.AlwaysUpdateCobraNet = alwaysUpdateCobranetCheckBox.Checked;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Once the check boxes are visible the shortcut is ignored; nothing here hides them
            // again.
            if (!alwaysUpdateBootloaderCheckBox.Visible)
            {
                // hidden feature - hit the keyboard commands and the checkboxes will become visible
                if (e.Control && e.Alt && e.KeyCode == Keys.F12)
                {
                    // KeyPreview is on for this form, so Ctrl+Alt+F12 reaches this handler
                    // whichever control has focus, and both check boxes are revealed together.
                    alwaysUpdateBootloaderCheckBox.Visible = true;
                    alwaysUpdateCobranetCheckBox.Visible = true;
                    // Marking the key handled stops it from going on to the focused control.
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region Form Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Handlers are attached only after the form loads, so tree events raised before then,
            // for example by an earlier BindDataSource call, do not reach them.
            AttachEventHandlers();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Detaches the same four handlers that AttachEventHandlers added.
            RemoveEventHandlers();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Lets ordinary FormClosing subscribers run first, then asks ViewCloseRequested.
            base.OnFormClosing(e);

            if (ViewCloseRequested != null)
            {
                // Starts from the current cancel state, so subscribers can see a close that was
                // already cancelled elsewhere.
                var closeArgs = new CancelEventArgs(e.Cancel);
                ViewCloseRequested(this, closeArgs);
                // The veto only works one way: subscribers can keep the form open, but clearing
                // Cancel does not undo a cancel that was set before.
                if (closeArgs.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        private void SetAllowCancel(bool value)
        {
            // Off the UI thread, the call is queued to the UI thread and returns at once; the
            // button only changes when the queued call runs.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(SetAllowCancel), value);
                return;
            }

            cancelUpdateButton.Enabled = value;
        }

        /// <summary>
        /// Stacks the buttons in pairs: the update-more button takes the update button's position,
        /// and cancel takes close's. ChangeView then shows exactly one of close and cancel in every
        /// mode, so that pair never overlaps on screen.
        /// </summary>
        private void LayoutForm()
        {
            // turn off the columns we don't nee
            firmwareTreeControl.DeviceTypeColumn.Visible = false;
            firmwareTreeControl.ConfigurationStatusColumn.Visible = false;

            // make sure the update-more-devices button is sitting in the right place
            updateMoreDevicesButton.Location = updateDevicesButton.Location;

            // hack for the cancel button
            cancelUpdateButton.Location = closeButton.Location;

            // Built after InitializeComponent, so calls the controller makes back into the view
            // find the controls in place.
            controller = new FirmwareUpdateController(this);

            // Help for this dialog is looked up in the help file's keyword index under "Update
            // Firmware".
            helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(this, "Update Firmware");

            firmwareTreeControl.TreeList.SelectImageList = ImageService.ImageList16x16; ;
        }

        /// <summary>
        /// Every handler added here needs a matching removal in RemoveEventHandlers, which OnClosed
        /// calls.
        /// </summary>
        private void AttachEventHandlers()
        {
            firmwareTreeControl.TreeList.FocusedNodeChanged += OnTreeFocusedNodeChanged;
            firmwareTreeControl.TreeList.CustomNodeCellEdit += OnTreeCustomNodeCellEdit;
            firmwareTreeControl.TreeList.CustomDrawNodeCell += OnTreeCustomDrawNodeCell;

            firmwareTreeControl.FirmwareComboBox.EditValueChanging += OnSelectedFirmwareComboBoxValueChanging;
        }

        private void RemoveEventHandlers()
        {
            firmwareTreeControl.TreeList.FocusedNodeChanged -= OnTreeFocusedNodeChanged;
            firmwareTreeControl.TreeList.CustomNodeCellEdit -= OnTreeCustomNodeCellEdit;
            firmwareTreeControl.TreeList.CustomDrawNodeCell -= OnTreeCustomDrawNodeCell;

            firmwareTreeControl.FirmwareComboBox.EditValueChanging -= OnSelectedFirmwareComboBoxValueChanging;
        }

        private FirmwareTreeNodeData GetNodeData(TreeListNode node)
        {
            // The explicit cast throws InvalidCastException if a row's record is not a
            // FirmwareTreeNodeData.
            return (FirmwareTreeNodeData) firmwareTreeControl.TreeList.GetDataRecordByNode(node);
        }

        #region IFirmareUpdateView Implementation
        // events

        public event EventHandler<FirmwareNodeChangedEventArgs> ViewNodeChanged;
        public event EventHandler<EventArgs> ViewSendFirmware;
        public event EventHandler<EventArgs> ViewSelectFirmware;
        public event EventHandler<SelectedFirmwareDataEventArgs> ViewSelectedFirmwareChanged;
        /// <summary>
        /// Subscribers set Cancel to keep the dialog open; see OnFormClosing.
        /// </summary>
        public event EventHandler<CancelEventArgs> ViewCloseRequested;
        /// <summary>
        /// Raised by the cancel button with a FirmwareNodeEventArgs holding the focused row's data,
        /// so handlers can cast the args to that type.
        /// </summary>
        public event EventHandler<EventArgs> ViewCancelRequested;

        // methods

        public void ExpandAllNodes()
        {
            // Expands every level of the tree, not just the top-level nodes.
            firmwareTreeControl.TreeList.ExpandAll();
        }

        public void BindDataSource(FirmwareUpdateModel firmwareUpdateModel)
        {
            this.firmwareUpdateModel = firmwareUpdateModel;
            // The model is stored before the tree is bound, so the check box handlers have a model
            // to write to.
            firmwareTreeControl.TreeList.DataSource = firmwareUpdateModel.FirmwareUpdateTreeDataSource;
        }

        public void PopulateAvailableFirmwareVersions(List<SelectedFirmwareData> availableFirmwareVersions)
        {
            this.availableFirmwareVersions = availableFirmwareVersions;
            // Clears before refilling, so repeated calls replace the items instead of appending to
            // them.
            firmwareTreeControl.FirmwareComboBox.Items.Clear();
            foreach (var update in availableFirmwareVersions)
            {
                firmwareTreeControl.FirmwareComboBox.Items.Add(update);
            }
        }

        /// <summary>
        /// The getter reads the button directly, so right after the setter is called from a worker
        /// thread it can still return the old value until the queued update runs.
        /// </summary>
        public bool CancelButtonEnabled
        {            
            get
            {
                return cancelUpdateButton.Enabled;
            }

            set
            {
                SetAllowCancel(value);
            }
        }

        public void ChangeView(FirmwareViewMode viewMode)
        {
            if (InvokeRequired)
            {
                // Off the UI thread, the whole mode change is queued to the UI thread.
                BeginInvoke(new Action<FirmwareViewMode>(ChangeView), viewMode);
            }
            else
            {
                // whenever we change views, the first option is to make the
                // progress bar draw in blocks. If we are going to restart PCs, then
                // we will change the ProgressBarStyle to Marquee just before
                // it is updated.
                overallProgressBar.Style = ProgressBarStyle.Blocks;
                // Each mode sets only some of the controls, and anything a mode skips keeps its
                // previous state; for example, SelectMoreFirmware leaves the progress panel and
                // columns as DownloadFirmware left them.
                switch (viewMode)
                {                             
                    case FirmwareViewMode.WaitingForRestart:
                        // in this particular case, the updateMoreDevices button
                        // needs to be hidden; and the cancel-update button needs
                        // to be shown and disabled. We don't want to allow the user
                        // to cancel an upload once we know we're restarting.
                        overallProgressBar.Style = ProgressBarStyle.Marquee;
                        cancelUpdateButton.Enabled = false;
                        cancelUpdateButton.Visible = true;
                        closeButton.Visible = false;
                        break;
                    case FirmwareViewMode.SelectMoreFirmware:
                        // we've reverted to the select firmware view after a download has been cancelled
                        // show the 'update more devices' button, hide the 'cancel' button and disable the
                        // 'update devices' button
                        updateMoreDevicesButton.Visible = true;
                        updateDevicesButton.Enabled = false;
                        closeButton.Visible = true;
                        cancelUpdateButton.Visible = false;
                        // Re-enabled while hidden, which undoes the disable that WaitingForRestart
                        // applies.
                        cancelUpdateButton.Enabled = true;
                        break;
                    case FirmwareViewMode.SelectFirmware:
                        updateMoreDevicesButton.Visible = false;
                        updateDevicesButton.Enabled = true;
                        closeButton.Visible = true;
                        cancelUpdateButton.Visible = false;
                        // Hides the overall progress area and swaps the progress column for the
                        // firmware choice column.
                        progressPanel.Visible = false;
                        firmwareTreeControl.ProgressColumn.Visible = false;
                        firmwareTreeControl.SelectedFirmwareVersionColumn.Visible = true;
                        break;
                    case FirmwareViewMode.DownloadFirmware:
                        // in this view, the progress column is visible, and all the buttons shift around
                        overallProgressBar.Value = 0;
                        firmwareTreeControl.ProgressColumn.Visible = true;
                        firmwareTreeControl.SelectedFirmwareVersionColumn.Visible = false;
                        progressPanel.Visible = true;
                        updateDevicesButton.Enabled = false;
                        updateMoreDevicesButton.Visible = false;
                        closeButton.Visible = false;
                        cancelUpdateButton.Visible = true;
                        cancelUpdateButton.Enabled = true;
                        break;                    
                }
            }
        }

        public void UpdateOverallProgress(int percentComplete)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int>(UpdateOverallProgress), percentComplete);
            }
            else
            {
                // The bar keeps its default range of 0 to 100, so a percentComplete outside that
                // range makes Value throw ArgumentOutOfRangeException; a value of 40 fills two
                // fifths of the bar.
                overallProgressBar.Value = percentComplete;
            }
        }

        public void ShowInformation(string message, string caption)
        {
            MessageService.ShowInformation(message, caption);
        }

        public void ShowWarning(string message, string caption)
        {
            MessageService.ShowWarning(message, caption);
        }

        public bool AskQuestion(string text, string caption)
        {
            return MessageService.AskQuestion(text, caption);
        }

        public bool AskQuestionWithWarning(string text, string caption)
        {
            // Shows the same question box as AskQuestion, but with the warning icon.
            return MessageService.AskQuestion(text, caption, MessageBoxIcon.Warning);
        }

        #endregion
    }
}
