using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Commands.AudioFiles;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using Teltetia.AudioFiles;
using System.Collections.Generic;

namespace Teltetia.Gui.AudioFiles
{
	public partial class AudioFileManagerDialog : BaseWindowView
	{
		#region Constructor

		public AudioFileManagerDialog()
		{
			this.InitializeComponent();
			this.LayoutForm();
            this.Icon = ImageService.GetIcon16x16(@"wavefile.bmp", Color.White);
		}

		#endregion

		#region Private Methods

        private void AttachEventHandlers()
        {
            audioFileTreeList.Tree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnTreeListFocusedNodeChanged);
            audioFileTreeList.Tree.KeyDown += new KeyEventHandler(OnTreeKeyDown);

            audioFileTreeList.AttachEventHandlers();

            wavePlayerControl.Player.PlayStarted += new EventHandler(OnPlayStarted);
            wavePlayerControl.Player.PlayCompleted += new EventHandler(OnPlayCompleted);
        }

		private void LayoutForm()
		{
			// Populate wavefile type combo box
			this.audioFileTypeComboBox.DisplayMember = "Text";
			this.audioFileTypeComboBox.ValueMember = "Value";

			List<EnumComboBoxItem<AudioFileTypes>> dataSource = new List<EnumComboBoxItem<AudioFileTypes>>(EnumComboBoxItem<AudioFileTypes>.GetComboBoxArray());

			// Pause and TTSGeneratedAudioFile are taken out of the list so users cannot pick
			// them. Find returns null when a value is absent, and removing null is harmless.
			EnumComboBoxItem<AudioFileTypes> itemToRemove1 = dataSource.Find(match => { return (match.Value == AudioFileTypes.Pause); });
			EnumComboBoxItem<AudioFileTypes> itemToRemove2 = dataSource.Find(match => { return match.Value == AudioFileTypes.TTSGeneratedAudioFile; });

			dataSource.Remove(itemToRemove1);
			dataSource.Remove(itemToRemove2);

			// A type that stands under two names comes once, with the text of the name it is declared with.
			dataSource = dataSource.FindAll(item => dataSource.Find(match => match.Value.Equals(item.Value)) == item).ConvertAll(item => new EnumComboBoxItem<AudioFileTypes>(item.Value,
				Resources.ResourceManager.GetString("Id" + Array.Find(typeof(AudioFileTypes).GetFields(), field => field.IsLiteral && field.GetValue(null).Equals(item.Value)).Name, Resources.Culture)));

			this.audioFileTypeComboBox.DataSource = dataSource;

            this.helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            this.helpProvider.SetHelpKeyword(this, "Audio File Manager");

			Bitmap helpButtonImage = ImageService.GetBitmap24x24("Help_24.bmp");
			if (helpButtonImage != null)
			{
				helpButtonImage.MakeTransparent(Color.Magenta);
				this.helpButton.Image = helpButtonImage;
			}

            // The repository state is set before handlers are attached, so the first summary is
            // shown without any tree events firing.
            this.SetStateOfAudioFileRepository();

            audioFileTreeList.TextColumn.Visible = false;

            // Checking the box here fires CheckedChanged, which enables the level controls that
            // the designer leaves disabled.
            normaliseEnabledCheckBox.Checked = true;

            wavePlayerControl.Enabled = false;

            this.AttachEventHandlers();
		}

		#endregion

		#region Public Methods

		public void ReleaseEventHandlers()
		{
			audioFileTreeList.ReleaseEventHandlers();
		}

		#endregion

		#region Private Properties

		private AudioFileTypes SelectedWavefileType
		{
			// SelectedValue is cast directly, so this is only valid once the combo box has a
			// selection. The handler below checks for null before calling it.
			get { return ((AudioFileTypes)this.audioFileTypeComboBox.SelectedValue); }
		}

		#endregion

		#region Private Methods

        /// <summary>
        /// Update the controls on this dialog to reflect the state of the audio file
        /// repository.  If the controls have already been laid-out then all we need to
        /// do is populate the summary information.
        /// </summary>
        /// <remarks>
        /// The state of the audio file repository depends on whether or not all of the 
        /// audio files referenced in the project are present and valid in the repository.
        /// It is possible that the audio file repository is completely local but missing
        /// one or more files.  In this case the repository is considered invalid because
        /// it cannot provide the complete set of audio files required.
        /// 
        /// If there are audio files in the repository but some audio files could not be
        /// verified as being present in the repository then we won't know if the repository
        /// has a complete set of audio files until we connect to the online service and
        /// verify that we cannot find the files online.  We perform that search in the background
        /// after we have located those files that are present in the repository.
        /// </remarks>
        private void SetStateOfAudioFileRepository()
        {
            // The checks run in priority order. No project comes first, then missing files, then
            // files found only online, and finally fully local.
            if (Project.Universe == null)
            {
                this.headerLabel.Text = Resources.IdAudioFileRepositoryStateUnknown;
                this.summaryLabel.Text = Resources.IdTheStateOfTheAudioFileRepositoryCannotBeDeterminedUntilAProjectIsOpened;
                this.repositoryStateImage.Image = ImageService.GetBitmap44x44(("LiveControlChange_44.png"));
            }
            else if (AudioFileService.ContainsMissingAudioFiles)
            {
                this.headerLabel.Text = Resources.IdAudioFilesMissingFromRepository;
                this.summaryLabel.Text = Resources.IdThereAreAudioFilesInTheProjectThatCannotBeFoundOnline;
                this.repositoryStateImage.Image = ImageService.GetBitmap44x44(("ConfigurationChange_44.png"));
            }
            else if (AudioFileService.ContainsRemoteOnlyAudioFiles)
            {
                this.headerLabel.Text = Resources.IdAudioFileRepositoryIsValid;
                this.summaryLabel.Text = Resources.IdSomeAudioFilesAreNotInTheRepositoryButHaveBeenFoundOnline;
                this.repositoryStateImage.Image = ImageService.GetBitmap44x44(("LiveControlChange_44.png"));
            }
            else
            {
                this.headerLabel.Text = Resources.IdAudioFileRepositoryIsStoredLocally;
                this.summaryLabel.Text = Resources.IdAllAudioFilesInTheProjectArePresentInTheRepository;
                this.repositoryStateImage.Image = ImageService.GetBitmap44x44(("NoChange_44.png"));
            }
        }

		private List<AudioFileNode> BuildDeletionList()
		{
			List<AudioFileNode> itemsForDeletion = new List<AudioFileNode>();

			// Walk the selection backwards because unselecting a node the user declined to delete
			// removes it from Selection. A forward index would then skip the node that slides into
			// its place.
			for (int index = this.audioFileTreeList.Tree.Selection.Count - 1; index >= 0; index--)
			{
				TreeListNode node = this.audioFileTreeList.Tree.Selection[index];

				AudioFileNode nodeData = (AudioFileNode)audioFileTreeList.Tree.GetDataRecordByNode(node);
                // Nodes with no AudioFileStatus, such as folders, are never checked for use and
                // are always added to the list.
                if (nodeData.AudioFileStatus != null)
                {
					if (AudioFileService.IsAudioFileInUniverse(nodeData.AudioFileStatus))
					{
						AudioFile audioFile = AudioFileService.GetAudioFile(nodeData.AudioFileStatus);
						if (AudioFileService.IsAudioFileUsed(audioFile))
						{
							string message = string.Format(Resources.IdAudioFileInUse, audioFile.FilenameAndRelativePath);
							if (!MessageService.AskQuestion(message, Resources.IdConfirmAudioFileDelete))
							{
								// Unselecting the node keeps the tree's selection in step with
								// what is actually sent for deletion.
								node.Selected = false;
								continue;
							}
						}
					}
                }

				itemsForDeletion.Add(nodeData);
			}

			return itemsForDeletion;
		}

        void OnPlayCompleted(object sender, EventArgs e)
        {
            topFlowLayoutPanel.Enabled = true;
            audioFileTreeList.Enabled = true;
        }

        /// <summary>
        /// While a file plays, the tree and the top controls are disabled so the selection and
        /// repository cannot change under the player. PlayCompleted enables them again.
        /// </summary>
        private void OnPlayStarted(object sender, EventArgs e)
        {
            topFlowLayoutPanel.Enabled = false;
            audioFileTreeList.Enabled = false;
        }

        void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through the button so it gets the same confirmation and
                // deletion path as a click.
                deleteButton.PerformClick();
            }
        }

		private void OnAudioFileTypeComboBoxSelectedValueChanged(object sender, EventArgs e)
		{
			if (this.audioFileTypeComboBox.SelectedValue != null)
			{
                audioFileTreeList.SetControlDetail(AudioFileService.GetAvailableAudioFilesOfType(SelectedWavefileType), SelectedWavefileType);
                sampleRateLabel.Text = string.Format("{0} {1}", AudioFileService.GetSampleRateForAudioFileType(SelectedWavefileType), Teltetia.Resource.Resources.IdHz);
				bitsPerSampleLabel.Text = AudioFileService.GetBitsPerSampleForAudioFileType(SelectedWavefileType).ToString();
				channelsLabel.Text = AudioFileService.GetNumberOfChannelsForAudioFileType(SelectedWavefileType).ToString();
                maxLengthLabel.Text = string.Format("{0} {1}", AudioFileService.GetMaximumLengthInSecondsForAudioFileType(SelectedWavefileType), Teltetia.Resource.Resources.IdSeconds);
			}
		}

		private void OnAddAudioFileClicked(object sender, EventArgs e)
		{
			OpenFileDialog OpenFileDlg = new OpenFileDialog();
			OpenFileDlg.AddExtension = true;
			OpenFileDlg.ValidateNames = true;
			OpenFileDlg.CheckFileExists = true;
			OpenFileDlg.CheckPathExists = true;
			OpenFileDlg.DefaultExt = ".wav";
			OpenFileDlg.DereferenceLinks = true;
			OpenFileDlg.Filter = Resources.IdWaveFileFilter;
			OpenFileDlg.Multiselect = true;
			OpenFileDlg.Title = Resources.IdAddAudioFile;

			// Nothing is added unless a tree node is focused, because its RelativePath is the
			// folder the files go into.
			if (OpenFileDlg.ShowDialog() == DialogResult.OK && audioFileTreeList.FocusedNodeData != null)
			{
                // Convert from the relative dB value in the control to an actual value the way that the backend draws files
                if (this.normaliseEnabledCheckBox.Checked)
                {
                    // With normalisation on, the overload that takes a level is used. Otherwise
                    // the files are added with no level argument.
                    this.addLocalFilesCommand = new AddLocalFilesToAudioFileRepositoryCommand(this.SelectedWavefileType, null, this.audioFileTreeList.FocusedNodeData.RelativePath, new List<string>(OpenFileDlg.FileNames), this.ComputeNormalisationInDB());
                }
                else
                {
                    this.addLocalFilesCommand = new AddLocalFilesToAudioFileRepositoryCommand(this.SelectedWavefileType, null, this.audioFileTreeList.FocusedNodeData.RelativePath, new List<string>(OpenFileDlg.FileNames));
                }

                try
                {
                    // Updating is set before the command runs and cleared in the finally block, so
                    // an exception in the command or the dialogs cannot leave the service stuck in
                    // update mode.
                    AudioFileService.Updating = true;

                    this.addLocalFilesCommand.OverallProgressChanged += new CommandProgressChangedEventHandler(this.OnAddCommandOverallProgressChanged);
                    this.addLocalFilesCommand.ProgressChanged += new EventHandler<AudioFileProgress>(this.OnAddCommandProgressChanged);
                    this.addAudioFileProgressDialog = new AudioFileProgressDialog(this.addLocalFilesCommand.Execute);
					this.addAudioFileProgressDialog.ShowDialog(this);
					// The dialog is disposed straight after ShowDialog returns. Progress handlers
					// must not arrive after this, which is why they are detached on Finished or
					// Failed.
					this.addAudioFileProgressDialog.Dispose();

                    // If any files were rejected display them to the user
					if (this.addLocalFilesCommand.InvalidFiles.Count > 0)
					{
						new AudioFileAdditionResultsDialog() { InvalidAudioFiles = this.addLocalFilesCommand.InvalidFiles }.ShowDialog();
					}

                    // The repository summary is refreshed after the add, because the add may fill
                    // in files that were previously missing or remote-only.
                    SetStateOfAudioFileRepository();
                }
                finally
                {
                    AudioFileService.Updating = false;
                }
			}

            OpenFileDlg.Dispose();
		}

        private float ComputeNormalisationInDB()
        {
            float normalisation = 0.0f;
            if (this.normaliseEnabledCheckBox.Checked)
            {
                // Normalisation is the spinner value added to a fixed -18 dB base. The spinner
                // runs from -18 to +18 in steps of 3, so the result runs from -36 to 0 dB. For
                // example, a spinner value of +6 gives -12 dB. With the box unchecked the result
                // is 0, but callers only use it when the box is checked.
                normalisation = -18 + (float)this.normalisationAdjustmentNumericUpDown.Value;
            }
            return normalisation;
        }

		private void OnAddFolderButtonClicked(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

			folderBrowserDialog.Description = Resources.IdAddAudioFileFolder;
			folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
			folderBrowserDialog.ShowNewFolderButton = false;

			if (folderBrowserDialog.ShowDialog() == DialogResult.OK && audioFileTreeList.FocusedNodeData != null)
			{
                if (this.normaliseEnabledCheckBox.Checked)
                {
                    this.addLocalFilesCommand = new AddLocalFilesToAudioFileRepositoryCommand(SelectedWavefileType, null, this.audioFileTreeList.FocusedNodeData.RelativePath, folderBrowserDialog.SelectedPath, this.ComputeNormalisationInDB());
                }
                else
                {
                    this.addLocalFilesCommand = new AddLocalFilesToAudioFileRepositoryCommand(SelectedWavefileType, null, this.audioFileTreeList.FocusedNodeData.RelativePath, folderBrowserDialog.SelectedPath);
                }

                try
                {
                    AudioFileService.Updating = true;

                    this.addLocalFilesCommand.OverallProgressChanged += new CommandProgressChangedEventHandler(this.OnAddCommandOverallProgressChanged);
                    this.addLocalFilesCommand.ProgressChanged += new EventHandler<AudioFileProgress>(this.OnAddCommandProgressChanged);
                    this.addAudioFileProgressDialog = new AudioFileProgressDialog(this.addLocalFilesCommand.Execute);
                    this.addAudioFileProgressDialog.ShowDialog();
                    this.addAudioFileProgressDialog.Dispose();

                    // If any files were rejected display them to the user
                    if (this.addLocalFilesCommand.InvalidFiles.Count > 0)
                    {
                        new AudioFileAdditionResultsDialog() { InvalidAudioFiles = this.addLocalFilesCommand.InvalidFiles }.ShowDialog();
                    }

                    this.SetStateOfAudioFileRepository();
                }
                finally
                {
                    AudioFileService.Updating = false;
                }
			}

            folderBrowserDialog.Dispose();
		}

        /// <summary>
        /// Respond ot progress changed events being raised from the command.
        /// </summary>
        /// <param name="sender">the command that is raising the event.</param>
        /// <param name="e">the amount of progress that the command has made.</param>
        private void OnAddCommandProgressChanged(object sender, AudioFileProgress e)
        {
            this.addAudioFileProgressDialog.Report(e);
        }

        /// <summary>
        /// Respond to progress changed events being raised from the command line.  This event
        /// provides overall progress on the operation.
        /// </summary>
        /// <remarks>
        /// On finished and on failed, the blocking progress dialog is closed.
        /// </remarks>
        /// <param name="sender">the command that is raising the event.</param>
        /// <param name="progress">the percentage that the command has completed.</param>
        /// <param name="message">unused.</param>
        /// <param name="state">finished and failed close the dialog</param>
        private void OnAddCommandOverallProgressChanged(object sender, int progress, string message, CommandStates state)
        {
			// Command progress can arrive on a worker thread. The call is marshalled back to the
			// UI thread before the dialog is touched. BeginInvoke does not wait, so updates are
			// queued in order.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CommandProgressChangedEventHandler(OnAddCommandOverallProgressChanged), sender, progress, message, state);
			}
			else
			{
				this.addAudioFileProgressDialog.ReportOverallProgress(progress);

				if (state == CommandStates.Failed || state == CommandStates.Finished)
				{
                    // The handlers are detached when the command finishes or fails, because each
                    // add creates a new command. This way the field never refers to a dialog that
                    // has already been disposed.
                    this.addLocalFilesCommand.OverallProgressChanged -= new CommandProgressChangedEventHandler(this.OnAddCommandOverallProgressChanged);
                    this.addLocalFilesCommand.ProgressChanged -= new EventHandler<AudioFileProgress>(this.OnAddCommandProgressChanged);
					this.addAudioFileProgressDialog.Close();
				}
				else if (state == CommandStates.Initialised)
				{
                    // The dialog is resized once, when the command starts, because TotalFileCount
                    // is only meaningful after the command has counted its inputs.
                    this.addAudioFileProgressDialog.AdjustScreenLocationAndHeight(this.addLocalFilesCommand.TotalFileCount);
				}
			}
        }

		private void OnDeleteButtonClicked(object sender, EventArgs e)
		{
			if (MessageService.AskQuestion(Resources.IdAreYouSureYouWishToDeleteTheSelectedAudioFilesAndFolders, Resources.IdConfirmAudioFileDelete))
			{
                try
                {
                    AudioFileService.Updating = true;

                    // Nodes[0] is the root, so this expects the tree to hold at least one node.
                    TreeListNode rootNode = audioFileTreeList.Tree.Nodes[0];

                    // Selecting a folder pulls in all of its descendants, so deleting a folder
                    // also deletes its contents. Selection grows while this loop runs, so Count is
                    // read again on every pass and the newly added nodes are expanded too.
                    for (int index = 0; index < audioFileTreeList.Tree.Selection.Count; index++)
                    {
                        BasicAudioFileTree.RecursivelySelectAllNodes(audioFileTreeList.Tree.Selection[index]);
                    }

                    // The root node is unselected after the expansion so it never goes into the
                    // deletion list, even when it was selected directly or pulled in through a
                    // child.
                    rootNode.Selected = false;

                    List<AudioFileNode> itemsForDeletion = this.BuildDeletionList();

                    if (itemsForDeletion.Count > 0)
                    {
						DeleteLocalFilesFromAudioFileRepositoryCommand command = new DeleteLocalFilesFromAudioFileRepositoryCommand(itemsForDeletion);
                        command.ProgressChanged += new CommandProgressChangedEventHandler(this.OnDeleteLocaFilesCommandProgressChanged);
						this.blockingDialog = new BlockingProgressDialog(Teltetia.Resource.Resources.IdDeletingFilesFromRepository, command.Execute);
						this.blockingDialog.ShowDialog();
						this.blockingDialog.Dispose();

                        this.SetStateOfAudioFileRepository();
                    }
                    else
                    {
                        // This is leaving the focused node in an odd state - it is still selected, but it does not have a focus rectangle around it.
                        audioFileTreeList.Tree.Selection.Clear();
                        // Reselecting the focused node after clearing keeps a selection, so the
                        // Delete key and button still have a target. FocusedNode is used without a
                        // null check.
                        audioFileTreeList.Tree.FocusedNode.Selected = true;
                        audioFileTreeList.Tree.Focus();
                    }
                }
                finally
                {
                    AudioFileService.Updating = false;
                }
			}
		}

		/// <summary>
		/// Respond to progress changed events being raised from the command line.  This intended to be used with the blocking progress dialog
		/// which unfortunately does not know about the form which is periodically updating it.
		/// </summary>
		/// <remarks>
		/// On 100% progress, the blocking progress dialog is closed.
		/// </remarks>
		/// <param name="sender">the command that is raising the event.</param>
		/// <param name="progress">the percentage that the command has completed.</param>
		/// <param name="message">a description of the current operation that the command is performing.</param>
		private void OnDeleteLocaFilesCommandProgressChanged(object sender, int progress, string message, CommandStates state)
		{
			// This handler is marshalled to the UI thread in the same way as the add-progress
			// handler.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CommandProgressChangedEventHandler(OnDeleteLocaFilesCommandProgressChanged), sender, progress, message, state);
			}
			else
			{
				this.blockingDialog.Progress = progress;
				this.blockingDialog.DialogMessage = message;

				// The blocking dialog closes either at 100% or on failure. Its success flag is
				// true only when the final state is Finished, so a 100% report in any other state
				// closes it as unsuccessful.
				if (progress == 100 || state == CommandStates.Failed)
				{
					this.blockingDialog.CloseDialog(state == CommandStates.Finished);
				}
			}
		}

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // The player is closed and the tree handlers released when the form closes, so no
            // events reach controls that are being torn down.
            this.wavePlayerControl.Player.Close();
            this.audioFileTreeList.ReleaseEventHandlers();
        }

		private void OnHelpButtonClicked(object sender, EventArgs e)
		{
            System.Windows.Forms.Help.ShowHelp(this, this.helpProvider.HelpNamespace, this.helpProvider.GetHelpNavigator(this), this.helpProvider.GetHelpKeyword(this));
		}

		private void OnCloseButtonClicked(object sender, EventArgs e)
		{
			this.Close();
		}

        private void OnNormaliseAudioFilesCheckedChanged(object sender, EventArgs e)
        {
            if (this.normaliseEnabledCheckBox.Checked)
            {
                this.levelWithRespectToNominalLabel.Enabled = true;
                this.normalisationAdjustmentNumericUpDown.Enabled = true;
                this.dbLabel.Enabled = true;
            }
            else
            {
                this.levelWithRespectToNominalLabel.Enabled = false;
                this.normalisationAdjustmentNumericUpDown.Enabled = false;
                this.dbLabel.Enabled = false;
            }
        }

        private void OnTreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                AudioFileNode nodeData = (AudioFileNode)audioFileTreeList.Tree.GetDataRecordByNode(e.Node);
                // Only nodes that carry an AudioFileStatus, that is files rather than folders,
                // enable playback.
                this.wavePlayerControl.Enabled = (nodeData.AudioFileStatus != null);
                this.wavePlayerControl.AudioFileStatus = nodeData.AudioFileStatus;
            }
        }

		#endregion
	}
}
