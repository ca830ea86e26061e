/*
 * Edits one POTS1Line's settings: two check boxes for echo cancellation and caller ID, and eight
 * spin edits for the HybridBalances bytes. SetControlDetail(DeviceEntity) stores the line in a
 * field and loads the controls from it. SetEntityDetail later writes the controls back into that
 * same stored line, so the two calls form a load and save pair. Copy builds a fresh line from the
 * controls, and paste loads the controls from clipboard data, both through the same private
 * overloads. Every control change ends in OnChanging, and ShowAdvancedSettings hides or shows the
 * balance group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// POTS 1 Line setup panel
    /// </summary>
    public class POTS1LinePanel : BaseTelcoDeviceEntityPanel
    {
        /// <summary>
        /// Line currently bound to the panel. It is null until SetControlDetail receives a
        /// POTS1Line, and null again after it receives any other entity. SetEntityDetail writes
        /// into it, and CopyClipboard reads its HardwareDevice and LineNumber.
        /// </summary>
        private POTS1Line line;
        
        /// <summary>
        /// InitializeComponent starts every spin edit at 50 with MaxValue 255, and MinValue is set
        /// only in LayoutControl.
        /// </summary>
        public POTS1LinePanel()
        {
            InitializeComponent();                
        }

        /// <summary>
        /// A spin edit added to the balance group needs its range set here, as well as its own
        /// index mapped in both private overloads.
        /// </summary>
        public override void LayoutControl()
        {
            // MinValue and MaxValue keep every balance within 0 to 255, so the (byte) casts in
            // SetEntityDetail never throw. An explicit decimal to byte conversion throws
            // OverflowException outside that range, for example at 256. The designer sets only
            // MaxValue, so MinValue is set here.
            hybridBalance1SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance1SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance2SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance2SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance3SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance3SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance4SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance4SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance5SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance5SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance6SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance6SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance7SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance7SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

            hybridBalance8SpinEdit.Properties.MinValue = POTS1Limits.HybridBalanceMin;
            hybridBalance8SpinEdit.Properties.MaxValue = POTS1Limits.HybridBalanceMax;

        }

        /// <summary>
        /// Binding and loading happen in one call, and afterwards SetEntityDetail writes to this
        /// entity. Any control edits not yet saved with SetEntityDetail therefore never reach the
        /// previously bound line.
        /// </summary>
        public override void SetControlDetail(DeviceEntity entity)
        {
            // The 'as' cast yields null for any entity that is not a POTS1Line; the null checks in
            // the private overloads then turn both loading and saving into no-ops, and the
            // controls keep their previous values.
            line = entity as POTS1Line;
            SetControlDetail(line);
        }

        /// <summary>
        /// Saves the ten control values into the line stored by the last SetControlDetail call.
        /// With no line stored, it changes nothing.
        /// </summary>
        public override void SetEntityDetail()
        {
            SetEntityDetail(line);
        }

        public override BaseClipboardData CopyClipboard()
        {
            // This requires SetControlDetail to have been called with a POTS1Line first, because
            // this.line is dereferenced without a check. The copy takes HardwareDevice and
            // LineNumber from the current line, and only the settings come from the controls.
            POTS1Line line = new POTS1Line();
            line.HardwareDevice = this.line.HardwareDevice;            
            line.LineNumber = this.line.LineNumber;
            // The local variable shadows the field here, so this fills the new copy and leaves the
            // bound line unchanged.
            SetEntityDetail(line);

            return new POTSLineClipboardData(line);
        }

        public override void PasteClipboard(BaseClipboardData clipboardData)
        {
            POTSLineClipboardData lineData = clipboardData as POTSLineClipboardData;
            // Pasting reloads the controls from the clipboard line, so each value that differs
            // fires its handler and calls OnChanging.
            if (lineData != null)
            {
                // Pasting only updates the controls. The bound line is not changed until
                // SetEntityDetail runs. HardwareDevice and LineNumber from the clipboard are never
                // applied here. Clipboard data of any other type is ignored.
                SetControlDetail(lineData.Line);
            }
        }

        /// <summary>
        /// Passing false hides only the eight hybrid balance rows. The check boxes in
        /// generalGroupBox stay visible either way.
        /// </summary>
        public void ShowAdvancedSettings(bool enable)
        {
            if (!enable)
            {
                // Removing the group from layoutControl1 hides it. Adding it back shows it again.
                // Its controls and their values are kept either way, so hidden settings are still
                // read and written.
                layoutControl1.Controls.Remove(advancedReceiveFeaturesGroupBox);
            }
            else 
            {
                // The same group instance is added back, so it shows the values its spin edits
                // held while hidden.
                layoutControl1.Controls.Add(advancedReceiveFeaturesGroupBox);                
            }
        }

        #region Implementation
                
        /// <summary>
        /// Assigning Checked or Value raises CheckedChanged or ValueChanged when the value differs,
        /// so loading a line or pasting also calls OnChanging.
        /// </summary>
        private void SetControlDetail(POTS1Line line)
        {
            if (line != null)
            {
                // Check boxes load first, then balances. Each assignment that changes a value
                // fires its handler, so one load can call OnChanging up to ten times, for example
                // when every field differs from the previous line.
                lineEchoCandellationCheckBox.Checked = line.LineEchoCancellation;
                callerIdCheckBox.Checked = line.CallerIdEnable;

                // HybridBalances must hold at least eight entries. Index 0 maps to
                // hybridBalance1SpinEdit and index 7 to hybridBalance8SpinEdit. A stored byte
                // always fits the 0 to 255 range of the spin edits.
                hybridBalance1SpinEdit.Value = (decimal)line.HybridBalances[0];
                hybridBalance2SpinEdit.Value = (decimal)line.HybridBalances[1];
                hybridBalance3SpinEdit.Value = (decimal)line.HybridBalances[2];
                hybridBalance4SpinEdit.Value = (decimal)line.HybridBalances[3];
                hybridBalance5SpinEdit.Value = (decimal)line.HybridBalances[4];
                hybridBalance6SpinEdit.Value = (decimal)line.HybridBalances[5];
                hybridBalance7SpinEdit.Value = (decimal)line.HybridBalances[6];
                hybridBalance8SpinEdit.Value = (decimal)line.HybridBalances[7];
            }
        }

        /// <summary>
        /// This writes the current control state into the given line. It is used both for the bound
        /// line and for the fresh copy built in CopyClipboard.
        /// </summary>
        private void SetEntityDetail(POTS1Line line)
        {
            // Writes in place into line.HybridBalances rather than replacing the array. The target
            // line must therefore already carry at least eight entries, and that includes the new
            // POTS1Line built in CopyClipboard.
            if (line != null)
            {
                line.LineEchoCancellation = lineEchoCandellationCheckBox.Checked;
                line.CallerIdEnable = callerIdCheckBox.Checked;

                // IsFloatValue is false and the mask is "N00", so Value is a whole number and the
                // cast drops no fraction.
                line.HybridBalances[0] = (byte)hybridBalance1SpinEdit.Value;
                line.HybridBalances[1] = (byte)hybridBalance2SpinEdit.Value;
                line.HybridBalances[2] = (byte)hybridBalance3SpinEdit.Value;
                line.HybridBalances[3] = (byte)hybridBalance4SpinEdit.Value;
                line.HybridBalances[4] = (byte)hybridBalance5SpinEdit.Value;
                line.HybridBalances[5] = (byte)hybridBalance6SpinEdit.Value;
                line.HybridBalances[6] = (byte)hybridBalance7SpinEdit.Value;
                line.HybridBalances[7] = (byte)hybridBalance8SpinEdit.Value;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Both check boxes and all eight spin edits route to OnChanging, so every edit reports a
        /// change the same way.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Neither handler passes sender on, so OnChanging cannot tell which control changed.
            OnChanging();
        }
        
        private void OnValueChanged(object sender, EventArgs e)
        {
            OnChanging();
        }            
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox generalGroupBox;
        private System.Windows.Forms.CheckBox lineEchoCandellationCheckBox;
        /// <summary>
        /// Holds all eight balance spin edits with their labels. ShowAdvancedSettings removes and
        /// re-adds only this control.
        /// </summary>
        private System.Windows.Forms.GroupBox advancedReceiveFeaturesGroupBox;
        private DevExpress.XtraEditors.SpinEdit hybridBalance1SpinEdit;
        private System.Windows.Forms.Label hybridBalance1Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance8SpinEdit;
        private System.Windows.Forms.Label hybridBalance8Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance7SpinEdit;
        private System.Windows.Forms.Label hybridBalance7Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance6SpinEdit;
        private System.Windows.Forms.Label hybridBalance6Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance5SpinEdit;
        private System.Windows.Forms.Label hybridBalance5Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance4SpinEdit;
        private System.Windows.Forms.Label hybridBalance4Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance3SpinEdit;
        private System.Windows.Forms.Label hybridBalance3Label;
        private DevExpress.XtraEditors.SpinEdit hybridBalance2SpinEdit;
        private System.Windows.Forms.Label hybridBalance2Label;
        /// <summary>
        /// Fills the panel and holds both group boxes. InitializeComponent moves it to child index
        /// 0 after disabledPanel, so it sits in front in the z-order.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// The (0 - 255) labels are fixed text, and the enforced range comes from POTS1Limits in
        /// LayoutControl.
        /// </summary>
        private System.Windows.Forms.Label hybridBalance8_0_255Label;
        private System.Windows.Forms.Label hybridBalance7_0_255Label;
        private System.Windows.Forms.Label hybridBalance6_0_255Label;
        private System.Windows.Forms.Label hybridBalance5_0_255Label;
        private System.Windows.Forms.Label hybridBalance4_0_255Label;
        private System.Windows.Forms.Label hybridBalance3_0_255Label;
        private System.Windows.Forms.Label hybridBalance2_0_255Label;
        private System.Windows.Forms.Label hybridBalance1_0_255Label;
        private System.Windows.Forms.CheckBox callerIdCheckBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true and the container
            // exists, then always hands over to the base panel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.generalGroupBox = new System.Windows.Forms.GroupBox();
            this.callerIdCheckBox = new System.Windows.Forms.CheckBox();
            this.lineEchoCandellationCheckBox = new System.Windows.Forms.CheckBox();
            this.advancedReceiveFeaturesGroupBox = new System.Windows.Forms.GroupBox();
            this.hybridBalance8_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance7_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance6_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance5_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance4_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance3_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance2_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance1_0_255Label = new System.Windows.Forms.Label();
            this.hybridBalance8SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance8Label = new System.Windows.Forms.Label();
            this.hybridBalance7SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance7Label = new System.Windows.Forms.Label();
            this.hybridBalance6SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance6Label = new System.Windows.Forms.Label();
            this.hybridBalance5SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance5Label = new System.Windows.Forms.Label();
            this.hybridBalance4SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance4Label = new System.Windows.Forms.Label();
            this.hybridBalance3SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance3Label = new System.Windows.Forms.Label();
            this.hybridBalance2SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance2Label = new System.Windows.Forms.Label();
            this.hybridBalance1SpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.hybridBalance1Label = new System.Windows.Forms.Label();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.generalGroupBox.SuspendLayout();
            this.advancedReceiveFeaturesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance8SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance7SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance6SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance5SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance4SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance3SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance2SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance1SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // disabledPanel
            // 
            this.disabledPanel.Size = new System.Drawing.Size(583, 307);
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Controls.Add(this.callerIdCheckBox);
            this.generalGroupBox.Controls.Add(this.lineEchoCandellationCheckBox);
            this.generalGroupBox.Location = new System.Drawing.Point(0, 0);
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.generalGroupBox.Size = new System.Drawing.Size(583, 68);
            this.generalGroupBox.TabIndex = 0;
            this.generalGroupBox.TabStop = false;
            this.generalGroupBox.Text = "IdGeneral";
            // 
            // callerIdCheckBox
            // 
            this.callerIdCheckBox.AutoSize = true;
            this.callerIdCheckBox.Location = new System.Drawing.Point(11, 43);
            this.callerIdCheckBox.Name = "callerIdCheckBox";
            this.callerIdCheckBox.Size = new System.Drawing.Size(70, 17);
            this.callerIdCheckBox.TabIndex = 1;
            this.callerIdCheckBox.Text = "IdCallerId";
            this.callerIdCheckBox.UseVisualStyleBackColor = true;
            this.callerIdCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // lineEchoCandellationCheckBox
            // 
            this.lineEchoCandellationCheckBox.AutoSize = true;
            this.lineEchoCandellationCheckBox.Location = new System.Drawing.Point(11, 20);
            this.lineEchoCandellationCheckBox.Name = "lineEchoCandellationCheckBox";
            this.lineEchoCandellationCheckBox.Size = new System.Drawing.Size(138, 17);
            this.lineEchoCandellationCheckBox.TabIndex = 0;
            this.lineEchoCandellationCheckBox.Text = "IdLineEchoCancellation";
            this.lineEchoCandellationCheckBox.UseVisualStyleBackColor = true;
            this.lineEchoCandellationCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // advancedReceiveFeaturesGroupBox
            // 
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance8_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance7_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance6_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance5_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance4_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance3_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance2_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance1_0_255Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance8SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance8Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance7SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance7Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance6SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance6Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance5SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance5Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance4SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance4Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance3SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance3Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance2SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance2Label);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance1SpinEdit);
            this.advancedReceiveFeaturesGroupBox.Controls.Add(this.hybridBalance1Label);
            this.advancedReceiveFeaturesGroupBox.Location = new System.Drawing.Point(0, 71);
            this.advancedReceiveFeaturesGroupBox.Name = "advancedReceiveFeaturesGroupBox";
            this.advancedReceiveFeaturesGroupBox.Padding = new System.Windows.Forms.Padding(8, 12, 8, 8);
            this.advancedReceiveFeaturesGroupBox.Size = new System.Drawing.Size(583, 236);
            this.advancedReceiveFeaturesGroupBox.TabIndex = 1;
            this.advancedReceiveFeaturesGroupBox.TabStop = false;
            this.advancedReceiveFeaturesGroupBox.Text = "IdAdvancedReceiveFeatures";
            // 
            // hybridBalance8_0_255Label
            // 
            this.hybridBalance8_0_255Label.AutoSize = true;
            this.hybridBalance8_0_255Label.Location = new System.Drawing.Point(245, 207);
            this.hybridBalance8_0_255Label.Name = "hybridBalance8_0_255Label";
            this.hybridBalance8_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance8_0_255Label.TabIndex = 23;
            this.hybridBalance8_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance7_0_255Label
            // 
            this.hybridBalance7_0_255Label.AutoSize = true;
            this.hybridBalance7_0_255Label.Location = new System.Drawing.Point(245, 181);
            this.hybridBalance7_0_255Label.Name = "hybridBalance7_0_255Label";
            this.hybridBalance7_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance7_0_255Label.TabIndex = 20;
            this.hybridBalance7_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance6_0_255Label
            // 
            this.hybridBalance6_0_255Label.AutoSize = true;
            this.hybridBalance6_0_255Label.Location = new System.Drawing.Point(245, 155);
            this.hybridBalance6_0_255Label.Name = "hybridBalance6_0_255Label";
            this.hybridBalance6_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance6_0_255Label.TabIndex = 17;
            this.hybridBalance6_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance5_0_255Label
            // 
            this.hybridBalance5_0_255Label.AutoSize = true;
            this.hybridBalance5_0_255Label.Location = new System.Drawing.Point(245, 129);
            this.hybridBalance5_0_255Label.Name = "hybridBalance5_0_255Label";
            this.hybridBalance5_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance5_0_255Label.TabIndex = 14;
            this.hybridBalance5_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance4_0_255Label
            // 
            this.hybridBalance4_0_255Label.AutoSize = true;
            this.hybridBalance4_0_255Label.Location = new System.Drawing.Point(245, 103);
            this.hybridBalance4_0_255Label.Name = "hybridBalance4_0_255Label";
            this.hybridBalance4_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance4_0_255Label.TabIndex = 11;
            this.hybridBalance4_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance3_0_255Label
            // 
            this.hybridBalance3_0_255Label.AutoSize = true;
            this.hybridBalance3_0_255Label.Location = new System.Drawing.Point(245, 77);
            this.hybridBalance3_0_255Label.Name = "hybridBalance3_0_255Label";
            this.hybridBalance3_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance3_0_255Label.TabIndex = 8;
            this.hybridBalance3_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance2_0_255Label
            // 
            this.hybridBalance2_0_255Label.AutoSize = true;
            this.hybridBalance2_0_255Label.Location = new System.Drawing.Point(245, 51);
            this.hybridBalance2_0_255Label.Name = "hybridBalance2_0_255Label";
            this.hybridBalance2_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance2_0_255Label.TabIndex = 5;
            this.hybridBalance2_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance1_0_255Label
            // 
            this.hybridBalance1_0_255Label.AutoSize = true;
            this.hybridBalance1_0_255Label.Location = new System.Drawing.Point(245, 25);
            this.hybridBalance1_0_255Label.Name = "hybridBalance1_0_255Label";
            this.hybridBalance1_0_255Label.Size = new System.Drawing.Size(46, 13);
            this.hybridBalance1_0_255Label.TabIndex = 2;
            this.hybridBalance1_0_255Label.Text = "(0 - 255)";
            // 
            // hybridBalance8SpinEdit
            // 
            this.hybridBalance8SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance8SpinEdit.Location = new System.Drawing.Point(139, 204);
            this.hybridBalance8SpinEdit.Name = "hybridBalance8SpinEdit";
            this.hybridBalance8SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance8SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance8SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance8SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance8SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance8SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance8SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance8SpinEdit.TabIndex = 22;
            this.hybridBalance8SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance8Label
            // 
            this.hybridBalance8Label.AutoSize = true;
            this.hybridBalance8Label.Location = new System.Drawing.Point(8, 207);
            this.hybridBalance8Label.Name = "hybridBalance8Label";
            this.hybridBalance8Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance8Label.TabIndex = 21;
            this.hybridBalance8Label.Text = "IdHybridBalance8";
            // 
            // hybridBalance7SpinEdit
            // 
            this.hybridBalance7SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance7SpinEdit.Location = new System.Drawing.Point(139, 178);
            this.hybridBalance7SpinEdit.Name = "hybridBalance7SpinEdit";
            this.hybridBalance7SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance7SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance7SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance7SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance7SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance7SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance7SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance7SpinEdit.TabIndex = 19;
            this.hybridBalance7SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance7Label
            // 
            this.hybridBalance7Label.AutoSize = true;
            this.hybridBalance7Label.Location = new System.Drawing.Point(8, 181);
            this.hybridBalance7Label.Name = "hybridBalance7Label";
            this.hybridBalance7Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance7Label.TabIndex = 18;
            this.hybridBalance7Label.Text = "IdHybridBalance7";
            // 
            // hybridBalance6SpinEdit
            // 
            this.hybridBalance6SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance6SpinEdit.Location = new System.Drawing.Point(139, 152);
            this.hybridBalance6SpinEdit.Name = "hybridBalance6SpinEdit";
            this.hybridBalance6SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance6SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance6SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance6SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance6SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance6SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance6SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance6SpinEdit.TabIndex = 16;
            this.hybridBalance6SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance6Label
            // 
            this.hybridBalance6Label.AutoSize = true;
            this.hybridBalance6Label.Location = new System.Drawing.Point(8, 155);
            this.hybridBalance6Label.Name = "hybridBalance6Label";
            this.hybridBalance6Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance6Label.TabIndex = 15;
            this.hybridBalance6Label.Text = "IdHybridBalance6";
            // 
            // hybridBalance5SpinEdit
            // 
            this.hybridBalance5SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance5SpinEdit.Location = new System.Drawing.Point(139, 126);
            this.hybridBalance5SpinEdit.Name = "hybridBalance5SpinEdit";
            this.hybridBalance5SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance5SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance5SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance5SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance5SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance5SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance5SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance5SpinEdit.TabIndex = 13;
            this.hybridBalance5SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance5Label
            // 
            this.hybridBalance5Label.AutoSize = true;
            this.hybridBalance5Label.Location = new System.Drawing.Point(8, 129);
            this.hybridBalance5Label.Name = "hybridBalance5Label";
            this.hybridBalance5Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance5Label.TabIndex = 12;
            this.hybridBalance5Label.Text = "IdHybridBalance5";
            // 
            // hybridBalance4SpinEdit
            // 
            this.hybridBalance4SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance4SpinEdit.Location = new System.Drawing.Point(139, 100);
            this.hybridBalance4SpinEdit.Name = "hybridBalance4SpinEdit";
            this.hybridBalance4SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance4SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance4SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance4SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance4SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance4SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance4SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance4SpinEdit.TabIndex = 10;
            this.hybridBalance4SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance4Label
            // 
            this.hybridBalance4Label.AutoSize = true;
            this.hybridBalance4Label.Location = new System.Drawing.Point(8, 103);
            this.hybridBalance4Label.Name = "hybridBalance4Label";
            this.hybridBalance4Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance4Label.TabIndex = 9;
            this.hybridBalance4Label.Text = "IdHybridBalance4";
            // 
            // hybridBalance3SpinEdit
            // 
            this.hybridBalance3SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance3SpinEdit.Location = new System.Drawing.Point(139, 74);
            this.hybridBalance3SpinEdit.Name = "hybridBalance3SpinEdit";
            this.hybridBalance3SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance3SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance3SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance3SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance3SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance3SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance3SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance3SpinEdit.TabIndex = 7;
            this.hybridBalance3SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance3Label
            // 
            this.hybridBalance3Label.AutoSize = true;
            this.hybridBalance3Label.Location = new System.Drawing.Point(8, 77);
            this.hybridBalance3Label.Name = "hybridBalance3Label";
            this.hybridBalance3Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance3Label.TabIndex = 6;
            this.hybridBalance3Label.Text = "IdHybridBalance3";
            // 
            // hybridBalance2SpinEdit
            // 
            this.hybridBalance2SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance2SpinEdit.Location = new System.Drawing.Point(139, 48);
            this.hybridBalance2SpinEdit.Name = "hybridBalance2SpinEdit";
            this.hybridBalance2SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance2SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance2SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance2SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance2SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance2SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance2SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance2SpinEdit.TabIndex = 4;
            this.hybridBalance2SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance2Label
            // 
            this.hybridBalance2Label.AutoSize = true;
            this.hybridBalance2Label.Location = new System.Drawing.Point(8, 51);
            this.hybridBalance2Label.Name = "hybridBalance2Label";
            this.hybridBalance2Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance2Label.TabIndex = 3;
            this.hybridBalance2Label.Text = "IdHybridBalance2";
            // 
            // hybridBalance1SpinEdit
            // 
            this.hybridBalance1SpinEdit.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.hybridBalance1SpinEdit.Location = new System.Drawing.Point(139, 22);
            this.hybridBalance1SpinEdit.Name = "hybridBalance1SpinEdit";
            this.hybridBalance1SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.hybridBalance1SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance1SpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.hybridBalance1SpinEdit.Properties.IsFloatValue = false;
            this.hybridBalance1SpinEdit.Properties.Mask.EditMask = "N00";
            this.hybridBalance1SpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.hybridBalance1SpinEdit.Size = new System.Drawing.Size(100, 20);
            this.hybridBalance1SpinEdit.TabIndex = 1;
            this.hybridBalance1SpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // hybridBalance1Label
            // 
            this.hybridBalance1Label.AutoSize = true;
            this.hybridBalance1Label.Location = new System.Drawing.Point(8, 25);
            this.hybridBalance1Label.Name = "hybridBalance1Label";
            this.hybridBalance1Label.Size = new System.Drawing.Size(91, 13);
            this.hybridBalance1Label.TabIndex = 0;
            this.hybridBalance1Label.Text = "IdHybridBalance1";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoScroll = false;
            this.layoutControl1.Controls.Add(this.advancedReceiveFeaturesGroupBox);
            this.layoutControl1.Controls.Add(this.generalGroupBox);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(583, 307);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(583, 307);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.generalGroupBox;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.FillControlToClientArea = false;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 68);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(1, 68);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(583, 68);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.advancedReceiveFeaturesGroupBox;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.FillControlToClientArea = false;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 239);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(1, 239);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(583, 239);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // POTS1LinePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "POTS1LinePanel";
            this.Size = new System.Drawing.Size(583, 307);
            this.Controls.SetChildIndex(this.disabledPanel, 0);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            this.generalGroupBox.ResumeLayout(false);
            this.generalGroupBox.PerformLayout();
            this.advancedReceiveFeaturesGroupBox.ResumeLayout(false);
            this.advancedReceiveFeaturesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance8SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance7SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance6SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance5SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance4SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance3SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance2SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hybridBalance1SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
