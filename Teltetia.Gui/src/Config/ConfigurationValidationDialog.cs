/*
 * Builds a window with a results tree filling the space above a bottom strip of two buttons. The
 * tree loads its results once, when the window is built. The validate button only passes its click
 * on through ValidateButtonClick, and the close button closes the window.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Views;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Modeless window, owned by the main window, that shows the results of the last project
    /// validation. Validate asks the owner of ValidateButtonClick to validate again and reload
    /// the tree.
    /// </summary>
    public class ConfigurationValidationDialog : BaseWindowView
    {
        private ValidationResultsTreeView validationResultsTreeView;
        private Panel buttonPanel;
        private Button validateButton;
        private Button closeButton;

        public ConfigurationValidationDialog()
        {
            // This must run first, since the tree field stays null until InitializeComponent
            // creates it.
            InitializeComponent();
            validationResultsTreeView.LoadValidationResults();
        }

        /// <summary>
        /// Raised with this dialog as sender when the user asks for a new validation.
        /// </summary>
        public event EventHandler ValidateButtonClick;

        public ValidationResultsTreeView TreeView
        {
            get { return validationResultsTreeView; }
        }

        private void OnValidateButtonClick(object sender, EventArgs e)
        {
            // With no handler attached, a click on the validate button does nothing.
            if (ValidateButtonClick != null)
            {
                ValidateButtonClick(this, e);
            }
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The tree is added before the bottom-docked panel, so the panel takes its strip first and
        /// the filled tree gets the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.validationResultsTreeView = new Teltetia.Gui.Views.ValidationResultsTreeView();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.validateButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // validationResultsTreeView
            // 
            this.validationResultsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.validationResultsTreeView.Name = "validationResultsTreeView";
            this.validationResultsTreeView.ResultOfLastValidationMessage = Teltetia.Resource.Resources.IdValidateConfiguration;
            this.validationResultsTreeView.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.validateButton);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(800, 35);
            // 
            // validateButton
            // 
            this.validateButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.validateButton.Location = new System.Drawing.Point(632, 6);
            this.validateButton.Name = "validateButton";
            this.validateButton.Size = new System.Drawing.Size(75, 23);
            this.validateButton.TabIndex = 1;
            this.validateButton.Text = "IdValidate";
            this.validateButton.UseVisualStyleBackColor = true;
            this.validateButton.Click += new System.EventHandler(this.OnValidateButtonClick);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Location = new System.Drawing.Point(713, 6);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "IdClose";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClick);
            // 
            // ConfigurationValidationDialog
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.validationResultsTreeView);
            this.Controls.Add(this.buttonPanel);
            this.Name = "ConfigurationValidationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdValidateConfiguration";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
