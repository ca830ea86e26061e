/*
 * Lists each audio file an import rejected, with a readable reason, and closes with OK from its
 * only button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Teltetia.Resource;

namespace Teltetia.Gui.AudioFiles
{
    /// <summary>
    /// Lists the audio files an import rejected, each with the reason.
    /// </summary>
    public class AudioFileAdditionResultsDialog : BaseWindowView
    {
        private ListView listView;
        private List<InvalidAudioFile> invalidAudioFiles = new List<InvalidAudioFile>();

        public AudioFileAdditionResultsDialog()
        {
            InitializeComponent();
        }

        public List<InvalidAudioFile> InvalidAudioFiles
        {
            get { return invalidAudioFiles; }
            set
            {
                invalidAudioFiles = value;
                // The rows are cleared first, so each assignment replaces the list's contents
                // instead of adding to them.
                listView.Items.Clear();
                foreach (InvalidAudioFile invalidAudioFile in value)
                {
                    // Each row fills the two columns made in InitializeComponent: the full path,
                    // then the text from GetReasonText.
                    listView.Items.Add(new ListViewItem(new string[] { invalidAudioFile.FilenameAndPath, GetReasonText(invalidAudioFile) }));
                }
            }
        }

        /// <summary>
        /// Maps each reason to its resource text. Only Length formats a value in, the file's
        /// MaxSeconds. Any reason without a case shows its enum name.
        /// </summary>
        public static string GetReasonText(InvalidAudioFile invalidAudioFile)
        {
            switch (invalidAudioFile.InvalidReason)
            {
                case InvalidAudioFileReasons.WaveFileType:
                    return Resources.IdWaveFileType;
                case InvalidAudioFileReasons.Length:
                    return string.Format(Resources.IdFileIsTooLong, invalidAudioFile.MaxSeconds);
                case InvalidAudioFileReasons.FileNameOrFolderHasUnsupportedCharacters:
                    return Resources.IdFileOrFolderHasUnsupportedCharacters;
                case InvalidAudioFileReasons.FileIsCorrupt:
                    return Resources.IdFileIsCorrupt;
                case InvalidAudioFileReasons.NormalisationWouldCauseClipping:
                    return Resources.IdNormalisationWouldCauseClipping;
                case InvalidAudioFileReasons.FileFormatting:
                    return Resources.IdFileFormatting;
                default:
                    return invalidAudioFile.InvalidReason.ToString();
            }
        }

        /// <summary>
        /// The list is added before the label and button, and docking runs from the last added
        /// child. So the label takes the top 40 px, the button the bottom, and the list fills the
        /// rest. Enter and Esc both press the button, which returns OK.
        /// </summary>
        private void InitializeComponent()
        {
            Label label = new Label();
            listView = new ListView();
            Button closeButton = new Button();
            SuspendLayout();
            label.Dock = DockStyle.Top;
            label.Height = 40;
            label.Text = "IdInvalidAudioFilesWereDetected";
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.Columns.Add("IdFile", 420);
            listView.Columns.Add("IdReason", 220);
            closeButton.Text = "IdClose";
            closeButton.Dock = DockStyle.Bottom;
            closeButton.DialogResult = DialogResult.OK;
            Controls.Add(listView);
            Controls.Add(label);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(660, 320);
            Padding = new Padding(8);
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.IdAudioFiles;
            ResumeLayout(false);
        }
    }
}
