using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Teltetia.Core;
using DevExpress.XtraEditors;

namespace Teltetia.Gui.Controls
{
    public partial class EmergencyMessageControl
    {
        System.ComponentModel.IContainer components;

        private Teltetia.Core.EmergencyMessageLogicEvent logicEvent;

        private List<Teltetia.Core.EmergencyMessage> emergencyMessageList;
        private List<EmergencyZone> emergencyZoneList;

        private bool dirty = false;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit emergencyZoneCombo;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckedListBoxControl emergencyMessageCheckList;

        #region Windows Designer Generated Code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.emergencyZoneCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.emergencyMessageCheckList = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZoneCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyMessageCheckList)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IdEmergencyZone";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "IdEmergencyMessages";
            //
            // emergencyZoneCombo
            //
            this.emergencyZoneCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.emergencyZoneCombo.Location = new System.Drawing.Point(125, 11);
            this.emergencyZoneCombo.Name = "emergencyZoneCombo";
            this.emergencyZoneCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.emergencyZoneCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.emergencyZoneCombo.Size = new System.Drawing.Size(180, 20);
            this.emergencyZoneCombo.TabIndex = 3;
            this.emergencyZoneCombo.SelectedIndexChanged += new System.EventHandler(this.OnEmergencyZoneComboSelectedIndexChanged);

            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Controls.Add(this.label2);
            this.panelControl2.Controls.Add(this.emergencyZoneCombo);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(315, 60);
            this.panelControl2.TabIndex = 9;

            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.emergencyMessageCheckList);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 60);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 4);
            this.panelControl1.Size = new System.Drawing.Size(315, 130);
            this.panelControl1.TabIndex = 10;

            //
            // emergencyMessageCheckList
            //

            this.emergencyMessageCheckList.CheckOnClick = true;
            this.emergencyMessageCheckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emergencyMessageCheckList.Location = new System.Drawing.Point(10, 0);
            this.emergencyMessageCheckList.Name = "emergencyMessageCheckList";
            this.emergencyMessageCheckList.SelectionMode = SelectionMode.MultiExtended;
            this.emergencyMessageCheckList.Size = new System.Drawing.Size(295, 126);
            this.emergencyMessageCheckList.TabIndex = 7;
            this.emergencyMessageCheckList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(OnItemCheck);
            this.emergencyMessageCheckList.KeyUp += new KeyEventHandler(OnEmergencyMessageCheckListKeyUp);
            //
            // EmergencyMessageControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panelControl1);
            this.Controls.Add(panelControl2);
            this.Name = "EmergencyMessageControl";
            this.Size = new System.Drawing.Size(315, 190);
            ((System.ComponentModel.ISupportInitialize)(this.emergencyZoneCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emergencyMessageCheckList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void OnEmergencyMessageCheckListKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.A)
                {
                    if (e.Shift)
                    {
                        emergencyMessageCheckList.UnSelectAll();
                    }
                    else
                    {
                        emergencyMessageCheckList.SelectAll();
                    }
                }
            }
        }

        private void OnEmergencyZoneComboSelectedIndexChanged(object sender, EventArgs e)
        {
            dirty = true;
        }

        private void OnItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            dirty = true;
        }

        private void UpdateControls()
        {
            LoadEmergencyZones();
            LoadEmergencyMessages();

            if (logicEvent != null)
            {
                emergencyZoneCombo.SelectedItem = logicEvent.EmergencyZone;
            }

            if (emergencyZoneCombo.SelectedItem == null)
            {
                emergencyZoneCombo.SelectedIndex = 0;
            }
        }

        private void LoadEmergencyZones()
        {
            emergencyZoneCombo.Properties.Items.Clear();
            if (emergencyZoneList != null)
            {
                emergencyZoneCombo.Properties.Items.AddRange(emergencyZoneList);
            }
        }

        private void LoadEmergencyMessages()
        {
            emergencyMessageCheckList.Items.Clear();

            if (emergencyMessageList != null)
            {
                foreach (EmergencyMessage emergencyMessage in emergencyMessageList)
                {
                    bool itemChecked = false;
                    if (logicEvent != null && logicEvent.EmergencyMessages != null)
                    {
                        for (int i = 0; i < logicEvent.EmergencyMessages.Count; i++)
                        {
                            if (logicEvent.EmergencyMessages[i] == emergencyMessage)
                            {
                                itemChecked = true;
                                break;
                            }
                        }
                    }

                    emergencyMessageCheckList.Items.Add(emergencyMessage, itemChecked);
                }
            }
        }

        private List<EmergencyMessage> GetCheckedMessages()
        {
            List<EmergencyMessage> list = null;

            if (emergencyMessageCheckList.CheckedItems.Count > 0)
            {
                list = new List<EmergencyMessage>();
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in emergencyMessageCheckList.CheckedItems)
                {
                    list.Add((EmergencyMessage)item.Value);
                }
            }

            return list;
        }

        private void RebuildLogicEvent()
        {
            logicEvent = new EmergencyMessageLogicEvent((EmergencyZone)null);

            if (emergencyZoneCombo.SelectedItem != null)
            {
                EmergencyZone emergencyZone = emergencyZoneCombo.SelectedItem as EmergencyZone;
                if (emergencyZone != null)
                {
                    logicEvent.EmergencyZone = emergencyZone;
                    logicEvent.EmergencyMessages = GetCheckedMessages();
                }
            }
        }

        #region Properties

        public EmergencyMessageLogicEvent LogicEvent
        {
            get
            {
                if (dirty)
                {
                    RebuildLogicEvent();
                }

                return logicEvent;
            }
            set
            {
                logicEvent = value;
                UpdateControls();
                dirty = false;
            }
        }

        public List<EmergencyMessage> EmergencyMessageList
        {
            get { return emergencyMessageList; }
            set
            {
                emergencyMessageList = value;
                LoadEmergencyMessages();
            }
        }

        public List<EmergencyZone> EmergencyZoneList
        {
            get { return emergencyZoneList; }
            set
            {
                emergencyZoneList = value;
                UpdateControls();
            }
        }

        public DevExpress.XtraEditors.ComboBoxEdit EmergencyZoneComboBox
        {
            get { return emergencyZoneCombo; }
        }

        #endregion
    }
}
