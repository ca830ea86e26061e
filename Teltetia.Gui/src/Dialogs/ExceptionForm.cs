/*
 * Shows an exception's message and builds a plain-text report once, at construction, that the user
 * can open in a message box through the link or copy to the clipboard. The report lists the
 * product version, the form's creation time, the outer exception's message, source, stack trace
 * and target, and the message of each inner exception. The Quit, Continue and Send buttons close
 * the form with the Abort, Ignore and OK results.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
	public class ExceptionForm : BaseWindowView
	{
        private System.Exception exception;
        private string moreInfo;

		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label laInfo;
		private System.Windows.Forms.LinkLabel laMoreInfo;
		private System.Windows.Forms.Button btnCopy;
		private System.ComponentModel.IContainer components;

        public ExceptionForm()
        {
            InitializeComponent();
        }

		/// <summary>
		/// With a null exception, the report stays null and the info label keeps its designer text.
		/// </summary>
		public ExceptionForm(Exception exception):this()
		{
            this.exception = exception;
            laMoreInfo.Visible = true;
            btnSend.Visible = false;

            if (exception != null)
            {
                // The exception field is assigned above because GetMoreInformation reads it.
                moreInfo = GetMoreInformation();
                laInfo.Text = exception.Message;
            }
        }

        private void ClipboardClick(object sender, EventArgs e)
        {
            // Re-posts the click to the form's thread when called from elsewhere.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(ClipboardClick), new object[] { sender, e });
                return;
            }

            try
            {
                // Passing true keeps the text on the clipboard after the application exits. A null
                // report makes SetDataObject throw ArgumentNullException, handled below.
                System.Windows.Forms.Clipboard.SetDataObject(moreInfo, true);
                MessageBox.Show(this, Resources.IdReportCopiedToClipboard);
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show(this, Resources.IdReportFailedToClipboard);
            }
            catch (System.Threading.ThreadStateException)
            {
                // Raised when the calling thread is not in single-threaded apartment mode.
                MessageBox.Show(this, Resources.IdReportFailedToClipboard);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // Raised when the clipboard cannot be opened, for example while another process
                // holds it.
                MessageBox.Show(this, Resources.IdReportFailedToClipboard);
            }
        }

        private string GetMoreInformation()
        {
            StringBuilder str = new StringBuilder();

            str.AppendFormat("Version: {0}", Application.ProductVersion);
            str.Append(Environment.NewLine);
            str.AppendFormat("Stamp: {0} {1}", now.ToShortDateString(), now.ToShortTimeString());
            str.Append(Environment.NewLine);
            str.AppendFormat("Outer Exception Message: {0}", exception.Message);
            str.Append(Environment.NewLine);
            str.AppendFormat("Outer Exception Source: {0}", exception.Source);
            str.Append(Environment.NewLine);
            str.AppendFormat("Outer Exception Trace: {0}", exception.StackTrace);
            str.Append(Environment.NewLine);
            str.AppendFormat("Outer Exception Target: {0}", exception.TargetSite);
            str.Append(Environment.NewLine);
            if (exception.InnerException != null)
            {
                str.Append("Inner Exception:");
                str.Append(Environment.NewLine);
                // Walks the whole chain of inner exceptions, writing one message per line.
                for (Exception innerExcp = exception.InnerException; innerExcp != null; innerExcp = innerExcp.InnerException)
                {
                    str.Append(innerExcp.Message);
                    str.Append(Environment.NewLine);
                }
            }
            // Ends the report with a separator line of 100 dashes.
            str.Append('-', 100);

            return str.ToString();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the report's stamp is the time
        /// the form was created, not the time of the click.
        /// </summary>
        private DateTime now = DateTime.Now;

        private void MoreInfoLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shown without an owner, unlike the clipboard messages.
            MessageBox.Show(moreInfo);
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.laInfo = new System.Windows.Forms.Label();
            this.laMoreInfo = new System.Windows.Forms.LinkLabel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnQuit.Location = new System.Drawing.Point(452, 173);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 23);
            this.btnQuit.TabIndex = 4;
            this.btnQuit.Text = "Quit";
            this.btnQuit.UseVisualStyleBackColor = true;
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnContinue.Enabled = false;
            this.btnContinue.Location = new System.Drawing.Point(290, 173);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Visible = false;
            // 
            // btnSend
            // 
            this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(371, 173);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IdExceptionOccurred";
            // 
            // laInfo
            // 
            this.laInfo.Location = new System.Drawing.Point(9, 34);
            this.laInfo.Name = "laInfo";
            this.laInfo.Size = new System.Drawing.Size(518, 61);
            this.laInfo.TabIndex = 7;
            this.laInfo.Text = "...";
            // 
            // laMoreInfo
            // 
            this.laMoreInfo.LinkArea = new System.Windows.Forms.LinkArea(37, 11);
            this.laMoreInfo.Location = new System.Drawing.Point(12, 115);
            this.laMoreInfo.Name = "laMoreInfo";
            this.laMoreInfo.Size = new System.Drawing.Size(515, 44);
            this.laMoreInfo.TabIndex = 10;
            this.laMoreInfo.Text = "IdExceptionRequest";
            this.laMoreInfo.UseCompatibleTextRendering = true;
            this.laMoreInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MoreInfoLinkClicked);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(12, 173);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(112, 23);
            this.btnCopy.TabIndex = 11;
            this.btnCopy.Text = "Copy to Clipboard";
            this.btnCopy.Click += new System.EventHandler(this.ClipboardClick);
            // 
            // ExceptionForm
            // 
            this.AcceptButton = this.btnSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btnContinue;
            this.ClientSize = new System.Drawing.Size(539, 204);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.laInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.laMoreInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionForm";
            this.Text = "Application Exception";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
