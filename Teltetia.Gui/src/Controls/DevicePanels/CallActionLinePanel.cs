/*
 * Shows a telco line's call actions as rows of an editable grid and writes them back to the line.
 * SetControlDetail wraps each CallAction of the line in a CallActionProxy held in the bound
 * dataSource list, and the toolbar, wizard, clipboard and context-menu handlers then change only
 * that list. SetEntityDetail copies it back to the line. After almost every change,
 * SetToolStripControlStates re-derives which buttons are enabled, and OnChanging is raised. The
 * editable-option checks (IsCallActionOptionEditable and the Check* helpers) decide editors, grey
 * rendering, whether an editor may open, and which values ValidateCallActionOptions forces off.
 * ControlInputs must be set before SetControlDetail, Refresh or the input dropdown run, because
 * they iterate it.
 */
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class CallActionLinePanel : BaseTelcoDeviceEntityPanel
    {
        #region Private Fields

        /// <summary>
        /// The line being edited, set by SetControlDetail; SetEntityDetail, PerformValidation and
        /// the wizard read it, so they need SetControlDetail to have run with a TelcoLine first.
        /// </summary>
        private TelcoLine line;
        /// <summary>
        /// The list bound to the grid as its data source. Handlers add to it, remove from it or
        /// reorder it in place and then call RefreshDataSource, so the grid and this list always
        /// describe the same rows.
        /// </summary>
        private List<CallActionProxy> dataSource;
        /// <summary>
        /// The virtual control inputs offered in the input dropdown; assigned from outside through
        /// ControlInputs and never created here, so it must be non-null before any code that
        /// iterates it runs.
        /// </summary>
        private List<VirtualControlInputLogicEventProxy> controlInputs;
        /// <summary>
        /// World of the line's hardware device, captured in SetControlDetail and passed to every
        /// CallActionManager editability check.
        /// </summary>
        private World world;
        /// <summary>
        /// Enum/description pairs for RepeatingPageAction built in OnLoad; the dropdown shows the
        /// descriptions and OnRepeatingPageComboBoxEditValueChanging maps a chosen description back
        /// to its enum value through this list.
        /// </summary>
        private IList repeatingActionList;
        #endregion

        #region Constructors

        /// <summary>
        /// Binds the empty list once; everything later mutates the same instance instead of
        /// rebinding a new one.
        /// </summary>
        public CallActionLinePanel()
        {
            InitializeComponent();

            dataSource = new List<CallActionProxy>();
            callActionGridControl.DataSource = dataSource;
        }

        #endregion

        #region	Public Properties

        /// <summary>
        /// Gets or sets the list of <see cref="VirtualControlInputLogicEventProxy"/>.
        /// </summary>
        public List<VirtualControlInputLogicEventProxy> ControlInputs
        {
            get
            {
                return controlInputs;
            }
            set
            {
                controlInputs = value;
            }
        }

        /// <summary>
        /// Gets a indicate whether how new call action can be added.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddCallAction
        {
            // Caps a line at 999 rows through the add paths: with 999 rows one more may be added,
            // with 1000 none.
            get { return (dataSource != null && dataSource.Count < 1000); }
        }

        /// <summary>
        /// Gets or sets a indicate whether how call action can be deleted.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteCallAction
        {
            // True when a data row has focus; negative handles (no row, or new-item/group rows)
            // disable deletion.
            get { return (callActionGridView.FocusedRowHandle >= 0); }
        }

        /// <summary>
        /// Gets or sets a indicate whether how call action can be duplicated.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDuplicateCallAction
        {
            // Duplication needs both room for at least one more row and a selection to copy from.
            get { return (CanAddCallAction && (callActionGridView.SelectedRowsCount > 0)); }
        }

        /// <summary>
        /// Gets or sets a indicate whether the call action wizard can be enabled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanEnableWizard
        {
            // The wizard is offered only when a row can be added and at least one control input
            // has an event type other than None; an empty input list keeps it disabled.
            get { return (CanAddCallAction && AreVirtualControlInputsAssignedToControlEvent()); }
        }

        /// <summary>
        /// Gets or sets a indicate whether the continuous actions setting can be enabled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanEnableContinuousActions
        {
            // Delegates to IsContinuousActionsAllowed, which only restricts the setting when
            // exactly one call action exists.
            get { return IsContinuousActionsAllowed(); }
        }
        #endregion

        #region	Protected Methods

        /// <summary>
        /// Fills the editors that depend on enums and images when the control loads, after the base
        /// class has handled the event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Cleared first so reloading does not duplicate entries; the action dropdown holds the
            // enum values themselves, so the cell value is the enum.
            actionComboBox.Items.Clear();
            foreach (ControlInputAction action in Enum.GetValues(typeof(ControlInputAction)))
            {
                actionComboBox.Items.Add(action);
            }

            // The repeating dropdown holds description strings rather than enum values;
            // OnRepeatingPageComboBoxCustomDisplayText and
            // OnRepeatingPageComboBoxEditValueChanging convert between the two forms.
            repeatingActionList = EnumHelper.ToList(typeof(RepeatingPageAction));
            repeatingPageComboBox.Items.Clear();
            foreach (KeyValuePair<Enum, string> entry in repeatingActionList)
            {
                // None is left out of the choices; ValidateCallActionOptions replaces None with
                // AllActions on editable rows, so a user never has to pick it.
                if (!entry.Key.Equals(RepeatingPageAction.None))
                {
                    repeatingPageComboBox.Items.Add(entry.Value);
                }
            }

            callActionNewButton.Image = ImageService.GetBitmap("new.bmp");
            callActionDeleteButton.Image = ImageService.GetBitmap("delete.bmp");
            callActionDuplicateButton.Image = ImageService.GetBitmap("copy.bmp");
            callActionWizardButton.Image = ImageService.GetBitmap("wizard.bmp");

            // Limits typed action ids to the same range that ComputeNewCallActionId wraps within.
            actionIdSpinEdit.MinValue = TelcoDeviceLimits.CallActionIdMin;
            actionIdSpinEdit.MaxValue = TelcoDeviceLimits.CallActionIdMax;
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Every observer event feeds the same handler, which closes the editor and re-runs
        /// Refresh; one method fits both argument types because it takes the base EventArgs.
        /// </summary>
        public override void AddEventHandlers()
        {
            ObserverService.ControlHandleUpdated += new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.ControlHandleDeleted += new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.VI6Updated += new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.VI6Deleted += new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.PageCodeUpdated += new EventHandler<PageCodeEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.PageCodeDeleted += new EventHandler<PageCodeEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.EmergencyPageCodeUpdated += new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.EmergencyPageCodeDeleted += new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
        }

        /// <summary>
        /// Mirrors AddEventHandlers; a new delegate for the same instance method compares equal to
        /// the one added, so each unsubscribe removes the matching subscription.
        /// </summary>
        public override void RemoveEventHandlers()
        {
            ObserverService.ControlHandleUpdated -= new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.ControlHandleDeleted -= new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.VI6Updated -= new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.VI6Deleted -= new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.PageCodeUpdated -= new EventHandler<PageCodeEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.PageCodeDeleted -= new EventHandler<PageCodeEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.EmergencyPageCodeUpdated -= new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
            ObserverService.EmergencyPageCodeDeleted -= new EventHandler<UniverseEntityEventArgs>(OnUniverseEntityUpdatedOrDeleted);
        }

        /// <summary>
        /// Loads the grid from a TelcoLine; any other entity type is ignored and leaves the panel
        /// unchanged.
        /// </summary>
        public override void SetControlDetail(DeviceEntity entity)
        {
            // Both the panel state and the later write-back depend on this field, so a non-line
            // entity leaves line null.
            line = entity as TelcoLine;
            if (line != null)
            {
                // get the world
                world = line.HardwareDevice.World;

                // Adds the single "duplicate this column" item that
                // OnCallActionGridViewPopupMenuShowing shows when a column header is
                // right-clicked.
                callActionGridContextMenuStrip.Items.Add(Resources.IdDuplicateThisColumn, null, OnContextDuplicateThisColumnClicked);

                // Setting these raises CheckedChanged, which calls OnChanging while loading.
                welcomPromptCheckBox.Checked = line.IsWelcomePromptEnabled;
                continuousActionsCheckBox.Checked = line.IsContinuousActionsEnabled;

                // sort all the call actions by action id
                line.CallActions.Sort((x, y) => { return x.ActionId.CompareTo(y.ActionId); });
                // Iterates in the action-id order produced by the in-place sort above, so the grid
                // starts in ascending id order; that sort reorders the line's own list.
                foreach (CallAction callAction in line.CallActions)
                {
                    // A call action without a control input, or whose input has no proxy in
                    // ControlInputs, gets a null input proxy and shows an empty input cell.
                    VirtualControlInputLogicEventProxy controlInput = null;

                    if (callAction.ControlInput != null)
                    {
                        controlInput = FindControlInputProxy(callAction.ControlInput);
                    }

                    // Existing actions are wrapped with isNew false, so SetEntityDetail will not
                    // add them to the line a second time.
                    CallActionProxy actionProxy = new CallActionProxy(callAction, controlInput, false);

                    dataSource.Add(actionProxy);
                }

                // Selects the first row so the toolbar states below reflect a selection when the
                // line has actions.
                callActionGridControl.RefreshDataSource();
                if (callActionGridView.RowCount > 0)
                {
                    callActionGridView.SelectRow(0);
                }

                SetToolStripControlStates();
            }
        }

        /// <summary>
        /// Writes the grid back to this panel's own line: first removes dropped actions, then runs
        /// Execute on every proxy, then appends new ones.
        /// </summary>
        public override void SetEntityDetail()
        {
            // NOTE. The line call actions may include call actions that are NOT being used by control
            // inputs. The control inputs get associated with call actions using the unique action id.

            // delete all the call actions from the line that are not in the proxy collection
            for (int i = line.CallActions.Count - 1; i > -1; i--)
            {
                // Walks backwards so RemoveAt does not shift the indices still to be visited; for
                // example removing index 3 of 5 leaves indices 0 to 2 unchanged.
                CallAction callAction = line.CallActions[i];
                // Matches by object reference, so an action counts as kept only while its original
                // proxy is still in the grid.
                CallActionProxy foundProxy = dataSource.Find(proxy => proxy.CallAction == callAction);
                if (foundProxy == null)
                {
                    // call action is not in proxy collection - delete it from the line
                    line.CallActions.RemoveAt(i);
                }
            }

            // apply every call action in the proxy collection and add the new ones to the line
            foreach (var proxy in dataSource)
            {
                // Execute runs on every proxy, old or new, before a new proxy's CallAction is
                // appended to the line.
                proxy.Execute();

                // Only proxies created by New, Duplicate, the wizard or Paste carry IsNew; loaded
                // rows are already in the line.
                if (proxy.IsNew)
                {
                    line.CallActions.Add(proxy.CallAction);
                }
            }

            // check if the checkboxes are checked
            line.IsWelcomePromptEnabled = welcomPromptCheckBox.Checked;
            // The checkbox states are written to the line together with the actions.
            line.IsContinuousActionsEnabled = continuousActionsCheckBox.Checked;
        }

        /// <summary>
        /// Copies this grid to another line, replacing all of its call actions; a non-line entity
        /// is ignored.
        /// </summary>
        public override void SetEntityDetail(DeviceEntity entity)
        {
            TelcoLine destLine = entity as TelcoLine;

            if (destLine != null)
            {
                // The destination list is emptied first, so it ends up with exactly this grid's
                // rows in grid-list order.
                destLine.CallActions.Clear();

                foreach (var proxy in dataSource)
                {
                    // Fresh CallAction objects keep their action ids (false) and share nothing
                    // with this panel's proxies, so editing either line later does not affect the
                    // other.
                    CallActionProxy destProxy = DuplicateCallActionProxy(proxy, false);

                    destProxy.Execute();

                    destLine.CallActions.Add(destProxy.CallAction);
                }

                destLine.IsWelcomePromptEnabled = welcomPromptCheckBox.Checked;
                destLine.IsContinuousActionsEnabled = continuousActionsCheckBox.Checked;
            }
        }

        /// <summary>
        /// Returns one message per row without a control input plus one message per action id that
        /// occurs more than once; the list is empty when the disabled panel is showing.
        /// </summary>
        public override List<string> PerformValidation()
        {
            List<string> errorMessages = new List<string>();

            if (!IsDisabledPanelVisible)
            {
                // repeatedActionIds holds ids seen so far, duplicateActionIds each id seen twice
                // or more, added once. For ids 1001, 1002, 1001, 1001 the second 1001 adds it to
                // duplicates and the third finds it already there, giving one message.
                List<int> repeatedActionIds = new List<int>();
                List<int> duplicateActionIds = new List<int>();

                foreach (var proxy in dataSource)
                {
                    if (proxy.ControlInputProxy == null)
                    {
                        // The message is formatted with the line number and the row's action id.
                        errorMessages.Add(string.Format(Resources.IdCallActionDoesNotHaveVirtualControlInputAssigned, line.LineNumber, proxy.ActionId));
                    }

                    if (repeatedActionIds.Contains(proxy.ActionId))
                    {
                        if (!duplicateActionIds.Contains(proxy.ActionId))
                        {
                            duplicateActionIds.Add(proxy.ActionId);
                        }
                    }
                    else
                    {
                        repeatedActionIds.Add(proxy.ActionId);
                    }
                }

                // Duplicate messages come after all missing-input messages, in the order the
                // duplicates were first met.
                foreach (int actionId in duplicateActionIds)
                {
                    errorMessages.Add(string.Format(Resources.IdCallActionDuplicateActionIDFound, line.LineNumber, actionId));
                }
            }

            return errorMessages;
        }

        /// <summary>
        /// Hides the grid and toolbar while the disabled panel is shown and restores them when it
        /// is hidden.
        /// </summary>
        public override void ShowOrHideDisabledPanel(bool show)
        {
            callActionGridControl.Visible = !show;
            callActionToolStrip.Visible = !show;
            base.ShowOrHideDisabledPanel(show);
        }

        /// <summary>
        /// Copies the grid rows and both checkbox states into clipboard data.
        /// </summary>
        public override BaseClipboardData CopyClipboard()
        {
            // CloseEditor posts the active cell editor's value before copying, so an edit in
            // progress is included.
            callActionGridView.CloseEditor();

            // Copies keep their action ids and are independent proxies, so later edits in the grid
            // do not change the clipboard content.
            List<CallActionProxy> callActions = DuplicateCallActionProxyList(dataSource);

            return new CallActionClipboardData(welcomPromptCheckBox.Checked, continuousActionsCheckBox.Checked, callActions);
        }

        /// <summary>
        /// Replaces every row and both settings with the clipboard content; any other clipboard
        /// data type is ignored.
        /// </summary>
        public override void PasteClipboard(BaseClipboardData clipboardData)
        {
            if (clipboardData is CallActionClipboardData callActionData)
            {
                // Duplicated again on each paste so one clipboard entry can be pasted into several
                // panels without them sharing proxies or CallAction objects.
                List<CallActionProxy> callActionProxies = DuplicateCallActionProxyList(callActionData.CallActions);

                // Clear then AddRange keeps the same list instance the grid is bound to.
                dataSource.Clear();
                dataSource.AddRange(callActionProxies);
                callActionGridControl.RefreshDataSource();

                welcomPromptCheckBox.Checked = callActionData.IsWelcomePromptEnabled;
                continuousActionsCheckBox.Checked = callActionData.IsContinuousActionsEnabled;

                SetToolStripControlStates();
                // Pasted proxies are marked new, so SetEntityDetail appends them, and the old
                // rows, now missing from the list, are removed from the line.
                OnChanging();
            }
        }

        /// <summary>
        /// Re-checks all rows against the current control inputs, as triggered by the observer
        /// events.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            foreach (var proxy in dataSource)
            {
                // Drops an input reference whose proxy is no longer in ControlInputs, so a deleted
                // input shows as unassigned.
                if (!controlInputs.Contains(proxy.ControlInputProxy))
                {
                    proxy.ControlInputProxy = null;
                }

                // Runs after the input may have been cleared, so a row that lost its input has its
                // options reset to their off values.
                ValidateCallActionOptions(proxy);
            }

            callActionGridControl.RefreshDataSource();
            SetToolStripControlStates();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Appends one empty call action with the next free id and leaves it as the only selected,
        /// focused row.
        /// </summary>
        private void OnCallActionNewButtonClicked(object sender, EventArgs e)
        {
            CallAction action = new CallAction()
            {
                ActionId = ComputeNewCallActionId()
            };

            CallActionProxy proxy = new CallActionProxy(action, null, true);

            dataSource.Add(proxy);
            callActionGridControl.RefreshDataSource();

            // Converts the list index of the new item to a grid row handle, since the view can be
            // sorted differently from the list.
            int rowHandle = callActionGridView.GetRowHandle(dataSource.Count - 1);
            // Clearing first makes the new row the only selection, so Delete or Duplicate apply to
            // it alone.
            callActionGridView.ClearSelection();
            callActionGridView.FocusedRowHandle = rowHandle;
            callActionGridView.SelectRow(callActionGridView.FocusedRowHandle);

            SetToolStripControlStates();
            OnChanging();
        }

        /// <summary>
        /// Deletes the selected rows, or the focused row if none is selected, and then selects a
        /// nearby row.
        /// </summary>
        private void OnCallActionDeleteButtonClicked(object sender, EventArgs e)
        {
            // Closes any open editor first so its value is not posted onto a different row after
            // the deletion.
            callActionGridView.CloseEditor();

            // Remembers the first selected handle; with five rows and rows 3 and 4 selected it is
            // 3, and after deletion three rows remain, so it is clamped to 2 below.
            int rowHandleToBeSelected = 0;
            if (callActionGridView.SelectedRowsCount > 0)
            {
                rowHandleToBeSelected = callActionGridView.GetSelectedRows()[0];
                callActionGridView.DeleteSelectedRows();
            }
            else if (callActionGridView.FocusedRowHandle >= 0)
            {
                rowHandleToBeSelected = callActionGridView.FocusedRowHandle;
                callActionGridView.DeleteRow(callActionGridView.FocusedRowHandle);
            }

            // With every row deleted there is nothing left to focus, and the toolbar state is
            // still updated.
            if (callActionGridView.RowCount > 0)
            {
                if (rowHandleToBeSelected >= callActionGridView.RowCount)
                {
                    rowHandleToBeSelected = callActionGridView.RowCount - 1;
                }

                callActionGridView.FocusedRowHandle = rowHandleToBeSelected;
                callActionGridView.SelectRow(callActionGridView.FocusedRowHandle);
            }

            SetToolStripControlStates();
            OnChanging();
        }

        /// <summary>
        /// Appends a copy with a newly computed action id for each selected row, stopping once the
        /// row limit is reached.
        /// </summary>
        private void OnCallActionDuplicateButtonClicked(object sender, EventArgs e)
        {
            if (callActionGridView.SelectedRowsCount > 0)
            {
                // Posts the active editor's value so the copy holds the value being typed.
                callActionGridView.PostEditor();

                // Handles are read before adding, so the copies just added are not themselves
                // duplicated.
                int[] selectedRows = callActionGridView.GetSelectedRows();

                // iterate over the selected rows and add a duplicate call action
                foreach (int rowHandle in selectedRows)
                {
                    CallActionProxy proxy = callActionGridView.GetRow(rowHandle) as CallActionProxy;
                    CallActionProxy duplicateProxy = DuplicateCallActionProxy(proxy, true);

                    dataSource.Add(duplicateProxy);

                    // Checked after each add so the list can reach exactly 1000 rows but not
                    // exceed it.
                    if (!CanAddCallAction)
                    {
                        break;
                    }
                }

                callActionGridControl.RefreshDataSource();
                // Scrolls toward the end of the list, where the copies were appended.
                callActionGridView.MakeRowVisible(dataSource.Count - 1);

                SetToolStripControlStates();
                OnChanging();
            }
        }

        /// <summary>
        /// Runs the wizard over the current rows and merges the actions it returns.
        /// </summary>
        private void OnCallActionWizardButtonClicked(object sender, EventArgs e)
        {
            // Commits any open edit so the wizard sees the current values in dataSource.
            callActionGridView.CloseEditor();

            CallActionWizard wizard = new CallActionWizard(line.HardwareDevice, controlInputs, dataSource);

            if (wizard.ShowDialog() == DialogResult.OK)
            {
                List<CallActionProxy> newCallActions = wizard.CallActions;
                // Rows whose action id matches a wizard result are replaced rather than
                // duplicated.
                AddNewCallActionsToGrid(newCallActions);
                SetToolStripControlStates();
                OnChanging();
            }
        }

        /// <summary>
        /// Shared by the input and action dropdowns: the choice is posted at once rather than on
        /// leaving the cell, so grey states and toolbar states update immediately.
        /// </summary>
        private void OnComboBoxSelectionChanged(object sender, EventArgs e)
        {
            callActionGridView.PostEditor();
            callActionGridControl.RefreshDataSource();

            OnChanging();
            SetToolStripControlStates();
        }

        /// <summary>
        /// Focus and selection both feed CanDeleteCallAction and CanDuplicateCallAction, so the
        /// buttons are re-evaluated on either change.
        /// </summary>
        private void OnCallActionGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetToolStripControlStates();
        }

        private void OnCallActionGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetToolStripControlStates();
        }

        /// <summary>
        /// Shared by the id spinner, the option checkboxes and the repeating dropdown; posting each
        /// change at once marks the panel as changed without waiting for the cell to lose focus.
        /// </summary>
        private void OnCallActionGridViewCellEditValueChanged(object sender, EventArgs e)
        {
            callActionGridView.PostEditor();
            OnChanging();
        }

        /// <summary>
        /// After a new control input is committed, the row's options are reset to what the new
        /// input allows; other columns need no re-check.
        /// </summary>
        private void OnCallActionGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Equals(controlInputColumn))
            {
                CallActionProxy actionProxy = callActionGridView.GetRow(e.RowHandle) as CallActionProxy;
                ValidateCallActionOptions(actionProxy);
            }
        }

        /// <summary>
        /// Chooses the editor per cell: a non-editable action or repeating cell gets the read-only
        /// disabledComboBox, whose disabled text uses a light colour.
        /// </summary>
        private void OnCallActionGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == actionModeColumn)
            {
                e.RepositoryItem = IsCallActionOptionEditable(e.Column, e.RowHandle) ? actionComboBox : disabledComboBox;
            }
            else if (e.Column == repeatingColumn)
            {
                e.RepositoryItem = IsCallActionOptionEditable(e.Column, e.RowHandle) ? repeatingPageComboBox : disabledComboBox;
            }
        }

        /// <summary>
        /// Draws checkbox cells whose option is not editable in the disabled state; non-checkbox
        /// cells have no CheckEditViewInfo and are left alone.
        /// </summary>
        private void OnCallActionGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            CheckEditViewInfo editViewInfo = (e.Cell as GridCellInfo).ViewInfo as CheckEditViewInfo;
            if ((editViewInfo != null) && !IsCallActionOptionEditable(e.Column, e.RowHandle))
            {
                editViewInfo.CheckInfo.State = ObjectState.Disabled;
            }
        }

        /// <summary>
        /// Greys the text of cells that cannot be edited, and the event type of rows without an
        /// input.
        /// </summary>
        private void OnCallActionGridViewRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Selected rows are skipped so their selection colours are not overridden.
            if (!callActionGridView.IsRowSelected(e.RowHandle))
            {
                bool renderGrayed = false;
                if ((e.Column == actionModeColumn) || (e.Column == repeatingColumn))
                {
                    if (!IsCallActionOptionEditable(e.Column, e.RowHandle))
                    {
                        renderGrayed = true;
                    }
                }
                else if (e.Column == eventTypeColumn)
                {
                    if ((callActionGridView.GetRow(e.RowHandle) as CallActionProxy).ControlInputProxy == null)
                    {
                        renderGrayed = true;
                    }
                }

                if (renderGrayed)
                {
                    // Takes the disabled text colour from the grid's current skin so the grey
                    // matches the active look and feel.
                    Skin skin = CommonSkins.GetSkin(callActionGridControl.LookAndFeel);
                    e.Appearance.ForeColor = skin.Colors.GetColor(CommonColors.DisabledText);
                }
            }
        }

        /// <summary>
        /// Blocks opening an editor in a non-editable option cell; the grey rendering alone would
        /// not stop typing or clicking.
        /// </summary>
        private void OnCallActionGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            if (!IsCallActionOptionEditable(callActionGridView.FocusedColumn, callActionGridView.FocusedRowHandle))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sorts the input column through CompareVirtualControlInputsByChannelNumber, which handles
        /// null inputs; other columns are left to the grid's default sort.
        /// </summary>
        private void OnCallActionGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.Equals(controlInputColumn))
            {
                VirtualControlInputLogicEventProxy inputProxy1 = e.Value1 as VirtualControlInputLogicEventProxy;
                VirtualControlInputLogicEventProxy inputProxy2 = e.Value2 as VirtualControlInputLogicEventProxy;

                // Handled must be set, otherwise the grid ignores Result and applies its own
                // comparison.
                e.Handled = true;
                e.Result = CompareVirtualControlInputsByChannelNumber(inputProxy1, inputProxy2);
            }
        }

        /// <summary>
        /// Rebuilds the dropdown items each time it opens, so newly added or removed control inputs
        /// appear without reloading the panel.
        /// </summary>
        private void OnControlInputComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit edit = sender as ComboBoxEdit;
            edit.Properties.Items.Clear();

            // Sorts a copy so ControlInputs itself keeps its order; items are ordered by ascending
            // channel number.
            List<VirtualControlInputLogicEventProxy> sortedList = new List<VirtualControlInputLogicEventProxy>(controlInputs);
            sortedList.Sort((x, y) => { return x.ChannelNumber.CompareTo(y.ChannelNumber); });

            foreach (VirtualControlInputLogicEventProxy proxy in sortedList)
            {
                edit.Properties.Items.Add(proxy);
            }
        }

        /// <summary>
        /// The popup list form exists only while open, so the tooltip handlers are attached here
        /// and removed in OnControlInputComboBoxCloseUp.
        /// </summary>
        private void OnControlInputComboBoxPopup(object sender, EventArgs e)
        {
            // combo pops - attach to events to show tool tips on entries.
            IPopupControl popupControl = sender as IPopupControl;
            PopupListBoxForm popupListBoxForm = popupControl.PopupWindow as PopupListBoxForm;
            popupListBoxForm.ListBox.MouseMove += OnPopUpListBoxMouseMove;
            popupListBoxForm.ListBox.MouseLeave += OnPopUpListBoxMouseLeave;
        }

        /// <summary>
        /// Removing the same handlers on close keeps repeated openings from stacking extra
        /// subscriptions on the list box.
        /// </summary>
        private void OnControlInputComboBoxCloseUp(object sender, CloseUpEventArgs e)
        {
            // combo closed - detach events to avoid leaking
            IPopupControl popupControl = sender as IPopupControl;
            PopupListBoxForm popupListBoxForm = popupControl.PopupWindow as PopupListBoxForm;
            popupListBoxForm.ListBox.MouseMove -= OnPopUpListBoxMouseMove;
            popupListBoxForm.ListBox.MouseLeave -= OnPopUpListBoxMouseLeave;
        }

        private void OnPopUpListBoxMouseLeave(object sender, EventArgs e)
        {
            callActionGridToolTipController.HideHint();
        }

        /// <summary>
        /// Shows the hovered dropdown item's event type as a tooltip at the mouse position.
        /// </summary>
        private void OnPopUpListBoxMouseMove(object sender, MouseEventArgs e)
        {
            PopupListBox listBox = sender as PopupListBox;
            ComboBoxEdit combo = listBox.OwnerEdit;

            int mouseX = e.X;
            int mouseY = e.Y;

            // IndexFromPoint returns -1 when the pointer is not over an item, and then any shown
            // hint is hidden.
            int index = listBox.IndexFromPoint(new Point(mouseX, mouseY));
            if (index == -1)
            {
                callActionGridToolTipController.HideHint();
                return;
            }

            VirtualControlInputLogicEventProxy proxy = combo.Properties.Items[index] as VirtualControlInputLogicEventProxy;
            if (proxy != null)
            {
                // The hint is the event type description, with the event value in parentheses when
                // one is set, for example "Description (Value)".
                string eventType = proxy.InputEventType.GetDescription();
                if (proxy.InputEventValue != null)
                {
                    eventType = $"{proxy.InputEventType.GetDescription()} ({proxy.InputEventValue})";
                }

                callActionGridToolTipController.ShowHint(eventType, listBox.PointToScreen(new Point(mouseX, mouseY)));
            }
        }

        /// <summary>
        /// Cell values are RepeatingPageAction enums, shown as their descriptions; other values
        /// keep their default text.
        /// </summary>
        private void OnRepeatingPageComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is RepeatingPageAction)
            {
                e.DisplayText = ((RepeatingPageAction)e.Value).GetDescription();
            }
        }

        /// <summary>
        /// The dropdown yields a description string, and this swaps it for the matching enum before
        /// it reaches the proxy. A value that matches no description passes through unchanged.
        /// </summary>
        private void OnRepeatingPageComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            foreach (KeyValuePair<Enum, string> entry in repeatingActionList)
            {
                if (entry.Value.Equals(e.NewValue))
                {
                    e.NewValue = (RepeatingPageAction)entry.Key;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows event types by description, except that PageCode uses a separate resource string.
        /// </summary>
        private void OnControlEventTypeCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is LogicInputEventType)
            {
                if ((LogicInputEventType)e.Value == LogicInputEventType.PageCode)
                {
                    // for prompts, the description comes up as "Page Code" which inadvertently creates the connection to paging codes
                    e.DisplayText = Resources.IdPageCode;
                }
                else
                {
                    e.DisplayText = ((LogicInputEventType)e.Value).GetDescription();
                }
            }
        }

        /// <summary>
        /// Any update or deletion of a control handle, VI6, page code or emergency page code
        /// re-validates all rows.
        /// </summary>
        private void OnUniverseEntityUpdatedOrDeleted(object sender, EventArgs e)
        {
            // Closing the editor first commits a pending edit so Refresh validates the current
            // value rather than losing it.
            callActionGridView.CloseEditor();
            Refresh();
        }

        /// <summary>
        /// Keys act on rows only when no cell editor is open, so Delete and Escape inside an editor
        /// keep their normal meaning.
        /// </summary>
        private void OnCallActionGridViewKeyDown(object sender, KeyEventArgs e)
        {
            if (!callActionGridView.IsEditing)
            {
                // pressing delete will act as a shortcut for deleting a row (which is really what the user wants)
                if (e.KeyCode == Keys.Delete)
                {
                    callActionDeleteButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    callActionGridView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Both toolbar checkboxes only mark the panel as changed; their values are read when
        /// saving or copying.
        /// </summary>
        private void OnCallActionSettingCheckChanged(object sender, EventArgs e)
        {
            OnChanging();
        }

        /// <summary>
        /// Supplies tooltips for the grid when no other tooltip is already set and the pointer is
        /// over this grid.
        /// </summary>
        private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Headers get an explanation tooltip, event value cells a summary of the event, and
            // other cells their full text only when it does not fit.
            if (e.Info == null)
            {
                if (e.SelectedControl == callActionGridControl)
                {
                    GridHitInfo info = callActionGridView.CalcHitInfo(e.ControlMousePosition);

                    if (info.InColumn)
                    {
                        e.Info = GetColumnHeaderToolTipInfo(info.Column);
                    }
                    else if (info.InRowCell)
                    {
                        if (info.Column.Equals(eventValueColumn))
                        {
                            e.Info = GetControlEventValueToolTipInfo(info.RowHandle);
                        }
                        else
                        {
                            e.Info = GetDefaultToolTipInfo(info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the column menu with the duplicate-column menu for a right-clicked header,
        /// excluding the id column and the two read-only event columns.
        /// </summary>
        private void OnCallActionGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hitInfo = e.HitInfo;

            // only offer duplicating for editable columns when there is more than one row
            if ((view != null) && (view.RowCount > 1) && (hitInfo != null) && hitInfo.InColumn
                && (hitInfo.Column != actionIdColumn) && (hitInfo.Column != eventTypeColumn) && (hitInfo.Column != eventValueColumn))
            {
                // Focusing the clicked column tells OnContextDuplicateThisColumnClicked which
                // column to copy.
                view.FocusedColumn = hitInfo.Column;
                callActionGridContextMenuStrip.Show(callActionGridControl, e.Point);
            }
        }

        /// <summary>
        /// Copies the focused cell's value into the same column of every other data row, then
        /// re-validates each row.
        /// </summary>
        private void OnContextDuplicateThisColumnClicked(object sender, EventArgs e)
        {
            GridColumn column = callActionGridView.FocusedColumn;
            object focusedValue = callActionGridView.FocusedValue;
            bool hasChanged = false;

            // copy the focused value into the same column of every other row
            for (int rowHandle = 0; rowHandle < callActionGridView.DataRowCount; rowHandle++)
            {
                if (rowHandle != callActionGridView.FocusedRowHandle)
                {
                    // The value is read before writing so a real change can be detected after
                    // validation.
                    object oldValue = callActionGridView.GetRowCellValue(rowHandle, column);
                    callActionGridView.SetRowCellValue(rowHandle, column, focusedValue);

                    CallActionProxy actionProxy = callActionGridView.GetRow(rowHandle) as CallActionProxy;
                    // Validation may reset the copied value where that row does not allow it;
                    // copying Page Now true into a row where Page Now is not editable sets it back
                    // to false.
                    ValidateCallActionOptions(actionProxy);

                    // Compared after validation, so in the example above the row counts as
                    // unchanged and OnChanging is not raised for it.
                    object newValue = callActionGridView.GetRowCellValue(rowHandle, column);
                    if (!object.Equals(oldValue, newValue))
                    {
                        hasChanged = true;
                    }
                }
            }

            callActionGridControl.RefreshDataSource();

            if (hasChanged)
            {
                OnChanging();
            }
        }

        /// <summary>
        /// Returns a tooltip with a cell's full text only when the text is wider than its edit box;
        /// otherwise, or for non-text editors, returns null.
        /// </summary>
        private ToolTipControlInfo GetDefaultToolTipInfo(GridHitInfo hitInfo)
        {
            ToolTipControlInfo toolTipControlInfo = null;

            // Uses the display text, so the measured string is what the cell actually shows.
            string displayText = callActionGridView.GetRowCellDisplayText(hitInfo.RowHandle, hitInfo.Column);

            // The cell's view info gives the drawn text area and the font the cell uses.
            GridCellInfo cellInfo = ((GridViewInfo)callActionGridView.GetViewInfo()).GetGridCellInfo(hitInfo.RowHandle, hitInfo.Column);
            TextEditViewInfo textViewInfo = cellInfo.ViewInfo as TextEditViewInfo;

            if (textViewInfo != null)
            {
                // The mask box rectangle is the width available to the text inside the cell.
                int width = textViewInfo.MaskBoxRect.Width;

                // measure text - a graphics must have been created, but we don't have one
                // just make an empty bitmap and use that
                SizeF size;
                using (Bitmap map = new Bitmap(1, 1))
                {
                    using (var graphics = Graphics.FromImage(map))
                    {
                        size = graphics.MeasureString(displayText, cellInfo.Appearance.Font);
                    }
                }

                // Only clipped text needs a tooltip; text that fits shows none.
                if (size.Width > width)
                {
                    toolTipControlInfo = new ToolTipControlInfo(hitInfo.Column, displayText);
                    toolTipControlInfo.ImmediateToolTip = true;
                }
            }

            return toolTipControlInfo;
        }

        /// <summary>
        /// Builds a multi-line summary of a row's event value, one "label: value" line per field;
        /// returns null when the event type or value gives no summary.
        /// </summary>
        private ToolTipControlInfo GetControlEventValueToolTipInfo(int rowHandle)
        {
            ToolTipControlInfo toolTipControlInfo = null;
            StringBuilder builder = null;

            CallActionProxy actionProxy = callActionGridView.GetRow(rowHandle) as CallActionProxy;
            if (actionProxy != null)
            {
                LogicInputEventType eventType = actionProxy.InputEventType;

                // UserInput, ZoneState, PageCode and EmergencyPageCode have summaries; any other
                // event type leaves builder null.
                switch (eventType)
                {
                    case LogicInputEventType.UserInput:
                        UserInputLogicEvent userInputEvent = actionProxy.InputEventValue as UserInputLogicEvent;
                        if (userInputEvent != null)
                        {
                            builder = new StringBuilder();
                            builder.AppendFormat("{0}: {1}\n", Resources.IdInputChannel, userInputEvent.InputChannel);
                            builder.AppendFormat("{0}: {1}\n", Resources.IdPriority, userInputEvent.PagingPriority);
                            builder.AppendFormat("{0}: {1}\n", Resources.IdBackground, userInputEvent.BackGroundMode);
                            if (userInputEvent.Zones != null)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdZoneCount, userInputEvent.Zones.Count);
                            }
                        }
                        break;

                    case LogicInputEventType.ZoneState:
                        ZoneStateLogicEvent zoneState = actionProxy.InputEventValue as ZoneStateLogicEvent;
                        if (zoneState != null)
                        {
                            builder = new StringBuilder();

                            if (zoneState.BackgroundSourceEnabled)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdBackgroundSource, zoneState.BackgroundSource);
                            }

                            if (zoneState.VolumeLevelEnabled)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdVolumeLevel, zoneState.VolumeLevel);
                            }

                            if (zoneState.ZoneMuteEnabled)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdZoneMute, zoneState.ZoneMuted ? Resources.IdMute : Resources.IdUnmute);
                            }

                            if (zoneState.BgmMuteEnabled)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdBGMMute, zoneState.BgmMuted ? Resources.IdMute : Resources.IdUnmute);
                            }

                            if (zoneState.PageInhibitEnabled)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdPageInhibit, zoneState.PageInhibit ? Resources.IdInhibit : Resources.IdUninhibit);
                            }

                            if (zoneState.AllowPageInhibitEnabled)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdAllowPagingInhibit, zoneState.AllowPageInhibit ? Resources.IdAllow : Resources.IdDisallow);
                            }

                            if (zoneState.Zones != null)
                            {
                                builder.AppendFormat("{0}: {1}\n", Resources.IdZoneCount, zoneState.Zones.Count);
                            }
                        }
                        break;

                    case LogicInputEventType.PageCode:
                        // Page codes supplied by the user give no summary; only events that refer
                        // to a page code object are described.
                        if (!LogicEventManager.IsUserSuppliedPagingEvent(actionProxy.InputEventValue))
                        {
                            PageCodeLogicEvent pageCodeEvent = actionProxy.InputEventValue as PageCodeLogicEvent;
                            if ((pageCodeEvent != null) && (pageCodeEvent.PageCode != null))
                            {
                                PageCode pageCode = pageCodeEvent.PageCode;

                                builder = new StringBuilder();
                                builder.AppendFormat("{0}: {1}\n", Resources.IdPagingMode, pageCode.IsRecordedAnnouncement ? Resources.IdPreRecorded : Resources.IdLive);
                                builder.AppendFormat("{0}: {1}\n", Resources.IdPlayPreamble, pageCode.PlayPreamble ? Resources.IdEnabled : Resources.IdDisabled);
                                builder.AppendFormat("{0}: {1}\n", Resources.IdAutoRepeat, pageCode.AutoRepeat.Enabled ? Resources.IdEnabled : Resources.IdDisabled);
                                if (!pageCode.IsRecordedAnnouncement)
                                {
                                    builder.AppendFormat("{0}: {1}\n", Resources.IdDelayedRelease, pageCode.DelayedRelease ? Resources.IdEnabled : Resources.IdDisabled);
                                    builder.AppendFormat("{0}: {1}\n", Resources.IdStoreAndForward, pageCode.StoreAndForward ? Resources.IdEnabled : Resources.IdDisabled);
                                    builder.AppendFormat("{0}: {1}\n", Resources.IdLivePageLength, pageCode.LivePageLengthType);
                                }
                                // Shows Enabled only when both the universe-wide live streaming
                                // setting and this page code's own flag are on.
                                builder.AppendFormat("{0}: {1}\n", Resources.IdStreamLiveToRemoteWorlds, Teltetia.BusinessLayer.Project.Universe.EnabledLiveStreamInterWorldPaging && pageCode.StreamLiveToRemoteWorlds ? Resources.IdEnabled : Resources.IdDisabled);
                            }
                        }
                        break;

                    case LogicInputEventType.EmergencyPageCode:
                        if (!LogicEventManager.IsUserSuppliedPagingEvent(actionProxy.InputEventValue))
                        {
                            EmergencyPageCodeLogicEvent emergencyPageCodeEvent = actionProxy.InputEventValue as EmergencyPageCodeLogicEvent;
                            if ((emergencyPageCodeEvent != null) && (emergencyPageCodeEvent.EmergencyPageCode != null))
                            {
                                EmergencyPageCode emergencyPageCode = emergencyPageCodeEvent.EmergencyPageCode;

                                builder = new StringBuilder();
                                builder.AppendFormat("{0}: {1}\n", Resources.IdPlayPreamble, emergencyPageCode.PlayPreamble ? Resources.IdEnabled : Resources.IdDisabled);
                                builder.AppendFormat("{0}: {1}\n", Resources.IdStoreAndForward, emergencyPageCode.StoreAndForward ? Resources.IdEnabled : Resources.IdDisabled);
                                builder.AppendFormat("{0}: {1}\n", Resources.IdLivePageLength, emergencyPageCode.EmergencyPageLengthType);
                            }
                        }
                        break;
                }

                // A null builder means nothing could be summarised, so no tooltip is returned.
                if (builder != null)
                {
                    toolTipControlInfo = new ToolTipControlInfo(eventValueColumn, builder.ToString());
                    toolTipControlInfo.ImmediateToolTip = true;
                }
            }

            return toolTipControlInfo;
        }

        /// <summary>
        /// Maps each grid column to its explanation and title for a header super tip; an unlisted
        /// column yields null.
        /// </summary>
        private ToolTipControlInfo GetColumnHeaderToolTipInfo(GridColumn column)
        {
            ToolTipControlInfo toolTipControlInfo = null;

            if (column.Equals(actionIdColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionIDExplanation, Resources.IdCallActionID);
            }
            else if (column.Equals(controlInputColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionVirtualControlInputExplanation, Resources.IdVirtualControlInput);
            }
            else if (column.Equals(eventTypeColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionControlEventTypeExplanation, Resources.IdControlEvent);
            }
            else if (column.Equals(eventValueColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionControlEventValueExplanation, Resources.IdAssignedValue);
            }
            else if (column.Equals(actionModeColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionControlInputActionExplanation, Resources.IdControlInputAction);
            }
            else if (column.Equals(pageNowColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionPageNowPromptExplanation, Resources.IdPageNowPrompt);
            }
            else if (column.Equals(pageEndColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionPageEndingPromptExplanation, Resources.IdPageEndingPrompt);
            }
            else if (column.Equals(pageRecordedColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionPageRecordedPromptExplanation, Resources.IdPageRecordedPrompt);
            }
            else if (column.Equals(hangUpColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionTransmitAfterHangUpExplanation, Resources.IdTransmitPageAfterHangUp);
            }
            else if (column.Equals(repeatingColumn))
            {
                toolTipControlInfo = new ToolTipControlInfo(column, Resources.IdCallActionRepeatingPageActionExplanation, Resources.IdRepeatingPageAction);
            }

            return toolTipControlInfo;
        }

        #endregion

        #region	Private Methods
                                                            
        /// <summary>
        /// Orders inputs with nulls first: two nulls are equal, a null sorts before any input, and
        /// two inputs use the proxy's CompareTo.
        /// </summary>
        private int CompareVirtualControlInputsByChannelNumber(VirtualControlInputLogicEventProxy inputProxy1, VirtualControlInputLogicEventProxy inputProxy2)
        {
            int result;
            if (inputProxy1 == null)
            {
                if (inputProxy2 == null)
                {
                    result = 0;
                }
                else
                {
                    result = -1;
                }
            }
            else
            {
                if (inputProxy2 == null)
                {
                    result = 1;
                }
                else
                {
                    // Both arguments are non-null here, so CompareTo is never called on or with
                    // null.
                    result = inputProxy1.CompareTo(inputProxy2);
                }
            }
            return result;
        }

        /// <summary>
        /// Adds the list of new call actions to the data source, replaces existing.
        /// </summary>
        /// <param name="wizardCallActions"></param>
        private void AddNewCallActionsToGrid(List<CallActionProxy> wizardCallActions)
        {
            // After clearing, only the rows the wizard produced end up selected.
            callActionGridView.ClearSelection();

            foreach (CallActionProxy wizardCallAction in wizardCallActions)
            {
                // Each wizard action is brought into line with what its input allows before it
                // enters the grid.
                ValidateCallActionOptions(wizardCallAction);

                // A row with the same action id is removed, and the wizard's action is appended at
                // the end of the list.
                CallActionProxy existingCallAction = dataSource.Find(proxy => proxy.ActionId == wizardCallAction.ActionId);
                if (existingCallAction != null)
                {
                    dataSource.Remove(existingCallAction);
                }

                // Appending then reading IndexOf gives the list position passed to SelectRow.
                dataSource.Add(wizardCallAction);

                // select the new row
                int idx = dataSource.IndexOf(wizardCallAction);
                callActionGridView.SelectRow(idx);

                // Stops adding once the list reaches 1000 rows, and any remaining wizard actions
                // are dropped.
                if (!CanAddCallAction)
                {
                    break;
                }
            }

            // refresh the data sources
            callActionGridControl.RefreshDataSource();
        }

        /// <summary>
        /// Duplicates the <see cref="CallActionProxy"/>.
        /// </summary>
        /// <param name="proxy"></param>
        /// <param name="computeNewActionId"></param>
        /// <returns></returns>
        private CallActionProxy DuplicateCallActionProxy(CallActionProxy proxy, bool computeNewActionId)
        {
            // Builds a fresh CallAction from the proxy's current values rather than its underlying
            // action, so edits not yet saved are copied as well.
            CallAction action = new CallAction()
            {
                ControlInput = (proxy.ControlInputProxy != null) ? proxy.ControlInputProxy.DeviceControlInput : null,
                Action = proxy.Action,
                IsPageNowPromptEnabled = proxy.IsPageNowPromptEnabled,
                IsPageEndingPromptEnabled = proxy.IsPageEndingPromptEnabled,
                IsPageRecordedPromptEnabled = proxy.IsPageRecordedPromptEnabled,
                IsTransmitPageAfterHangUp = proxy.IsTransmitPageAfterHangUp,
                RepeatingPageAction = proxy.RepeatingPageAction,
                ActionId = computeNewActionId ? ComputeNewCallActionId() : proxy.ActionId
            };

            // The copy shares the same control input proxy object, and is marked new so
            // SetEntityDetail appends it to a line.
            CallActionProxy duplicateProxy = new CallActionProxy(action, proxy.ControlInputProxy, true);

            return duplicateProxy;
        }

        /// <summary>
        /// Duplicates the <see cref="CallActionProxy"/> list.
        /// </summary>
        private List<CallActionProxy> DuplicateCallActionProxyList(List<CallActionProxy> proxyList)
        {
            // Keeps the input order, and every copy keeps its action id.
            List<CallActionProxy> duplicatedProxyList = new List<CallActionProxy>();

            foreach (CallActionProxy proxy in proxyList)
            {
                CallActionProxy duplicateProxy = DuplicateCallActionProxy(proxy, false);
                duplicatedProxyList.Add(duplicateProxy);
            }

            return duplicatedProxyList;
        }

        /// <summary>
        /// Gets a indicating whether virtual control inputs are assigned to event type.
        /// </summary>
        /// <returns></returns>
        private bool AreVirtualControlInputsAssignedToControlEvent()
        {
            // Stops at the first input whose event type is not None; an empty input list returns
            // false.
            bool result = false;

            foreach (VirtualControlInputLogicEventProxy proxy in controlInputs)
            {
                if (proxy.InputEventType != LogicInputEventType.None)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a indicating whether or not the continuous actions is allowed to enable.
        /// </summary>
        /// <returns></returns>
        private bool IsContinuousActionsAllowed()
        {
            bool isAllowed = true;
            // With zero or several call actions the setting is always allowed; only a single
            // action is checked by CallActionManager.
            if (dataSource.Count == 1)
            {
                CallActionProxy actionProxy = callActionGridView.GetRow(0) as CallActionProxy;
                // Reads grid row 0, which is the only row when the list holds one item.
                return CallActionManager.IsContinuousActionsAllowed(actionProxy.InputEventType, actionProxy.InputEventValue, actionProxy.Action);
            }
            return isAllowed;
        }

        /// <summary>
        /// Sets the control states on the tool strip bar.
        /// </summary>
        private void SetToolStripControlStates()
        {
            // Recomputes every toolbar state from the properties, so any change to the rows or
            // selection only needs this one call.
            callActionNewButton.Enabled = CanAddCallAction;
            callActionDeleteButton.Enabled = CanDeleteCallAction;
            callActionDuplicateButton.Enabled = CanDuplicateCallAction;
            callActionWizardButton.Enabled = CanEnableWizard;
            continuousActionsCheckBox.Enabled = CanEnableContinuousActions;
            // When continuous actions become disallowed the box is also unchecked, so a saved line
            // never keeps that setting switched on.
            if (!CanEnableContinuousActions)
            {
                continuousActionsCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Checks whether the call action's option is editable.
        /// </summary>
        /// <param name="gridColumn"></param>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        private bool IsCallActionOptionEditable(GridColumn gridColumn, int rowHandle)
        {
            // Columns not listed below, such as the id and input columns, count as editable here.
            bool result = true;

            bool isPageNowEditable = true;
            bool isPageEndingEditable = true;

            // A row handle that is not a data row gives null, which each Check method treats as
            // not editable.
            CallActionProxy actionProxy = callActionGridView.GetRow(rowHandle) as CallActionProxy;
            if (gridColumn == actionModeColumn)
            {
                result = CheckControlInputActionEditable(actionProxy);
            }
            else if (gridColumn == pageNowColumn)
            {
                CheckLivePageOptionsEditable(actionProxy, out isPageNowEditable, out isPageEndingEditable);
                result = isPageNowEditable;
            }
            else if (gridColumn == pageEndColumn)
            {
                CheckLivePageOptionsEditable(actionProxy, out isPageNowEditable, out isPageEndingEditable);
                result = isPageEndingEditable;
            }
            else if ((gridColumn == pageRecordedColumn) || (gridColumn == hangUpColumn))
            {
                result = CheckDelayedLivePageOptionsEditable(actionProxy);
            }
            else if (gridColumn == repeatingColumn)
            {
                result = CheckAutoRepeatPageOptionEditable(actionProxy);
            }

            return result;
        }

        /// <summary>
        /// Checks whether the control input action option is editable.
        /// </summary>
        /// <param name="actionProxy"></param>
        /// <returns></returns>
        private bool CheckControlInputActionEditable(CallActionProxy actionProxy)
        {
            // The action is editable only for a row whose input has an event type that
            // LogicEventManager reports as stateful; no row, or no input, means not editable.
            bool result = true;

            if (actionProxy != null)
            {
                if (actionProxy.ControlInputProxy != null)
                {
                    // The input proxy's own event type is used here, not the row's InputEventType
                    // property.
                    if (!LogicEventManager.IsStatefulInputEventType(actionProxy.ControlInputProxy.InputEventType))
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the live page options are editable.
        /// </summary>
        /// <param name="actionProxy"></param>
        /// <param name="isPageNowEditable"></param>
        /// <param name="isPageEndingEditable"></param>
        private void CheckLivePageOptionsEditable(CallActionProxy actionProxy, out bool isPageNowEditable, out bool isPageEndingEditable)
        {
            // Both flags start true; CallActionManager may clear either one through ref.
            isPageNowEditable = true;
            isPageEndingEditable = true;

            // A row with no input leaves both flags true, unlike the other checks, which return
            // false without an input; only a null proxy forces both to false.
            if (actionProxy != null)
            {
                if (actionProxy.ControlInputProxy != null)
                {
                    LogicInputEventType eventType = actionProxy.ControlInputProxy.InputEventType;
                    LogicEventBase eventValue = actionProxy.ControlInputProxy.InputEventValue;
                    // The world is passed so the check can depend on settings outside this row.
                    CallActionManager.CheckLivePageOptionsEditable(world, eventType, eventValue, ref isPageNowEditable, ref isPageEndingEditable);
                }
            }
            else
            {
                // A null proxy disables both live page prompts.
                isPageNowEditable = false;
                isPageEndingEditable = false;
            }

            return;
        }

        /// <summary>
        /// Checks whether the delayed live page options are editable.
        /// </summary>
        /// <param name="actionProxy"></param>
        /// <returns></returns>
        private bool CheckDelayedLivePageOptionsEditable(CallActionProxy actionProxy)
        {
            // Page recorded and transmit after hang-up share this check; both need a row with an
            // input that CallActionManager accepts.
            bool result = true;

            if (actionProxy != null)
            {
                if (actionProxy.ControlInputProxy != null)
                {
                    LogicInputEventType eventType = actionProxy.ControlInputProxy.InputEventType;
                    LogicEventBase eventValue = actionProxy.ControlInputProxy.InputEventValue;
                    result = CallActionManager.CheckDelayedLivePageOptionsEditable(world, eventType, eventValue);
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the auto repeat page option is editable.
        /// </summary>
        /// <param name="actionProxy"></param>
        /// <returns></returns>
        private bool CheckAutoRepeatPageOptionEditable(CallActionProxy actionProxy)
        {
            // The repeating option needs a row with an input that CallActionManager accepts.
            bool result = true;

            if (actionProxy != null)
            {
                if (actionProxy.ControlInputProxy != null)
                {
                    LogicInputEventType eventType = actionProxy.ControlInputProxy.InputEventType;
                    LogicEventBase eventValue = actionProxy.ControlInputProxy.InputEventValue;
                    result = CallActionManager.CheckAutoRepeatPageOptionEditable(world, eventType, eventValue);
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Validates the call action options.
        /// </summary>
        /// <param name="actionProxy"></param>
        private void ValidateCallActionOptions(CallActionProxy actionProxy)
        {
            // check if action mode option is editable
            if (!CheckControlInputActionEditable(actionProxy))
            {
                // Expects a non-null proxy. A row whose input is missing or not stateful has its
                // action forced to None.
                actionProxy.Action = ControlInputAction.None;
            }

            bool isPageNowEditable;
            bool isPageEndingEditable;
            // Reuses the same checks as the grid's editability, so stored values always agree with
            // what the user can edit.
            CheckLivePageOptionsEditable(actionProxy, out isPageNowEditable, out isPageEndingEditable);

            // check if page now option is editable
            if (!isPageNowEditable)
            {
                actionProxy.IsPageNowPromptEnabled = false;
            }

            // check if page ending option is editable
            if (!isPageEndingEditable)
            {
                actionProxy.IsPageEndingPromptEnabled = false;
            }

            // check if delayed live page options are editable
            if (!CheckDelayedLivePageOptionsEditable(actionProxy))
            {
                actionProxy.IsPageRecordedPromptEnabled = false;
                actionProxy.IsTransmitPageAfterHangUp = false;
            }

            // check if auto repeat option is editable, we'll default to repeat page actions...
            if (!CheckAutoRepeatPageOptionEditable(actionProxy))
            {
                // A non-editable repeating option is stored as None; an editable one never stays
                // None, because the next branch replaces it with AllActions.
                actionProxy.RepeatingPageAction = RepeatingPageAction.None;
            }
            else
            {
                // None is not offered in the dropdown, so an editable row gets AllActions as its
                // visible default.
                if (actionProxy.RepeatingPageAction == RepeatingPageAction.None)
                {
                    actionProxy.RepeatingPageAction = RepeatingPageAction.AllActions;
                }
            }
        }

        /// <summary>
        /// Finds the <see cref="VirtualControlInputLogicEventProxy"/> that proxied the device control input.
        /// </summary>
        /// <param name="deviceControlInput"></param>
        /// <returns></returns>
        private VirtualControlInputLogicEventProxy FindControlInputProxy(DeviceControlInput deviceControlInput)
        {
            // Matches by reference and returns the first proxy wrapping that device input, or null
            // when none does.
            foreach (VirtualControlInputLogicEventProxy proxy in controlInputs)
            {
                if (proxy.DeviceControlInput == deviceControlInput)
                {
                    return proxy;
                }
            }

            return null;
        }

        /// <summary>
        /// Computes a new call action id based on existing entries.
        /// </summary>
        private int ComputeNewCallActionId()
        {
            // the first call action in each call line will have the ID of 1001, the second call action in the call line will have the ID of 1002, the third one will have the id 1003, etc.
            // when the call action ID is bigger than 9999, it will go back to 0001 and get recomputed depending on what it was previously.
            if (dataSource.Count == 0)
            {
                // The first action on an empty line always gets 1001, whatever the id limits are.
                return 1001;
            }

            // The ids are copied and sorted so the search below starts just above the smallest id
            // in use.
            List<int> actionIdList = new List<int>();
            foreach (CallActionProxy actionProxy in dataSource)
            {
                actionIdList.Add(actionProxy.ActionId);
            }
            actionIdList.Sort();

            // Starts at the smallest id plus one and steps past ids already taken. With ids 1001,
            // 1002, 1005 it tries 1002, which is taken, then 1003, which is returned if within the
            // limit.
            int actionId = actionIdList.First() + 1;
            bool hasReachedToMax = false;
            while (true)
            {
                if (actionIdList.Contains(actionId))
                {
                    actionId++;
                }
                else
                {
                    // A free id within the maximum ends the search; a free id above the maximum
                    // means the range was passed.
                    if (actionId <= TelcoDeviceLimits.CallActionIdMax)
                    {
                        break;
                    }

                    // On the first overflow the search restarts from the minimum and again steps
                    // past ids in use.
                    if (!hasReachedToMax)
                    {
                        actionId = TelcoDeviceLimits.CallActionIdMin;
                        hasReachedToMax = true;
                    }
                    else
                    {
                        // On a second overflow the maximum itself is returned, which may already
                        // be used by another row.
                        actionId = TelcoDeviceLimits.CallActionIdMax;
                        break;
                    }
                }
            }

            return actionId;
        }
        #endregion
    }
}
