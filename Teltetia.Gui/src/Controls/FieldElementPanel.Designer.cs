namespace Teltetia.Gui.Controls
{
    partial class FieldElementPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox fieldList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.fieldList = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.SuspendLayout();
            // 
            // fieldList
            // 
            this.fieldList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldList.FormattingEnabled = true;
            this.fieldList.Location = new System.Drawing.Point(3, 21);
            this.fieldList.Name = "fieldList";
            this.fieldList.Size = new System.Drawing.Size(124, 21);
            this.fieldList.TabIndex = 3;
            this.fieldList.SelectedIndexChanged += new System.EventHandler(this.OnFieldListSelectedIndexChanged);
            // 
            // FieldElementPanel
            // 
            this.Controls.Add(this.fieldList);
            this.MinimumSize = new System.Drawing.Size(110, 45);
            this.Name = "FieldElementPanel";
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.fieldList, 0);
            this.Controls.SetChildIndex(this.elementLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
