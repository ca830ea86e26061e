namespace Teltetia.Gui.Controls
{
    partial class NurseCallSequenceElementPanel
    {
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label elementLabel;
        protected System.Windows.Forms.PictureBox closeButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NurseCallSequenceElementPanel));
            this.elementLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.SuspendLayout();
            // 
            // elementLabel
            // 
            this.elementLabel.AutoSize = true;
            this.elementLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elementLabel.Location = new System.Drawing.Point(3, 3);
            this.elementLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.elementLabel.Name = "elementLabel";
            this.elementLabel.Size = new System.Drawing.Size(28, 13);
            this.elementLabel.TabIndex = 0;
            this.elementLabel.Text = "Text";
            this.elementLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.elementLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.BackColor = System.Drawing.Color.White;
            this.closeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
            this.closeButton.Location = new System.Drawing.Point(115, 3);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(12, 12);
            this.closeButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.closeButton.TabIndex = 9;
            this.closeButton.TabStop = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // NurseCallSequenceElementPanel
            // 
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.elementLabel);
            this.MinimumSize = new System.Drawing.Size(130, 0);
            this.Name = "NurseCallSequenceElementPanel";
            this.Size = new System.Drawing.Size(130, 45);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
