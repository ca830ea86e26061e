using System;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Main
{
    /// <summary>
    /// Shows the program's name, version, description and copyright (AboutCommand).
    /// </summary>
    public class AboutForm : BaseWindowView
    {
        private Label productLabel;
        private Label versionLabel;
        private Label descriptionLabel;
        private Label copyrightLabel;
        private Button okButton;

        public AboutForm()
        {
            InitializeComponent();
            productLabel.Text = Resources.IdPagingCreator;
            versionLabel.Text = string.Format("{0} {1}", Resources.IdVersion, AssemblyInfoService.Version);
            descriptionLabel.Text = AssemblyInfoService.Description;
            copyrightLabel.Text = AssemblyInfoService.Copyright;
        }

        /// <summary>
        /// The single OK button is both the accept and the cancel button, so Enter and Esc each
        /// close the form with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.versionLabel = new Label();
            this.descriptionLabel = new Label();
            this.copyrightLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            this.productLabel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.productLabel.SetBounds(12, 12, 330, 24);
            this.versionLabel.SetBounds(12, 44, 330, 18);
            this.descriptionLabel.SetBounds(12, 66, 330, 36);
            this.copyrightLabel.SetBounds(12, 106, 330, 18);
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.SetBounds(267, 134, 75, 23);
            this.okButton.Text = "IdOK";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(354, 169);
            this.Controls.AddRange(new Control[] { this.productLabel, this.versionLabel, this.descriptionLabel, this.copyrightLabel, this.okButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IdAboutPagingCreator";
            this.ResumeLayout(false);
        }
    }
}
