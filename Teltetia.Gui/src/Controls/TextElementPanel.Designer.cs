namespace Teltetia.Gui.Controls
{
    partial class TextElementPanel
    {
        private System.ComponentModel.IContainer components;
        private DialogPopupContainerEdit customText;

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
            this.customText = new DialogPopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // customText
            // 
            this.customText.Location = new System.Drawing.Point(3, 21);
            this.customText.Name = "customText";
            this.customText.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.customText.Size = new System.Drawing.Size(124, 20);
            this.customText.TabIndex = 1;
            // 
            // TextElementPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(127)))));
            this.Controls.Add(this.customText);
            this.MinimumSize = new System.Drawing.Size(110, 45);
            this.Name = "TextElementPanel";
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.elementLabel, 0);
            this.Controls.SetChildIndex(this.customText, 0);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customText.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
