/*
 * Lists pin groups in a three-column list view with a toolbar for creating, editing and deleting
 * them, working directly on a caller-supplied list. Each row's Tag holds its UpdatablePinGroup,
 * and PinGroupDialog edits those objects in place, so the list and the rows stay in step without
 * copying. A deletion only sets IsDeleted and drops the row; the object stays in the list. Every
 * change raises AfterModified so a host can react. SetControlStates re-enables the buttons after
 * each data or selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
    /// User control that hosts a view of PinGroups.
    /// </summary>
    public class PinGroupView : UserControl
    {
        /// <summary>
        /// The caller's list, shared with each PinGroupDialog for duplicate checks; new groups are
        /// appended to it, and deleted ones remain in it, flagged.
        /// </summary>
        private List<UpdatablePinGroup> dataSource;

        private IContainer components;
        private ListView uxpPinGroups;
        private ColumnHeader colName;
        private ColumnHeader colDesc;
        private ColumnHeader colPinCode;
        private MenuStrip tbMain;
        private ToolStripLabel laPinGroups;
        private ToolStripSeparator sepOne;
        private ToolStripButton btnNew;
        private ToolStripButton btnDelete;
        private ToolStripButton btnEdit;

        /// <summary>
        /// Constructor. Initialize UI.
        /// </summary>
        public PinGroupView()
        {
            this.InitializeComponent();
            this.btnNew.Image = ImageService.GetBitmap("new.bmp");
            this.btnEdit.Image = ImageService.GetBitmap("open.bmp");
            this.btnDelete.Image = ImageService.GetBitmap("delete.bmp");
        }

        /// <summary>
        /// Provide a datasource for this UI. Transform pin groups to list items
        /// </summary>
        public List<UpdatablePinGroup> DataSource
        {
            get => this.dataSource;
            set
            {
                // Rows are rebuilt from scratch on every assignment; assigning null leaves an
                // empty list and disables New.
                this.uxpPinGroups.Items.Clear();
                this.dataSource = value;

                if (this.dataSource != null)
                {
                    foreach (var dataItem in this.dataSource)
                    {
                        this.AddListItem(dataItem);
                    }

                    // Selecting the first row enables Edit and Delete straight away.
                    if (this.uxpPinGroups.Items.Count > 0)
                    {
                        this.uxpPinGroups.SelectedItems.Clear();
                        this.uxpPinGroups.Items[0].Selected = true;
                    }
                }
                this.SetControlStates();
            }
        }

        /// <summary>
        /// Event handler for when something has been after modified.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// Handler for when after modified.
        /// </summary>
        private void OnAfterModified()
        {
            // Passes null as the event arguments, so subscribers get only the sender.
            AfterModified?.Invoke(this, null);
            this.SetControlStates();
        }

        /// <summary>
        /// Add a list item for a pin group.
        /// </summary>
        private void AddListItem(UpdatablePinGroup pinGroup)
        {
            var item = new ListViewItem
            {
                Tag = pinGroup
            };

            // Adds the description and pin code columns as empty subitems, so indices 1 and 2
            // exist before UpdateListItem fills them.
            item.SubItems.AddRange(new[] { string.Empty, string.Empty });
            this.UpdateListItem(item);
            item.Focused = true;
            this.uxpPinGroups.Items.Add(item);
        }

        private void UpdateListItem(ListViewItem item)
        {
            if (item.Tag is UpdatablePinGroup pinGroup)
            {
                item.Text = pinGroup.Name;
                item.SubItems[1].Text = pinGroup.Description;
                // The pin itself is never shown, only one asterisk per character; for example,
                // "0123" becomes "****".
                item.SubItems[2].Text = new string('*', pinGroup.PinCode.Length);
            }
        }

        /// <summary>
        /// Handle the creation of a new visual element.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // The dialog fills this object only if it closes with OK; a cancelled dialog leaves it
            // unused.
            UpdatablePinGroup newPinGroup = new UpdatablePinGroup();
            var dlg = new PinGroupDialog(newPinGroup, this.dataSource, true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Added to the list only after the dialog closes, so the dialog's duplicate checks
                // never compare the new group with itself.
                this.AddListItem(newPinGroup);
                this.dataSource.Add(newPinGroup);

                this.OnAfterModified();
            }
        }

        /// <summary>
        /// Handle editing of the focused pin group.
        /// </summary>
        private void OnEdit(object sender, EventArgs e)
        {
            // Works on the focused row rather than the selection, which is also the row that
            // ItemActivate targets.
            if (this.uxpPinGroups.FocusedItem != null)
            {
                var selectedPinGroup = this.uxpPinGroups.FocusedItem.Tag as UpdatablePinGroup;
                if (selectedPinGroup != null)
                {
                    var dlg = new PinGroupDialog(selectedPinGroup, this.dataSource, false);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog has already changed the Tag object, so only the row text
                        // needs redrawing.
                        this.UpdateListItem(this.uxpPinGroups.FocusedItem);
                        this.OnAfterModified();
                    }
                }
            }
        }

        /// <summary>
        /// Handle the deletion of a visual element.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.uxpPinGroups.SelectedItems.Count > 0)
            {
                foreach (ListViewItem viewItem in this.uxpPinGroups.SelectedItems)
                {
                    var selectedPinGroup = viewItem.Tag as UpdatablePinGroup;
                    // A group still in use needs confirmation: Yes deletes it, No keeps it and
                    // moves on to the next selected row, and Cancel stops, keeping all remaining
                    // rows. A group not in use is deleted without asking.
                    if (PinGroupManager.IsPinGroupInUse(selectedPinGroup.PinGroup))
                    {
                        var result = MessageService.AskQuestionWithCancel(
                            string.Format(Resources.IdPinGroupInUseConfirmDelete, selectedPinGroup.PinGroup.Name), Resources.IdConfirmDelete);

                        if (result == DialogResult.Yes)
                        {
                            if (selectedPinGroup != null)
                            {
                                // The group is only flagged, not removed from dataSource, so
                                // PinGroupDialog's duplicate checks ignore it while the object
                                // stays in the shared list.
                                selectedPinGroup.IsDeleted = true;
                                viewItem.Remove();
                                this.OnAfterModified();
                            }
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (selectedPinGroup != null)
                        {
                            selectedPinGroup.IsDeleted = true;
                            viewItem.Remove();
                            this.OnAfterModified();
                        }
                    }
                }
                // Restores a selection after removals so Edit and Delete stay usable: the focused
                // row if one remains, otherwise the last row.
                if (this.uxpPinGroups.Items.Count > 0)
                {
                    if (this.uxpPinGroups.FocusedItem != null)
                    {
                        this.uxpPinGroups.FocusedItem.Selected = true;
                    }
                    else
                    {
                        this.uxpPinGroups.Items[this.uxpPinGroups.Items.Count - 1].Selected = true;
                    }
                }
            }
        }

        private void SetControlStates()
        {
            // New needs a list to add to; Edit and Delete need a selected row.
            this.btnNew.Enabled = (this.dataSource != null);
            this.btnDelete.Enabled = (this.uxpPinGroups.SelectedItems.Count > 0);
            this.btnEdit.Enabled = (this.uxpPinGroups.SelectedItems.Count > 0);
        }

        private void lvMain_ItemActivate(object sender, EventArgs e)
        {
            this.OnEdit(sender, e);
        }

        private void lvMain_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key follows the same path as the toolbar button, including the in-use
            // confirmation.
            if (e.KeyCode == Keys.Delete)
            {
                this.btnDelete_Click(sender, e);
            }
        }

        private void uxpPinGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the Edit and Delete buttons in step with the selection.
            this.SetControlStates();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base control
            // cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxpPinGroups = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDesc = new System.Windows.Forms.ColumnHeader();
            this.colPinCode = new System.Windows.Forms.ColumnHeader();
            this.tbMain = new System.Windows.Forms.MenuStrip();
            this.laPinGroups = new System.Windows.Forms.ToolStripLabel();
            this.sepOne = new System.Windows.Forms.ToolStripSeparator();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpPinGroups
            // 
            this.uxpPinGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colDesc,
            this.colPinCode});
            this.uxpPinGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpPinGroups.FullRowSelect = true;
            this.uxpPinGroups.HideSelection = false;
            this.uxpPinGroups.Location = new System.Drawing.Point(0, 27);
            this.uxpPinGroups.Name = "uxpPinGroups";
            this.uxpPinGroups.Size = new System.Drawing.Size(825, 386);
            this.uxpPinGroups.TabIndex = 1;
            this.uxpPinGroups.UseCompatibleStateImageBehavior = false;
            this.uxpPinGroups.View = System.Windows.Forms.View.Details;
            this.uxpPinGroups.ItemActivate += new System.EventHandler(this.lvMain_ItemActivate);
            this.uxpPinGroups.SelectedIndexChanged += new System.EventHandler(this.uxpPinGroups_SelectedIndexChanged);
            this.uxpPinGroups.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvMain_KeyUp);
            // 
            // colName
            // 
            this.colName.Text = "IdName";
            this.colName.Width = 140;
            // 
            // colDesc
            // 
            this.colDesc.Text = "IdDescription";
            this.colDesc.Width = 200;
            // 
            // colPinCode
            // 
            this.colPinCode.Text = "IdPinCode";
            this.colPinCode.Width = 80;
            // 
            // tbMain
            // 
            this.tbMain.BackColor = System.Drawing.Color.Transparent;
            this.tbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.laPinGroups,
            this.sepOne,
            this.btnNew,
            this.btnEdit,
            this.btnDelete});
            this.tbMain.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.Padding = new System.Windows.Forms.Padding(2);
            this.tbMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tbMain.Size = new System.Drawing.Size(825, 27);
            this.tbMain.TabIndex = 0;
            this.tbMain.TabStop = true;
            this.tbMain.Text = "toolStrip1";
            // 
            // laPinGroups
            // 
            this.laPinGroups.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.laPinGroups.Name = "laPinGroups";
            this.laPinGroups.Size = new System.Drawing.Size(76, 20);
            this.laPinGroups.Text = "IdPinGroups";
            // 
            // sepOne
            // 
            this.sepOne.Name = "sepOne";
            this.sepOne.Size = new System.Drawing.Size(6, 23);
            // 
            // btnNew
            // 
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(45, 20);
            this.btnNew.Text = "IdNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(41, 20);
            this.btnEdit.Text = "IdEdit";
            this.btnEdit.Click += new System.EventHandler(this.OnEdit);
            // 
            // btnDelete
            // 
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(54, 20);
            this.btnDelete.Text = "IdDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // PinGroupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxpPinGroups);
            this.Controls.Add(this.tbMain);
            this.Name = "PinGroupView";
            this.Size = new System.Drawing.Size(825, 413);
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
