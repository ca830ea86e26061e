using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Asks whether a file in the audio file repository is replaced by the one being imported
    /// (ImportBundleCommand): Yes replaces, No keeps, Cancel stops the import; the decision can be
    /// kept for the files that follow.
    /// </summary>
    public class ConfirmFileReplaceDialog : BaseWindowView
    {
        private Label questionLabel;
        private Label fileLabel;
        private Label originalLabel;
        private Label replacementLabel;
        private CheckBox rememberCheckBox;
        private Button yesButton;
        private Button noButton;
        private Button cancelButton;
        private string originalFileSize = string.Empty;
        private string originalFileProperties = string.Empty;
        private string replacementFileSize = string.Empty;
        private string replacementFileProperties = string.Empty;

        public ConfirmFileReplaceDialog(string filenameAndRelativePath)
        {
            InitializeComponent();
            fileLabel.Text = filenameAndRelativePath;
        }

        public string OriginalFileSize
        {
            get { return originalFileSize; }
            set { originalFileSize = value; originalLabel.Text = originalFileSize + Environment.NewLine + originalFileProperties; }
        }

        public string OriginalFileProperties
        {
            get { return originalFileProperties; }
            set { originalFileProperties = value; originalLabel.Text = originalFileSize + Environment.NewLine + originalFileProperties; }
        }

        public string ReplacementFileSize
        {
            get { return replacementFileSize; }
            set { replacementFileSize = value; replacementLabel.Text = replacementFileSize + Environment.NewLine + replacementFileProperties; }
        }

        public string ReplacementFileProperties
        {
            get { return replacementFileProperties; }
            set { replacementFileProperties = value; replacementLabel.Text = replacementFileSize + Environment.NewLine + replacementFileProperties; }
        }

        public bool RememberDecisionForFuture
        {
            get { return rememberCheckBox.Checked; }
        }

        private void InitializeComponent()
        {
            this.questionLabel = new Label();
            this.fileLabel = new Label();
            this.originalLabel = new Label();
            this.replacementLabel = new Label();
            this.rememberCheckBox = new CheckBox();
            this.yesButton = new Button();
            this.noButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.questionLabel.SetBounds(12, 12, 400, 18);
            this.questionLabel.Text = "IdWouldYouLikeToReplaceTheExistingFile";
            this.fileLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.fileLabel.SetBounds(12, 34, 400, 18);
            this.originalLabel.SetBounds(12, 60, 400, 34);
            this.replacementLabel.SetBounds(12, 100, 400, 34);
            this.rememberCheckBox.SetBounds(12, 140, 400, 20);
            this.rememberCheckBox.Text = "Do this for all remaining files";
            this.yesButton.DialogResult = DialogResult.Yes;
            this.yesButton.SetBounds(175, 170, 75, 23);
            this.yesButton.Text = "IdYes";
            this.noButton.DialogResult = DialogResult.No;
            this.noButton.SetBounds(256, 170, 75, 23);
            this.noButton.Text = "IdNo";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.SetBounds(337, 170, 75, 23);
            this.cancelButton.Text = "IdCancel";
            this.AcceptButton = this.yesButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(424, 205);
            this.Controls.AddRange(new Control[] { this.questionLabel, this.fileLabel, this.originalLabel, this.replacementLabel, this.rememberCheckBox, this.yesButton, this.noButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IdConfirmFileReplace";
            this.ResumeLayout(false);
        }
    }
}
