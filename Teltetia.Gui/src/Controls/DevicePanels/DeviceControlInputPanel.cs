/*
 * Keeps a grid of control input rows for one hardware device and checks them. The rows are held as
 * event proxies in a single list that the base class's main grid is bound to. SetControlDetail
 * fills that list, and the grid edits it. PerformValidation and the counting methods read the
 * list. ApplyChanges calls Execute on each row. The event-type dropdown is rebuilt in the populate
 * override, and whether it offers ControlHandle depends on the flag at that moment.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls.DevicePanels
{
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using System.ComponentModel;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Config;
    using Teltetia.Resource;

    public class DeviceControlInputPanel : BaseDeviceControlInputPanel
    {
        private List<DeviceControlInputLogicEventProxy> dataSource = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private bool useControlHandleEvent = true;

        public DeviceControlInputPanel()
        {
            this.dataSource = new List<DeviceControlInputLogicEventProxy>();

            // The grid is bound to this one list instance. SetControlDetail clears and refills it
            // in place, so the grid and ControlInputs keep showing the same rows.
            this.mainGridControl.DataSource = this.dataSource;
        }

        public List<DeviceControlInputLogicEventProxy> ControlInputs
        {
            get
            {
                return this.dataSource;
            }
        }

        /// <summary>
        /// Only read when the dropdown is rebuilt. Changing it later does not touch items already
        /// in the combo; RemoveControlHandleLogicEventType does that.
        /// </summary>
        public bool UseControlHandleEvent
        {
            get
            {
                return this.useControlHandleEvent;
            }

            set
            {
                this.useControlHandleEvent = value;
            }
        }

        #region Overrides

        /// <summary>
        /// Builds the dropdown in the order None, ControlHandle (only if the flag is set),
        /// PageCode, UserInput, SystemMute, ZoneState. That gives 5 or 6 items, and DropDownRows is
        /// set to the same count so the whole list shows without scrolling.
        /// </summary>
        protected override void PopulateControlWithCustomComboDataAndConfigureColumns()
        {
            base.PopulateControlWithCustomComboDataAndConfigureColumns();

            // Populate Input Event Types
            this.inputEventTypeComboBox.Items.Clear();
            List<EnumComboBoxItem<LogicInputEventType>> typeEnumList = new List<EnumComboBoxItem<LogicInputEventType>>();

            typeEnumList.Add(new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.None));

            // if ControlHandleEvent is disabled, don't show it in the selection
            if (this.useControlHandleEvent)
            {
                typeEnumList.Add(new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.ControlHandle));
            }

            // Unlike its neighbours, PageCode is given its display text from resources.
            typeEnumList.Add(new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.PageCode, Resources.IdPageCode));

            typeEnumList.Add(new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.UserInput));
            typeEnumList.Add(new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.SystemMute));
            typeEnumList.Add(new EnumComboBoxItem<LogicInputEventType>(LogicInputEventType.ZoneState));
            this.inputEventTypeComboBox.Items.AddRange(typeEnumList);
            this.inputEventTypeComboBox.DropDownRows = typeEnumList.Count;

            this.logicLevelGridColumn.Visible = false;
        }

        /// <summary>
        /// Each row is checked with a 1-based position, so messages can point to a row. One
        /// device-level error is added when more than one row uses SystemMute. For example, with 3
        /// rows of which 2 are SystemMute, the rows are checked as 1, 2 and 3, and then one extra
        /// error is added.
        /// </summary>
        public override List<ValidationMessage> PerformValidation(Teltetia.Core.HardwareDevice device)
        {
            List<ValidationMessage> validationList = new List<ValidationMessage>();

            // Perform Validation
            int counter = 1;
            foreach (DeviceControlInputLogicEventProxy row in this.dataSource)
            {
                // Validate Control Handle event inputs
                validationList.AddRange(ValidationRuleControlInputs.ValidateControlInputLogicEvent(device, row.InputEventType, row.InputEventValue, counter, true));
                counter++;
            }

            int numOfSystemMuteConfigured = this.GetNumberOfControlInputsAssignedToSystemMute();

            // only 1 allowed
            if (numOfSystemMuteConfigured > 1)
            {
                ValidationMessage msg = new ValidationMessage(
                    ValidationMessageType.Error,
                    device,
                    Resources.IdOnlyOneSystemMuteAllowedPerDevice,
                    (ValidationManualResolver)null);
                validationList.Add(msg);
            }

            return validationList;
        }

        /// <summary>
        /// Runs over every row in list order, with nothing filtered out.
        /// </summary>
        public override void ApplyChanges()
        {
            // inform bound entity to everything
            foreach (DeviceControlInputLogicEventProxy row in this.dataSource)
            {
                row.Execute();
            }
        }

        public override int GetNumberOfControlInputsAssignedToSystemMute()
        {
            int numOfSystemMuteConfigured = 0;

            foreach (DeviceControlInputLogicEventProxy row in this.dataSource)
            {
                if (row.InputEventType == LogicInputEventType.SystemMute)
                {
                    numOfSystemMuteConfigured++;
                }
            }

            return numOfSystemMuteConfigured;
        }

        /// <summary>
        /// Rows whose event value is not a ControlHandleLogicEvent are not counted. A row counts
        /// when its event refers to the given handle under ==.
        /// </summary>
        public override int CountControlHandleUsage(ControlHandle handle)
        {
            int count = 0;
            foreach (DeviceControlInputLogicEventProxy row in this.dataSource)
            {
                ControlHandleLogicEvent chEvent = row.InputEventValue as ControlHandleLogicEvent;
                if (null != chEvent && chEvent.ControlHandle == handle)
                {
                    count++;
                }
            }

            return count;
        }

        #endregion

        /// <summary>
        /// The base overload runs first, then the caller's proxies are added to the bound list. The
        /// list is new, but the proxy objects are the caller's own instances, so edits in the grid
        /// affect them directly.
        /// </summary>
        public void SetControlDetail(Teltetia.Core.HardwareDevice device, List<DeviceControlInputLogicEventProxy> deviceInputs)
        {
            SetControlDetail(device);

            this.dataSource.Clear();

            foreach (DeviceControlInputLogicEventProxy proxy in deviceInputs)
            {
                this.dataSource.Add(proxy);
            }
        }

        /// <summary>
        /// Removes only the first ControlHandle item and stops. If the dropdown was built without
        /// that item, nothing happens.
        /// </summary>
        public void RemoveControlHandleLogicEventType()
        {
            for (int i = 0; i < this.inputEventTypeComboBox.Items.Count; i++)
            {
                EnumComboBoxItem<LogicInputEventType> comboItem = this.inputEventTypeComboBox.Items[i] as EnumComboBoxItem<LogicInputEventType>;
                if (comboItem != null && LogicInputEventType.ControlHandle == comboItem.Value)
                {
                    this.inputEventTypeComboBox.Items.Remove(comboItem);
                    return;
                }
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.userInputPopupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneStatePopupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputEventTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zonesComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlHandleComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyFaultsComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZonesComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelActiveStateComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyCodeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.MaxLength = 30;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.MaxLength = 99;
            // 
            // thresholdSpinner
            // 
            this.thresholdSpinner.Mask.EditMask = "N00";
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(116, 63);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(400, 200);
            this.gridControl1.TabIndex = 17;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // DeviceControlInputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gridControl1);
            this.Name = "DeviceControlInputPanel";
            this.Controls.SetChildIndex(this.gridControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.userInputPopupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneStatePopupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicLevelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeStateComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputEventTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zonesComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlHandleComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyFaultsComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZonesComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitoredLogicLevelActiveStateComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyCodeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
