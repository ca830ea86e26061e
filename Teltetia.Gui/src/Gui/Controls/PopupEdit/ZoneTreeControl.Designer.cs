namespace Teltetia.Gui.Controls.PopupEdit
{
    using DevExpress.XtraTreeList.Nodes;
    using Teltetia.Gui.Controls;

    /// <summary>
    /// Zone tree control in which the zone button's associated zones are selected.
    /// </summary>
    public partial class ZoneTreeControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.tree = new CheckedTreeControlDevEx();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            //
            // tree
            //
            this.tree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.OnZoneTreeAfterCheckNode);
            //
            // ZoneTreeControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Name = "ZoneTreeControl";
            this.Size = new System.Drawing.Size(237, 195);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CheckedTreeControlDevEx tree;
    }
}
