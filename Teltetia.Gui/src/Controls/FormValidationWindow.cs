/*
 * Displays the given validation messages in a list under a header, and the OK and Cancel buttons
 * close it with their DialogResult; Cancel stays hidden until IsWarning is set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Lists the messages that stopped (or, as a warning, question) the saving of a dialog's
    /// settings. As an error window it only has OK; as a warning (IsWarning) it also has Cancel,
    /// and OK goes ahead despite the warnings.
    /// </summary>
    public class FormValidationWindow : BaseWindowView
    {
        private Label headerLabel;
        private ListBox messageListBox;
        private Button okButton;
        private Button cancelButton;
        private bool isWarning;

        public FormValidationWindow(List<string> messages)
        {
            InitializeComponent();
            // The messages are copied in once, so later changes to the caller's list are not
            // shown.
            messageListBox.Items.AddRange(messages.ToArray());
        }

        public bool IsWarning
        {
            get { return isWarning; }
            set
            {
                isWarning = value;
                cancelButton.Visible = value;
                headerLabel.Text = value ? Resource.Resources.IdValidationConfigWindowWarning : Resource.Resources.IdFailedValidationMsg;
            }
        }

        /// <summary>
        /// The header text set here is replaced when IsWarning is set.
        /// </summary>
        private void InitializeComponent()
        {
            headerLabel = new Label();
            messageListBox = new ListBox();
            okButton = new Button();
            cancelButton = new Button();
            Panel buttonPanel = new Panel();
            SuspendLayout();
            headerLabel.Dock = DockStyle.Top;
            headerLabel.Height = 32;
            headerLabel.Text = "IdFailedValidationMsg";
            messageListBox.Dock = DockStyle.Fill;
            messageListBox.HorizontalScrollbar = true;
            okButton.Text = "IdOK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(412, 8, 80, 23);
            okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.Text = "IdCancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(498, 8, 80, 23);
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.Visible = false;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Size = new Size(590, 40);
            buttonPanel.Controls.Add(okButton);
            buttonPanel.Controls.Add(cancelButton);
            Controls.Add(messageListBox);
            Controls.Add(headerLabel);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(590, 300);
            Padding = new Padding(8);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "IdValidationWindow";
            ResumeLayout(false);
        }
    }
}
