namespace Teltetia.Gui.Controls
{
    partial class SimpleBackgroundSourceSelectionPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Label backgroundSourceLabel;
        private System.Windows.Forms.ComboBox backgroundSourceComboBox;
        private ZoneCheckTree uxpZoneCheckTree;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.backgroundSourceComboBox = new System.Windows.Forms.ComboBox();
            this.backgroundSourceLabel = new System.Windows.Forms.Label();
            this.uxpZoneCheckTree = new ZoneCheckTree();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.backgroundSourceComboBox);
            this.splitContainer.Panel1.Controls.Add(this.backgroundSourceLabel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.uxpZoneCheckTree);
            this.splitContainer.Size = new System.Drawing.Size(379, 395);
            this.splitContainer.SplitterDistance = 35;
            this.splitContainer.TabIndex = 1;
            // 
            // backgroundSourceComboBox
            // 
            this.backgroundSourceComboBox.DisplayMember = "DisplayName";
            this.backgroundSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.backgroundSourceComboBox.FormattingEnabled = true;
            this.backgroundSourceComboBox.Location = new System.Drawing.Point(124, 7);
            this.backgroundSourceComboBox.Name = "backgroundSourceComboBox";
            this.backgroundSourceComboBox.Size = new System.Drawing.Size(240, 21);
            this.backgroundSourceComboBox.TabIndex = 4;
            this.backgroundSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // backgroundSourceLabel
            // 
            this.backgroundSourceLabel.AutoSize = true;
            this.backgroundSourceLabel.Location = new System.Drawing.Point(10, 10);
            this.backgroundSourceLabel.Name = "backgroundSourceLabel";
            this.backgroundSourceLabel.Size = new System.Drawing.Size(108, 13);
            this.backgroundSourceLabel.TabIndex = 1;
            this.backgroundSourceLabel.Text = "IdBackgroundSource";
            // 
            // uxpZoneCheckTree
            // 
            this.uxpZoneCheckTree.DebugName = "Scheduler: Background Event";
            this.uxpZoneCheckTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpZoneCheckTree.Location = new System.Drawing.Point(0, 0);
            this.uxpZoneCheckTree.Name = "uxpZoneCheckTree";
            this.uxpZoneCheckTree.Size = new System.Drawing.Size(379, 356);
            this.uxpZoneCheckTree.TabIndex = 0;
            this.uxpZoneCheckTree.Text = "zoneCheckedTreeControl1";
            this.uxpZoneCheckTree.ZoneCheckChanged += new DevExpress.XtraTreeList.NodeEventHandler(this.OnNodeChecked);
            // 
            // SimpleBackgroundSourceSelectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "SimpleBackgroundSourceSelectionPanel";
            this.Size = new System.Drawing.Size(379, 395);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
