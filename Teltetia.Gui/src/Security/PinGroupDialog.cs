/*
 * Edits the name, description and four-digit pin code of one pin group, checking them against the
 * other groups in a shared list. The constructor copies the group's current values into the text
 * boxes. Nothing is written back until the user presses OK and the FormClosing handler passes two
 * stages: format checks in IsFormValid, then duplicate checks in Save. Only when both pass does
 * UpdatePinGroup copy the text boxes into the same object the caller passed in. Any failure
 * cancels the close and leaves that object unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Security
{
    /// <summary>
    /// Dialog for editing a group of pin codes.
    /// </summary>
    public class PinGroupDialog : BaseWindowView
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public PinGroupDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PinGroupDialog(UpdatablePinGroup pinGroup, List<UpdatablePinGroup> pinGroups, bool isNew) : this()
        {
            // The group and the list are kept by reference; pinGroups is only read here, to find
            // clashes with other groups.
            this.pinGroup = pinGroup;
            this.pinGroups = pinGroups;
            this.isNew = isNew;
            // Must follow the assignments above because it reads from pinGroup, which must not be
            // null.
            this.SetFormDetail();
        }

        private UpdatablePinGroup pinGroup;
        private List<UpdatablePinGroup> pinGroups;
        private bool isNew;

        /// <summary>
        /// The pin group being edited.
        /// </summary>
        public UpdatablePinGroup PinGroup
        {
            get { return this.pinGroup; }
        }

        private void SetFormDetail()
        {
            this.txtName.Text = pinGroup.Name;
            this.txtDescription.Text = pinGroup.Description;
            this.txtPinCode.Text = pinGroup.PinCode;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so one error is shown at a time; for
        /// pin errors, focus moves to the pin box.
        /// </summary>
        private bool IsFormValid()
        {
            if (string.IsNullOrEmpty(this.txtName.Text))
            {
                string errorMessage = $"{Resources.IdRequiredField}: {Resources.IdPinGroupName}";
                MessageService.ShowError(errorMessage);
                return false;
            }

            // Length is checked before the numeric test, so only four-character strings reach the
            // parse; the text box's MaxLength of 4 already keeps longer input out.
            if (this.txtPinCode.Text.Length != 4)
            {
                MessageService.ShowError(Resources.IdPinCodeLength);
                this.txtPinCode.Select();
                return false;
            }

            double number;
            // NumberStyles.None accepts digits only: "0123" parses, while "12.5", "-123" or " 123"
            // with a leading space are rejected. Leading zeros survive because the text, not the
            // parsed number, is what gets stored.
            if (!double.TryParse(this.txtPinCode.Text, NumberStyles.None, null, out number))
            {
                MessageService.ShowError(Resources.IdPinCodeNumeric);
                this.txtPinCode.Select();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs only after IsFormValid has passed; either clash stops the save before the group is
        /// touched.
        /// </summary>
        private bool Save()
        {
            if (this.IsNameUsed())
            {
                MessageService.ShowError(Resources.IdPinGroupNameDuplicate);
                return false;
            }

            if (this.IsPinCodeUsed())
            {
                MessageService.ShowError(Resources.IdPinGroupCodeDuplicate);
                return false;
            }

            this.UpdatePinGroup();
            return true;
        }

        private bool IsNameUsed()
        {
            var found = false;
            // Skips the group being edited and any group already marked deleted, so a deleted
            // group's name can be reused. The match ignores case, so "Night" clashes with "NIGHT".
            foreach (var item in this.pinGroups)
            {
                if (this.pinGroup.PinGroup != item.PinGroup && !item.IsDeleted && item.Name.Equals(this.txtName.Text, StringComparison.OrdinalIgnoreCase))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        private bool IsPinCodeUsed()
        {
            var found = false;
            foreach (var item in this.pinGroups)
            {
                // Same rules as IsNameUsed, applied to the pin code text.
                if (this.pinGroup.PinGroup != item.PinGroup && !item.IsDeleted && item.PinCode.Equals(this.txtPinCode.Text, StringComparison.OrdinalIgnoreCase))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        private void PinGroupDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // Cancelling keeps the dialog open so the user can correct the fields; Save is
                // tried only after the format checks pass.
                e.Cancel = !this.IsFormValid();
                if (!e.Cancel)
                {
                    e.Cancel = !this.Save();
                }
            }
        }

        private void UpdatePinGroup()
        {
            // Writes straight into the caller's object; PinGroupView relies on this to refresh its
            // row after an edit and to add a new group after OK.
            this.pinGroup.Name = this.txtName.Text;
            this.pinGroup.Description = this.txtDescription.Text;
            this.pinGroup.PinCode = this.txtPinCode.Text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base form
            // cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        private TextBox txtName;
        private Label uxpUserLabel;
        private TextBox txtDescription;
        private Label uxpPasswordLabel;
        private TextBox txtPinCode;
        private Label uxpVerifyLabel;
        private DialogButtons dialogButtons1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TextBox();
            this.uxpUserLabel = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.uxpPasswordLabel = new System.Windows.Forms.Label();
            this.txtPinCode = new System.Windows.Forms.TextBox();
            this.uxpVerifyLabel = new System.Windows.Forms.Label();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(112, 12);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(287, 20);
            this.txtName.TabIndex = 1;
            // 
            // uxpUserLabel
            // 
            this.uxpUserLabel.AutoSize = true;
            this.uxpUserLabel.Location = new System.Drawing.Point(19, 15);
            this.uxpUserLabel.Name = "uxpUserLabel";
            this.uxpUserLabel.Size = new System.Drawing.Size(44, 13);
            this.uxpUserLabel.TabIndex = 0;
            this.uxpUserLabel.Text = "IdName";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(112, 38);
            this.txtDescription.MaxLength = 80;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(287, 20);
            this.txtDescription.TabIndex = 3;
            // 
            // uxpPasswordLabel
            // 
            this.uxpPasswordLabel.AutoSize = true;
            this.uxpPasswordLabel.Location = new System.Drawing.Point(19, 41);
            this.uxpPasswordLabel.Name = "uxpPasswordLabel";
            this.uxpPasswordLabel.Size = new System.Drawing.Size(69, 13);
            this.uxpPasswordLabel.TabIndex = 2;
            this.uxpPasswordLabel.Text = "IdDescription";
            // 
            // txtPinCode
            // 
            this.txtPinCode.Location = new System.Drawing.Point(112, 64);
            this.txtPinCode.MaxLength = 4;
            this.txtPinCode.Name = "txtPinCode";
            this.txtPinCode.Size = new System.Drawing.Size(81, 20);
            this.txtPinCode.TabIndex = 5;
            this.txtPinCode.UseSystemPasswordChar = true;
            // 
            // uxpVerifyLabel
            // 
            this.uxpVerifyLabel.AutoSize = true;
            this.uxpVerifyLabel.Location = new System.Drawing.Point(19, 67);
            this.uxpVerifyLabel.Name = "uxpVerifyLabel";
            this.uxpVerifyLabel.Size = new System.Drawing.Size(56, 13);
            this.uxpVerifyLabel.TabIndex = 4;
            this.uxpVerifyLabel.Text = "IdPinCode";
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 97);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(412, 37);
            this.dialogButtons1.TabIndex = 6;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.OkCancel;
            // 
            // PinGroupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 134);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.txtPinCode);
            this.Controls.Add(this.uxpVerifyLabel);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.uxpPasswordLabel);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.uxpUserLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PinGroupDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdPinGroup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PinGroupDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
