namespace Teltetia.Gui.Controls
{
    partial class AudiaEditDialog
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
            // base.Dispose runs whether or not the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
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
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.OkCancelApply;
            // 
            // AudiaEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 134);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.uxpPasswordLabel);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.uxpUserLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudiaEditDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdTeltetiaCobraNetInput";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AudiaEditDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// txtName accepts at most 50 characters and txtDescription at most 80. txtName's
        /// TextChanged handler decides whether OK is enabled.
        /// </summary>
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label uxpUserLabel;
        private System.Windows.Forms.TextBox txtDescription;
        /// <summary>
        /// This label shows IdDescription and sits beside txtDescription.
        /// </summary>
        private System.Windows.Forms.Label uxpPasswordLabel;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
    }
}
