/*
 * Edits which PIN groups apply to each of four device lines, using a grid with one row per PIN
 * group and one tick column per line, plus a toolbar check box per line that switches PIN access
 * on. SetControlDetails fills the rows and ticks, ApplyChanges writes them back to the device
 * lines, and static ObserverService events keep the rows in step with PIN groups added, updated or
 * deleted elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;

using DevExpress.XtraGrid.Columns;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels {
    public partial class SecurityPinPanel : UserControl {
        TelcoDevice device;
        BaseList<PinGroup> universePinGroups;
        /// <summary>
        /// Rows bound to the grid; the grid reads this list directly, so changes show only after
        /// RefreshDataSource.
        /// </summary>
        List<SecurityPinProxy> dataSource;
        /// <summary>
        /// Entry i here and in lineColumns must belong to line number i + 1: SetControlDetails
        /// indexes by list position, ApplyChanges by LineNumber - 1.
        /// </summary>
        List<ToolStripCheckBox> lineSecurityCheckBoxes;
        List<GridColumn> lineColumns;
        
        public event EventHandler Changing;
        
        public SecurityPinPanel() {
            InitializeComponent();
            dataSource = new List<SecurityPinProxy>();
            securityGridControl.DataSource = dataSource;

            lineSecurityCheckBoxes = new List<ToolStripCheckBox>();
            lineSecurityCheckBoxes.Add(checkBoxLine1Pins);
            lineSecurityCheckBoxes.Add(checkBoxLine2Pins);
            lineSecurityCheckBoxes.Add(checkBoxLine3Pins);
            lineSecurityCheckBoxes.Add(checkBoxLine4Pins);

            lineColumns = new List<GridColumn>();
            lineColumns.Add(columnLine1);
            lineColumns.Add(columnLine2);
            lineColumns.Add(columnLine3);
            lineColumns.Add(columnLine4);
            
            // The static events keep this panel referenced until RemoveStaticEventHandlers runs,
            // so the owner must call it when discarding the panel.
            SetStaticEventHandlers();
        }
        
        /// <summary>
        /// Calling this twice without removing first subscribes twice, so each PIN group event
        /// would be handled twice.
        /// </summary>
        public void SetStaticEventHandlers() {
            ObserverService.PinGroupAdded += OnPinGroupAdded;
            ObserverService.PinGroupUpdated += OnPinGroupUpdated;
            ObserverService.PinGroupDeleted += OnPinGroupDeleted;
        }

        public void RemoveStaticEventHandlers() {
            ObserverService.PinGroupAdded -= OnPinGroupAdded;
            ObserverService.PinGroupUpdated -= OnPinGroupUpdated;
            ObserverService.PinGroupDeleted -= OnPinGroupDeleted;
        }
        
        public void SetControlDetails(TelcoDevice device, BaseList<PinGroup> universePinGroups) {
            this.device = device;
            this.universePinGroups = universePinGroups;
                      
            // Menu item and rows are appended, not replaced, so this is meant to run once per
            // panel.
            securityGridContextMenuStrip.Items.Add(Resources.IdDuplicateThisColumn, null, OnContextDuplicateThisColumnClicked);
                      
            foreach (PinGroup pinGroup in universePinGroups) {
                dataSource.Add(new SecurityPinProxy(pinGroup));
            }

            for (int i = 0; i < device.Lines.Count; i++) {
                TelcoLine line = device.Lines[i];

                // Only groups that also have a universe row, matched by GroupId, are ticked;
                // others are ignored.
                foreach (PinGroup pinGroup in line.PinGroups) {
                    SecurityPinProxy entry = FindSecurityPinProxy(pinGroup);
                    if (entry != null) {
                        entry.LineEnableList[i] = true;
                    }
                }

                // A box becomes editable, showing the stored setting, only when at least one PIN
                // group exists and the line is enabled; with no PIN groups every box stays off
                // even if IsPinAccessEnabled is true.
                lineSecurityCheckBoxes[i].Enabled = false;
                lineSecurityCheckBoxes[i].Checked = false;

                if (universePinGroups.Count > 0 && line.Enabled) {
                    lineSecurityCheckBoxes[i].Enabled = true;
                    lineSecurityCheckBoxes[i].Checked = line.IsPinAccessEnabled;
                }
            }

            securityGridControl.RefreshDataSource();         
        }

        public void ApplyChanges() {
            ApplyChanges(device);
        }

        /// <summary>
        /// Each line's PinGroups is cleared and refilled from rows ticked for it, so groups without
        /// a row are dropped; ticks are saved even when the line's box is off.
        /// </summary>
        public void ApplyChanges(TelcoDevice device) {
            // Commit any cell editing still in progress.
            securityGridView.PostEditor();
            
            for (int i = 0; i < device.Lines.Count; i++) {
                TelcoLine line = device.Lines[i];
                line.IsPinAccessEnabled = lineSecurityCheckBoxes[line.LineNumber - 1].Checked;
                
                line.PinGroups.Clear();

                foreach (SecurityPinProxy entry in dataSource) {
                    if (entry.LineEnableList[line.LineNumber - 1]) {
                        line.PinGroups.Add(entry.PinGroup);
                    }
                }
            }
        }
        
        /// <summary>
        /// Enabling keeps the box's current Checked value; otherwise it is unchecked, so the next
        /// ApplyChanges saves IsPinAccessEnabled as false.
        /// </summary>
        public void RefreshLineSecurityEnableSetting(int lineIndex, bool lineEnable)
        {
            if (universePinGroups.Count > 0 && lineEnable == true) {
                lineSecurityCheckBoxes[lineIndex].Enabled = true;                
                return;
            }
            
            lineSecurityCheckBoxes[lineIndex].Checked = false;
            lineSecurityCheckBoxes[lineIndex].Enabled = false;
        }

        public void RefreshLineColumnHeaderName(int lineIndex, string lineName)
        {
            lineColumns[lineIndex].Caption = lineName;
        }

        /// <summary>
        /// Linear search by GroupId; returns the first match, or null when no row holds that group.
        /// </summary>
        private SecurityPinProxy FindSecurityPinProxy(PinGroup pinGroup) {
            foreach (SecurityPinProxy entry in dataSource) {
                if (entry.PinGroup.GroupId == pinGroup.GroupId) {
                    return entry;
                }
            }

            return null;
        }
        
        private void OnChanging() {
            if (Changing != null) {
                Changing(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Shared by all four boxes; the refresh repaints so OnSecurityGridViewCustomDrawCell
        /// redraws each line's ticks as enabled or disabled.
        /// </summary>
        private void OnEnablePinCodesCheckedChanged(object sender, EventArgs e)
        {
            securityGridControl.RefreshDataSource();
            
            OnChanging();
        }

        private void OnSecurityGridViewCellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            OnChanging();
        }

        private void OnSecurityGridViewCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only line columns use the check editor, so IndexOf finds a line; ticks of a
            // switched-off line draw disabled while their values stay.
            CheckEditViewInfo info = (e.Cell as GridCellInfo).ViewInfo as CheckEditViewInfo;
            if(info != null)
            {
                int lineIndex = lineColumns.IndexOf(e.Column);

                if (!lineSecurityCheckBoxes[lineIndex].Checked)
                {
                    info.CheckInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                }
            }
        }

        void OnSecurityGridViewShowingEditor(object sender, System.ComponentModel.CancelEventArgs e) {
            // Non-line columns give -1 and are left to their own read-only settings.
            int lineIndex = lineColumns.IndexOf(securityGridView.FocusedColumn);

            if (lineIndex >= 0 && !lineSecurityCheckBoxes[lineIndex].Checked) {
                e.Cancel = true;
            }
        }

        private void OnSecurityGridViewPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
            GridView view = sender as GridView;
            GridHitInfo hitInfo = e.HitInfo;
            
            // Needs a click on a line column header and at least two rows; focusing the column
            // tells the duplicate handler which column to copy.
            if ((view != null) && (view.RowCount > 1) && (hitInfo != null) && (hitInfo.InColumn) && (lineColumns.IndexOf(hitInfo.Column) > -1)) {
                view.FocusedColumn = hitInfo.Column;
                securityGridContextMenuStrip.Show(securityGridControl, e.Point);
            }
        }

        private void OnContextDuplicateThisColumnClicked(object sender, EventArgs e) {
            GridColumn column = securityGridView.FocusedColumn;
            // The header click moves only the focused column, so the value comes from the focused
            // row's cell.
            object value = securityGridView.FocusedValue;
            int lineIndex = lineColumns.IndexOf(column);

            if (lineSecurityCheckBoxes[lineIndex].Checked) {
                // Example: three rows, row 1 focused holding true, so rows 0 and 2 become true and
                // Changing fires once.
                for (int i = 0; i < securityGridView.DataRowCount; i++) {
                    if (i != securityGridView.FocusedRowHandle) {
                        securityGridView.SetRowCellValue(i, column, value);
                    }
                }

                securityGridControl.RefreshDataSource();
                OnChanging();
            }
        }

        private void OnPinGroupUpdated(object sender, PinGroupEventArgs e) {
            if (e.PinGroup != null) {
                SecurityPinProxy proxy = FindSecurityPinProxy(e.PinGroup);
                if (proxy != null) {
                    proxy.Name = e.PinGroup.Name;
                    proxy.Description = e.PinGroup.Description;
                    securityGridControl.RefreshDataSource();
                }
            }
        }

        private void OnPinGroupDeleted(object sender, PinGroupEventArgs e) {
            if (e.PinGroup != null) {
                SecurityPinProxy proxy = FindSecurityPinProxy(e.PinGroup);
                if (proxy != null) {
                    // The row's line ticks go with it, so the next ApplyChanges drops this group
                    // from every line.
                    dataSource.Remove(proxy);
                    securityGridControl.RefreshDataSource();
                }
            }
        }

        private void OnPinGroupAdded(object sender, PinGroupEventArgs e) {
            if (e.PinGroup != null) {
                dataSource.Add(new SecurityPinProxy(e.PinGroup));
                securityGridControl.RefreshDataSource();
            }
        }
    }
}
