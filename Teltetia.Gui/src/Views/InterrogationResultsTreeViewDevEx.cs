/*
 * Shows the devices that a device interrogation reports, one root-level row each, under a red
 * warning label. Initialize clears the rows and hides the label. AddDevice then appends one row
 * per device and stores the device in the row's Tag. ActivateInterrogationMessage shows or hides
 * the label and does not touch the rows.
 */
namespace Teltetia.Gui.Views
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Teltetia.Core;
    using Teltetia.Gui.Commands;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    /// <summary>
    /// Lists the devices that the device interrogation of a configuration upgrade reports, with
    /// their response status, and above them the warning that these devices will be reconfigured.
    /// </summary>
    public class InterrogationResultsTreeViewDevEx : UserControl
    {
        private IContainer components;
        private Label interrogationMessageLabel;
        private DevExpress.XtraTreeList.TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatus;

        public InterrogationResultsTreeViewDevEx()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets AllowMove on each of the four columns, so it decides only whether the user can drag
        /// columns; it leaves the current column order as it is.
        /// </summary>
        public void AllowColumnReorder(bool enable)
        {
            foreach (TreeListColumn column in this.tree.Columns)
            {
                column.OptionsColumn.AllowMove = enable;
            }
        }

        /// <summary>
        /// Empties the list and hides the warning before an interrogation starts.
        /// </summary>
        public void Initialize()
        {
            // Set on every Initialize so that the image indexes AddDevice gives to nodes resolve
            // against the shared 16x16 image list.
            this.tree.SelectImageList = ImageService.ImageList16x16;
            this.tree.Nodes.Clear();
            this.ActivateInterrogationMessage(false);
        }

        /// <summary>
        /// Shows or hides the warning that the listed devices require reconfiguration.
        /// </summary>
        public void ActivateInterrogationMessage(bool activate)
        {
            // The designer gives the label no text, so the text is assigned here on every call,
            // whether the label is being shown or hidden.
            this.interrogationMessageLabel.Text = Resources.IdDevicesThatRequireReconfigurationWarning;
            this.interrogationMessageLabel.Visible = activate;
        }

        public void AddDevice(HardwareDevice device, DeviceResponseStatus status)
        {
            // The values must stay in column order: Item, Id, Type, Status. A null parent makes
            // every device a root node, so the list stays flat. The status text is looked up as
            // "Id" plus the enum value's name, so a value named Ok would read the resource IdOk.
            // GetString returns null when no such resource exists.
            TreeListNode node = this.tree.AppendNode(new object[]
                {
                    device.Name,
                    device.Id,
                    device.DeviceType,
                    Resources.ResourceManager.GetString("Id" + status)
                }, null);
            node.Tag = device;
            // The icon follows the device type. The selected image is given the same index so the
            // icon does not change when the row is selected.
            node.ImageIndex = ImageService.GetImageIndex(device.DeviceType);
            node.SelectImageIndex = node.ImageIndex;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.interrogationMessageLabel = new System.Windows.Forms.Label();
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // interrogationMessageLabel
            // 
            this.interrogationMessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.interrogationMessageLabel.ForeColor = System.Drawing.Color.Red;
            this.interrogationMessageLabel.Name = "interrogationMessageLabel";
            this.interrogationMessageLabel.Size = new System.Drawing.Size(939, 20);
            this.interrogationMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.interrogationMessageLabel.Visible = false;
            // 
            // tree
            // 
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItem,
            this.colId,
            this.colType,
            this.colStatus});
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.TabIndex = 0;
            // 
            // colItem
            // 
            this.colItem.Caption = "IdItem";
            this.colItem.FieldName = "IdItem";
            this.colItem.MinWidth = 50;
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 300;
            // 
            // colId
            // 
            this.colId.Caption = "IdId";
            this.colId.FieldName = "IdId";
            this.colId.MinWidth = 30;
            this.colId.Name = "colId";
            this.colId.Visible = true;
            this.colId.VisibleIndex = 1;
            this.colId.Width = 40;
            // 
            // colType
            // 
            this.colType.Caption = "IdType";
            this.colType.FieldName = "IdType";
            this.colType.MinWidth = 50;
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 2;
            this.colType.Width = 80;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "IdStatus";
            this.colStatus.FieldName = "IdStatus";
            this.colStatus.MinWidth = 100;
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            this.colStatus.Width = 200;
            // 
            // InterrogationResultsTreeViewDevEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.interrogationMessageLabel);
            this.Name = "InterrogationResultsTreeViewDevEx";
            this.Size = new System.Drawing.Size(939, 383);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
