using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    partial class DialogButtons
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.FlowLayoutPanel paLayout;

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
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.paLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.paLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(181, 7);
            this.btnOk.Name = "btnOK";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "IdOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(262, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "IdCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(343, 7);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "IdApply";
            this.btnApply.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(424, 7);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "IdHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // paLayout
            // 
            this.paLayout.AutoSize = true;
            this.paLayout.Controls.Add(this.btnHelp);
            this.paLayout.Controls.Add(this.btnApply);
            this.paLayout.Controls.Add(this.btnCancel);
            this.paLayout.Controls.Add(this.btnOk);
            this.paLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paLayout.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.paLayout.Location = new System.Drawing.Point(0, 0);
            this.paLayout.Name = "paLayout";
            this.paLayout.Padding = new System.Windows.Forms.Padding(4);
            this.paLayout.Size = new System.Drawing.Size(510, 37);
            this.paLayout.TabIndex = 4;
            this.paLayout.WrapContents = false;
            // 
            // DialogButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paLayout);
            this.Name = "DialogButtons";
            this.Size = new System.Drawing.Size(510, 37);
            this.paLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
