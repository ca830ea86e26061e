/*
 * Shows the lines NetworkServiceConsole publishes in a scrolling multiline text box, with a Clear
 * Log button above it. Lines may arrive on any thread, and each one is marshalled to the UI thread
 * before it is appended. The console subscription made in the constructor is removed in Dispose.
 */
using System;
using System.Windows.Forms;
using Teltetia.Network;

namespace Teltetia.Gui.Controls
{
    public class NetworkLogViewer : UserControl
    {
        private delegate void StringLogger(string s);

        private System.ComponentModel.IContainer components;
        private TextBox consoleTextbox;
        private Panel panel1;
        private Button clearLogButton;

        public NetworkLogViewer()
        {
            InitializeComponent();
            NetworkServiceConsole.NewConsoleOutput += DisplayText;
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            NetworkServiceConsole.NewConsoleOutput -= DisplayText;
        }


        /// <summary>
        /// Re-posts itself through BeginInvoke when called off the UI thread, then appends the line
        /// with a CRLF ending.
        /// </summary>
        private void DisplayText(string s)
        {
            if(consoleTextbox.InvokeRequired)
            {
                consoleTextbox.BeginInvoke(new StringLogger(DisplayText), new object[] {s});
                return;
            }
            consoleTextbox.AppendText(s + "\r\n");
        }

        /// <summary>
        /// Clears only what is shown; lines published later are still appended.
        /// </summary>
        private void OnClearLogButtonClicked(object sender, System.EventArgs e)
        {
            consoleTextbox.Text = string.Empty;
        }

        /// <summary>
        /// Layout: a panel docked at the top holds the button anchored to the right, and the text
        /// box fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.consoleTextbox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.clearLogButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // consoleTextbox
            // 
            this.consoleTextbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.consoleTextbox.Location = new System.Drawing.Point(0, 31);
            this.consoleTextbox.Multiline = true;
            this.consoleTextbox.Name = "consoleTextbox";
            this.consoleTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.consoleTextbox.Size = new System.Drawing.Size(648, 456);
            this.consoleTextbox.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.clearLogButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(648, 31);
            this.panel1.TabIndex = 1;
            // 
            // clearLogButton
            // 
            this.clearLogButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.clearLogButton.Location = new System.Drawing.Point(570, 3);
            this.clearLogButton.Name = "clearLogButton";
            this.clearLogButton.Size = new System.Drawing.Size(75, 23);
            this.clearLogButton.TabIndex = 0;
            this.clearLogButton.Text = "Clear Log";
            this.clearLogButton.UseVisualStyleBackColor = true;
            this.clearLogButton.Click += new System.EventHandler(this.OnClearLogButtonClicked);
            // 
            // NetworkLogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.consoleTextbox);
            this.Controls.Add(this.panel1);
            this.Name = "NetworkLogViewer";
            this.Size = new System.Drawing.Size(648, 487);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
