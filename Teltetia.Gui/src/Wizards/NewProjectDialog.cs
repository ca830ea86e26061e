/*
 * Collects the settings for a new project in a modal dialog: the project folder, universe name,
 * initial world name, whether to create a subfolder, and a network interface. The constructor
 * builds the controls and then fills them from application settings and resource defaults. When
 * the user confirms with OK, closing is cancelled until ValidateFormDetails passes. The caller
 * then reads the result through the public properties, which trim the text boxes and, for
 * ProjectPath, apply the subfolder choice. The dialog creates no files or folders itself.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Resource;

namespace Teltetia.Gui.Wizards
{
    /// <summary>
    /// Dialog used for initialising a new project.
    /// </summary>
	public class NewProjectDialog : BaseWindowView
	{
        #region Public Methods

        public NewProjectDialog()
		{
            // Must run before LayoutControl, because LayoutControl writes to text boxes and the
            // adapter control that only exist once this has created them.
            InitializeComponent();
            LayoutControl(); 
		}

        #endregion

        #region Members

        /// <summary>
        /// The full path to the project directory.
        /// </summary>
        public string ProjectPath
        {
            get
            {
                // The dialog creates no folder here; it only builds the path the caller should
                // use.
                string projectDirectory;

                if ( this.CreateDirectoryForProject == true )
                {
                    // With the box ticked, location "C:\Proj" and universe "Alpha" give
                    // "C:\Proj\Alpha"; unticked gives "C:\Proj".
                    projectDirectory = Path.Combine ( this.projectLocationTextBox.Text.Trim(),
                                                      UniverseName );
                }
                else
                {
                    projectDirectory = this.projectLocationTextBox.Text.Trim();
                }
                
                return projectDirectory;

            }
        }

        /// <summary>
        /// The name given for the new universe.
        /// </summary>
        public string UniverseName
        {
            // Trimmed, so leading or trailing spaces never reach the folder or file name built
            // from it.
            get { return this.universeTextBox.Text.Trim(); }
        }
        /// <summary>
        /// The name given for the initial world.
        /// </summary>
        public string WorldName
        {
            get { return this.worldTextBox.Text.Trim(); }
        }
        /// <summary>
        /// True if a directory must be created for the project.
        /// </summary>
        public bool CreateDirectoryForProject
        {
            // The designer ticks this box by default, so ProjectPath appends the universe name
            // unless the user unticks it.
            get { return this.createFolderCheckbox.Checked; }
        }
        /// <summary>
        /// Gets the multicast network interface that is selected.
        /// </summary>
        public NetworkInterfaceInfo NetworkInterfaceInfo
        {
            // Reads whatever the adapter control currently has selected, which LayoutControl may
            // have preset from the saved MAC address.
            get { return networkAdapterControl.SelectedCard; }
        }

        #endregion

        #region Internal Implementation

        /// <summary>
        /// Filled by LayoutControl and read by ValidateFormDetails to reject universe and world
        /// names; it is null until LayoutControl has run.
        /// </summary>
        private char[] invalidFileNameChars;
        #region Methods

        /// <summary>
        /// Initial layout.
        /// </summary>
        private void LayoutControl()
        {
            // Layout and Populate form with details.
            invalidFileNameChars = Path.GetInvalidFileNameChars ( );
            // Boxed chars are used because Array.Copy unboxes each element into the char array.
            object[] extraChars = new object[] { '.', ';' };
            // If the platform returns n invalid characters, the array grows to n + 2 so there is
            // room for the extra ones.
            Array.Resize(ref invalidFileNameChars, invalidFileNameChars.Length + extraChars.Length);
            // Copies '.' and ';' into the last two slots, indexes n and n + 1, so names with these
            // characters are rejected as well.
            Array.Copy(extraChars, 0, invalidFileNameChars, invalidFileNameChars.Length - extraChars.Length, extraChars.Length);
            // Without application settings the location box stays empty, and validation will then
            // ask the user for a location.
            if ( SettingsService.ApplicationSettings != null )
            {
                this.projectLocationTextBox.Text = SettingsService.ApplicationSettings.Environment.DefaultProjectLocation;
            }
            // These defaults are selected in full by OnShown, so typing replaces them.
            this.universeTextBox.Text = Resources.IdNewUniverse;
            this.worldTextBox.Text = Resources.IdNewWorld;

            // Runs before the saved card is selected below, so that selection is applied to the
            // prepared control.
            networkAdapterControl.LayoutControl();

            // The result of the selection is ignored here, so a card that is not found does not
            // stop the dialog from opening.
            if ( SettingsService.ApplicationSettings != null )
            {
                // Attempt to use the default interface that was set.
                SelectNetworkCardByMacAddress(SettingsService.ApplicationSettings.Environment.DefaultNicMacAddress);
            }
        }

        /// <summary>
        /// Validates the netails entered obtaining any warning or error
        /// information from the user.
        /// </summary>
        /// <returns>True is all validation passes.</returns>
        private bool ValidateFormDetails()
        {
            /// Validate that we have a project location.
            if ( string.IsNullOrWhiteSpace ( this.projectLocationTextBox.Text ) )
            {
                // Every failed check follows the same pattern: show a message, focus the offending
                // field, and return false so the form stays open.
                MessageService.ShowInformation ( String.Format ( "{0} {1}",
                                                                 Resources.IdPleaseEnterThe,
                                                                 Resources.IdProjectLocation ),
                                                 Resources.IdNewProject );
                projectLocationTextBox.Focus ( );
                return false;
            }

            /// Validate that directory specified exists.
            if ( Directory.Exists ( this.projectLocationTextBox.Text ) == false )
            {
                // The existence test uses the location text exactly as typed, while ProjectPath
                // trims it.
                MessageService.ShowInformation ( String.Format ( Resources.IdFolderDoesNotExist,
                                                                 projectLocationTextBox.Text ),
                                                 Resources.IdNewProject );
                projectLocationTextBox.Focus ( );
                return false;
            }

            /// Validate that we have a universe name
            if ( string.IsNullOrWhiteSpace ( this.universeTextBox.Text ) )
            {
                // The checks run in tab order (location, universe, world), so the user is sent to
                // the first field that fails.
                MessageService.ShowInformation ( String.Format ( "{0} {1}",
                                                                 Resources.IdPleaseEnterThe,
                                                                 Resources.IdUniverseName ),
                                                 Resources.IdNewProject );
                universeTextBox.Focus ( );
                return false;
            }

            // Validate that the universe name does not contain any invalid characters.
            if (universeTextBox.Text.IndexOfAny(invalidFileNameChars) >= 0)
            {
                // The name is quoted in the message, so the user sees exactly which text was
                // rejected.
                MessageService.ShowInformation ( String.Format ( Resources.IdContainsInvalidCharacters,
                                                                 String.Format ( "{0} '{1}'",
                                                                                 Resources.IdUniverseName,
                                                                                 universeTextBox.Text ) ),
                                                 Resources.IdNewProject );
                universeTextBox.Focus();
                return false;
            }
            
            /// Validate that we have a world name
            if ( string.IsNullOrWhiteSpace ( worldTextBox.Text ) )
            {
                MessageService.ShowInformation ( String.Format ( "{0} {1}",
                                                                 Resources.IdPleaseEnterThe,
                                                                 Resources.IdWorldName ),
                                                 Resources.IdNewProject );
                worldTextBox.Focus ( );
                return false;
            }

            // Validate that the world name does not contain any invalid characters.
            if (worldTextBox.Text.IndexOfAny(invalidFileNameChars) >= 0)
            {
                MessageService.ShowInformation ( String.Format ( Resources.IdContainsInvalidCharacters,
                                                                 String.Format ( "{0} '{1}'",
                                                                                Resources.IdWorldName,
                                                                                 worldTextBox.Text ) ),
                                                 Resources.IdNewProject );
                worldTextBox.Focus();
                return false;
            }

            // The project file is named after the universe inside ProjectPath, for example
            // "C:\Proj\Alpha\Alpha.vop" when the subfolder option is ticked.
            string fullProjectName = Path.Combine ( ProjectPath,
                                                    UniverseName + ".vop" );

            // Check whether universe file already exists.
            if ( File.Exists ( fullProjectName ) ) 
            {
                // An existing file is not an error: the user may accept overwriting it, and only a
                // negative answer blocks closing.
                if ( MessageService.AskQuestion ( String.Format ( Resources.IdTheProjectAlreadyExists,
                                                                  fullProjectName ),
                                                  Resources.IdOverwriteExistingProject ) == false )
                {
                    // Focus is left unchanged here, so the user can edit any field to avoid the
                    // clash.
                    return false;
                }
            }

            // All Ok.
            return true;
        }

        /// <summary>
        /// Selects a network card given the MAC address.
        /// </summary>
        /// <param name="macAddress">Address of the card to search for.</param>
        private bool SelectNetworkCardByMacAddress(string macAddress)
        {
            // Returns whether the adapter control accepted the address; the control does the
            // lookup itself.
            return networkAdapterControl.SelectCard ( macAddress );
        }
        
        #endregion

        #region Event Handlers

        /// <summary>
        /// Invoked when the browse button is cliked, normally to determine
        /// the destination folder.
        /// </summary>
        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            // The dialog starts in the typed location when it exists, and otherwise in the
            // projects root directory.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // Set the selected path if it exists else use the default teltetia project directory
            if (Directory.Exists(this.projectLocationTextBox.Text) == true)
            {
                folderBrowserDialog.SelectedPath = this.projectLocationTextBox.Text;
            }
            else
            {
                folderBrowserDialog.SelectedPath = EnvironmentService.TeltetiaProjectsRootDirectory;
            }

            folderBrowserDialog.ShowNewFolderButton = true;

            // The location box changes only on OK, so cancelling keeps the previous text.
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                projectLocationTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Handles validation events and closes the form.
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // The base handler runs first, and validation can then still veto the close by setting
            // Cancel.
            base.OnFormClosing(e);

            // Validation runs only when the form is closing with an OK result, so Cancel and other
            // close reasons always close without checks.
            if (((e.CloseReason == CloseReason.UserClosing) || (e.CloseReason == CloseReason.None)) &&
                (DialogResult == DialogResult.OK))
            {
                // A failed validation cancels the close, leaving the dialog open with the failing
                // field focused.
                e.Cancel = !ValidateFormDetails();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            
            // Done here rather than in the constructor because focus can only be set once the form
            // is visible; selecting the default name lets the first keystroke replace it.
            this.universeTextBox.Focus ( );
            this.universeTextBox.SelectAll ( );
        }

        #endregion

        #endregion

        #region GUI Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only for an explicit Dispose call, which is the only time managed
            // components may be released; the base call then disposes the form and its child
            // controls.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.projectSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.worldTextBox = new System.Windows.Forms.TextBox();
            this.worldLabel = new System.Windows.Forms.Label();
            this.universeTextBox = new System.Windows.Forms.TextBox();
            this.universeLabel = new System.Windows.Forms.Label();
            this.createFolderCheckbox = new System.Windows.Forms.CheckBox();
            this.projectBrowseButton = new System.Windows.Forms.Button();
            this.projectLocationTextBox = new System.Windows.Forms.TextBox();
            this.projectLocationLabel = new System.Windows.Forms.Label();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.networkAdapterControl = new Teltetia.Gui.Controls.NetworkAdapterControl();
            this.fillerPanel1 = new System.Windows.Forms.Panel();
            this.projectSettingsGroupBox.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectSettingsGroupBox
            // 
            this.projectSettingsGroupBox.Controls.Add(this.worldTextBox);
            this.projectSettingsGroupBox.Controls.Add(this.worldLabel);
            this.projectSettingsGroupBox.Controls.Add(this.universeTextBox);
            this.projectSettingsGroupBox.Controls.Add(this.universeLabel);
            this.projectSettingsGroupBox.Controls.Add(this.createFolderCheckbox);
            this.projectSettingsGroupBox.Controls.Add(this.projectBrowseButton);
            this.projectSettingsGroupBox.Controls.Add(this.projectLocationTextBox);
            this.projectSettingsGroupBox.Controls.Add(this.projectLocationLabel);
            this.projectSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.projectSettingsGroupBox.Location = new System.Drawing.Point(8, 4);
            this.projectSettingsGroupBox.Name = "projectSettingsGroupBox";
            this.projectSettingsGroupBox.Size = new System.Drawing.Size(529, 122);
            this.projectSettingsGroupBox.TabIndex = 0;
            this.projectSettingsGroupBox.TabStop = false;
            this.projectSettingsGroupBox.Text = "Project Settings";
            // 
            // worldTextBox
            // 
            this.worldTextBox.Location = new System.Drawing.Point(101, 72);
            this.worldTextBox.MaxLength = 50;
            this.worldTextBox.Name = "worldTextBox";
            this.worldTextBox.Size = new System.Drawing.Size(418, 20);
            this.worldTextBox.TabIndex = 6;
            // 
            // worldLabel
            // 
            this.worldLabel.AutoSize = true;
            this.worldLabel.Location = new System.Drawing.Point(8, 76);
            this.worldLabel.Name = "worldLabel";
            this.worldLabel.Size = new System.Drawing.Size(66, 13);
            this.worldLabel.TabIndex = 5;
            this.worldLabel.Text = "World Name";
            // 
            // universeTextBox
            // 
            this.universeTextBox.Location = new System.Drawing.Point(101, 46);
            this.universeTextBox.MaxLength = 50;
            this.universeTextBox.Name = "universeTextBox";
            this.universeTextBox.Size = new System.Drawing.Size(418, 20);
            this.universeTextBox.TabIndex = 4;
            // 
            // universeLabel
            // 
            this.universeLabel.AutoSize = true;
            this.universeLabel.Location = new System.Drawing.Point(8, 50);
            this.universeLabel.Name = "universeLabel";
            this.universeLabel.Size = new System.Drawing.Size(80, 13);
            this.universeLabel.TabIndex = 3;
            this.universeLabel.Text = "Universe Name";
            // 
            // createFolderCheckbox
            // 
            this.createFolderCheckbox.AutoSize = true;
            this.createFolderCheckbox.Checked = true;
            this.createFolderCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createFolderCheckbox.Location = new System.Drawing.Point(101, 98);
            this.createFolderCheckbox.Name = "createFolderCheckbox";
            this.createFolderCheckbox.Size = new System.Drawing.Size(143, 17);
            this.createFolderCheckbox.TabIndex = 7;
            this.createFolderCheckbox.Text = "IdCreateFolderForProject";
            this.createFolderCheckbox.UseVisualStyleBackColor = true;
            // 
            // projectBrowseButton
            // 
            this.projectBrowseButton.Location = new System.Drawing.Point(494, 19);
            this.projectBrowseButton.Name = "projectBrowseButton";
            this.projectBrowseButton.Size = new System.Drawing.Size(25, 22);
            this.projectBrowseButton.TabIndex = 2;
            this.projectBrowseButton.Text = "...";
            this.projectBrowseButton.UseVisualStyleBackColor = true;
            this.projectBrowseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
            // 
            // projectLocationTextBox
            // 
            this.projectLocationTextBox.Location = new System.Drawing.Point(101, 20);
            this.projectLocationTextBox.Name = "projectLocationTextBox";
            this.projectLocationTextBox.Size = new System.Drawing.Size(387, 20);
            this.projectLocationTextBox.TabIndex = 1;
            // 
            // projectLocationLabel
            // 
            this.projectLocationLabel.AutoSize = true;
            this.projectLocationLabel.Location = new System.Drawing.Point(8, 24);
            this.projectLocationLabel.Name = "projectLocationLabel";
            this.projectLocationLabel.Size = new System.Drawing.Size(84, 13);
            this.projectLocationLabel.TabIndex = 0;
            this.projectLocationLabel.Text = "Project Location";
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = true;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 282);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(545, 37);
            this.dialogButtons.TabIndex = 1;
            this.dialogButtons.VisibleButtons = ((Teltetia.Gui.Controls.StandardButtons)((Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel)));
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.networkAdapterControl);
            this.mainPanel.Controls.Add(this.fillerPanel1);
            this.mainPanel.Controls.Add(this.projectSettingsGroupBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.mainPanel.Size = new System.Drawing.Size(545, 282);
            this.mainPanel.TabIndex = 0;
            // 
            // networkAdapterControl
            // 
            this.networkAdapterControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.networkAdapterControl.Location = new System.Drawing.Point(8, 132);
            this.networkAdapterControl.Name = "networkAdapterControl";
            this.networkAdapterControl.Size = new System.Drawing.Size(529, 150);
            this.networkAdapterControl.TabIndex = 2;
            // 
            // fillerPanel1
            // 
            this.fillerPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillerPanel1.Location = new System.Drawing.Point(8, 126);
            this.fillerPanel1.Name = "fillerPanel1";
            this.fillerPanel1.Size = new System.Drawing.Size(529, 6);
            this.fillerPanel1.TabIndex = 1;
            // 
            // NewProjectDialog
            // 
            this.ClientSize = new System.Drawing.Size(545, 319);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.dialogButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProjectDialog";
            this.Text = "IdNewProject";
            this.projectSettingsGroupBox.ResumeLayout(false);
            this.projectSettingsGroupBox.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button projectBrowseButton;
		private System.Windows.Forms.TextBox projectLocationTextBox;
		private System.Windows.Forms.Label projectLocationLabel;
		private System.Windows.Forms.GroupBox projectSettingsGroupBox;
		private System.Windows.Forms.Panel mainPanel;
 		/// <summary>
 		/// Initial state comes from the designer (checked), and CreateDirectoryForProject reads it
 		/// directly.
 		/// </summary>
 		private System.Windows.Forms.CheckBox createFolderCheckbox;
        private System.Windows.Forms.Panel fillerPanel1;
        /// <summary>
        /// Supplies NetworkInterfaceInfo and receives the saved MAC address in LayoutControl.
        /// </summary>
        private Teltetia.Gui.Controls.NetworkAdapterControl networkAdapterControl;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons;
        /// <summary>
        /// Limited to 50 characters by the designer; WorldName returns its trimmed text.
        /// </summary>
        private System.Windows.Forms.TextBox worldTextBox;
		private System.Windows.Forms.Label worldLabel;
		/// <summary>
		/// Also limited to 50 characters, and its trimmed text names both the optional project
		/// subfolder and the .vop file.
		/// </summary>
		private System.Windows.Forms.TextBox universeTextBox;
		private System.Windows.Forms.Label universeLabel;

		#endregion
		#endregion

	}
}
