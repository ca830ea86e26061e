/*
 * Runs configuration extraction from the connected system as a staged state machine inside a
 * WinForms dialog. Showing the form starts the run: StartAcquireConfig checks the worlds, builds
 * one UniverseConfigExtraction shared by six command objects, and launches the first stage. Each
 * stage subscribes this form's handlers to its command, and the command's per-world and universe
 * progress is fed into configTree. configTree raises OverallProgressChanged, and when that reaches
 * 100, OnOverallConfigUpgradeProgressChanged reads State to pick the next stage, so every step
 * depends on State. Handlers called from other threads re-post themselves with BeginInvoke before
 * touching controls, and OnFormClosing uses State and the acquire button to decide whether the
 * window may close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Commands.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Resource;
namespace Teltetia.Gui.Config
{
	/// <summary>
	/// This window manages the configuration extraction process. It shows a tree view with the universe as well
	/// as the worlds. It shows a progress listview with the status and activities of the configuration extraction
	/// process.
	/// </summary>
	public class ConfigurationExtractionDialog :
		BaseWindowView
	{
		#region delegates
		/// <summary>
		/// Signature shared by AddStatusString and UpdateStatusString so each can re-post itself to
		/// the UI thread with BeginInvoke.
		/// </summary>
		private delegate void StatusStringDelegate(string str, ConfigAquireStatusIcon icon);
		#endregion

		#region enumerations
		/// <summary>
		/// Defines the state of the extraction
		/// </summary>
		private enum ConfigAcquireState
		{
			/// <summary>
			/// Initialisation is the default value, so a new dialog starts here. The values 1 to 6,
			/// AcquiringConfigurationInformation through Importing, double as the stage number
			/// shown by SetOverallProgressTextForState, so adding or reordering members here
			/// changes that label.
			/// </summary>
			Initialisation,
			AcquiringConfigurationInformation,
			AcquiringAudioFileInfo,
			Comparing,
			AcquiringGeneralConfig,
			AcquiringMB1AndTTSConfig,
			Importing,
			Complete,
			Cancelling,
			Cancelled
		}

		/// <summary>
		/// Defines the icons for the list view that shows the status messages of the acquisition process
		/// </summary>
		private enum ConfigAquireStatusIcon
		{
			/// <summary>
			/// AddStatusString casts the icon to int and uses it as the list view ImageIndex. -1
			/// shows no image, and the others must stay in the same order as the images added in
			/// LayoutForm: 0 Error, 1 Warning, 2 Information, 3 Asterisk.
			/// </summary>
			NoIcon = -1,
			Error,
			Warning,
			Information,
			Asterisk
		}
		#endregion

		#region private fields
		/// <summary>
		/// Built in LayoutForm and assigned to the results list view; the ConfigAquireStatusIcon
		/// values index into its image order.
		/// </summary>
		private ImageList _statusImageList;
		/// <summary>
		/// Backing field for State. It is written through State so OnStateChanged runs, except in
		/// AcquireConfigurationInformation, which writes it directly.
		/// </summary>
		private ConfigAcquireState _configAcquireState;
		/// <summary>
		/// The six command fields are created together in StartAcquireConfig, all over the same
		/// UniverseExtraction. Each is executed by one stage method after that method subscribes
		/// this form's handlers.
		/// </summary>
		private ConfigAcquireConfigurationInformationCommand _acquireRCBsCommand;
		private ConfigAcquireAudioFileInformationCommand _acquireAudioFileInfoCommand;
		private ConfigAcquireMS1AndTTSConfigurationFilesCommand _acquireMB1ConfigurationFilesCommand;
		private ConfigAcquireSpecifiedConfigBlocksCommand _acquireSpecificConfigBlocksCommand;
		private ConfigComparisonCommand _compareConfigurationCommand;
		private ConfigImportCommand _configImportCommand;
		/// <summary>
		/// Result object for one run, replaced each time StartAcquireConfig runs.
		/// OnAcquireConfigurationInformationCompleted reads it back to decide whether anything was
		/// found.
		/// </summary>
		private UniverseConfigExtraction _universeExtraction;
		#endregion

		#region controls
		private IContainer components = null;
		private ConfigTreeListDevEx configTree;
		private ListView extractionResultsListView;
		private DevExpress.XtraEditors.ProgressBarControl overallProgressBar;
		private Label overallProgressLabel;
		private Label label1;
		private Button acquireButton;
		private DevExpress.XtraTab.XtraTabControl tabControl;
		private DevExpress.XtraTab.XtraTabPage importTab;
		private DevExpress.XtraTab.XtraTabPage extractionTab;
		private Button buttonDontImport;
		private Button buttonImport;
		private ConfigComparisonControl configComparisonControl;
		private Button buttonBeginExtraction;
		#endregion

		#region constructors
		/// <summary>
		/// Constructor for ConfigurationAcquire
		/// </summary>
		public ConfigurationExtractionDialog()
		{
			this.InitializeComponent();
			// Layout and tree initialisation are skipped when the form is hosted by the designer.
			if(!this.DesignMode)
			{
				this.LayoutForm();
				this.LoadForm();
			}
		}
		#endregion

		#region form control methods

		/// <summary>
		/// This method loads the form
		/// </summary>
		private void LoadForm()
		{
			this.configTree.Initialise();
		}

		/// <summary>
		/// This method lays out the form
		/// </summary>
		private void LayoutForm()
		{
			this._statusImageList = new ImageList();
			this._statusImageList.ImageSize = new Size(16, 16);
			// The images are added in an order that matches the ConfigAquireStatusIcon values.
			// Information and Asterisk both use the system asterisk icon.
			this._statusImageList.Images.Add("Error", this.GetSmallImage(SystemIcons.Error));
			this._statusImageList.Images.Add("Warning", this.GetSmallImage(SystemIcons.Warning));
			this._statusImageList.Images.Add("Information", this.GetSmallImage(SystemIcons.Asterisk));
			this._statusImageList.Images.Add("Asterisk", this.GetSmallImage(SystemIcons.Asterisk));
			// A single headerless column sized 4 pixels narrower than the list view; the Resize
			// handler keeps this width in step.
			this.extractionResultsListView.Columns.Add(Resources.IdDescription, this.extractionResultsListView.Width - 4);
			this.extractionResultsListView.SmallImageList = this._statusImageList;
			this.configTree.AllowColumnReorder(false);
			this.configComparisonControl.AllowColumnReorder(false);
			ResourceService.SetResourceStrings(this);
		}

		/// <summary>
		/// Get's a 16 x 16 bitmap form an icon
		/// </summary>
		/// <returns></returns>
		private Bitmap GetSmallImage(Icon icon)
		{
			// The returned bitmap is new and owned by the caller. The icon's own bitmap is drawn
			// scaled into the 16 x 16 area with bicubic interpolation, whatever its source size,
			// and then disposed.
			Bitmap srcImage = new Bitmap(16, 16);
			using(Bitmap smallImage = icon.ToBitmap())
			{
				using(Graphics graph = Graphics.FromImage(srcImage))
				{
					graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
					graph.DrawImage(smallImage, new Rectangle(0, 0, 16, 16), new Rectangle(0, 0, smallImage.Width, smallImage.Height), GraphicsUnit.Pixel);
				}
			}
			return srcImage;
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets or sets current extraction state
		/// </summary>
		private ConfigAcquireState State
		{
			get
			{
				return this._configAcquireState;
			}
			set
			{
				// Every assignment through State runs OnStateChanged, which updates the button and
				// label for the Complete, Cancelling and Cancelled states.
				this._configAcquireState = value;
				this.OnStateChanged();
			}
		}

		/// <summary>
		/// Gets or sets the UniverseExtraction
		/// </summary>
		public UniverseConfigExtraction UniverseExtraction
		{
			get
			{
				return this._universeExtraction;
			}
			set
			{
				this._universeExtraction = value;
			}
		}
		#endregion

		#region configuration extraction methods (below)
		/// <summary>
		/// Sets the overall progress text for new extraction state.
		/// </summary>
		/// <param name="state"></param>
		private void SetOverallProgressTextForState(string state)
		{
			// Re-posts itself to the UI thread when called from another thread. State is then read
			// when the posted call runs, not when it was queued.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Action<string>(this.SetOverallProgressTextForState), new object[] {state});
				return;
			}
			// Resetting the tree and the bar to 0 lets the new stage count up from empty. The next
			// stage is only chosen when overall progress reaches 100 again.
			this.configTree.ResetAllProgress();
			this.overallProgressBar.EditValue = 0;
			// Shows the stage number, taken from the enum value, out of a fixed total of 6. For
			// example, during Comparing (value 3) the text is IdStage 3 IdOf 6 followed by the
			// stage description.
			this.overallProgressLabel.Text = String.Format("{0} {1} {2} {3} - {4}", Resources.IdStage, (int)this.State, Resources.IdOf, 6, state);
		}

		/// <summary>
		/// Starts the acquire config process.
		/// </summary>
		private void StartAcquireConfig()
		{
			this.extractionResultsListView.Items.Clear();
			// Guards run before any commands exist: a single world must have devices, and in a
			// multi-world universe every world must have at least one MS1. A failing check logs a
			// warning and goes straight to Complete, which turns the button into Close.
			if(Project.Universe.Worlds.Count == 1)
			{
				if(!Project.Universe.Worlds[0].HasDevices())
				{
					this.AddStatusString(Resources.IdSkippedConfigurationExtractionAsNoDevicesInWorld, ConfigAquireStatusIcon.Warning);
					this.State = ConfigAcquireState.Complete;
					return;
				}
			}
			else
			{
				// Stops at the first world with no MS1; with zero worlds this loop checks nothing
				// and the run continues.
				foreach(World world in Project.Universe.Worlds)
				{
					if(world.MS1s.Count == 0)
					{
						this.AddStatusString(Resources.IdSkippedConfigurationExtractionAsEachWorldRequiresAtLeastOneMS1InAMultiworldSystem, ConfigAquireStatusIcon.Warning);
						this.State = ConfigAcquireState.Complete;
						return;
					}
				}
			}

			// prepare form
			this.acquireButton.Text = Resources.IdCancel;

			// create the RCB Extraciton
			List<WorldConfigExtraction> worldExtractions = new List<WorldConfigExtraction>(Project.Universe.Worlds.Count);
			// One WorldConfigExtraction per world in the project, in the order the worlds are
			// listed.
			foreach(World world in Project.Universe.Worlds)
			{
				worldExtractions.Add(new WorldConfigExtraction(world));
			}
			this.UniverseExtraction = new UniverseConfigExtraction(worldExtractions);

			// setup all the commands which can be used for ConfigAcquireting configuration and file information
			this._acquireRCBsCommand = new ConfigAcquireConfigurationInformationCommand(this.UniverseExtraction);
			this._acquireAudioFileInfoCommand = new ConfigAcquireAudioFileInformationCommand(this.UniverseExtraction);
			this._acquireSpecificConfigBlocksCommand = new ConfigAcquireSpecifiedConfigBlocksCommand(this.UniverseExtraction);
			this._acquireMB1ConfigurationFilesCommand = new ConfigAcquireMS1AndTTSConfigurationFilesCommand(this.UniverseExtraction);
			this._compareConfigurationCommand = new ConfigComparisonCommand(this.UniverseExtraction);
			this._configImportCommand = new ConfigImportCommand(this.UniverseExtraction);

			// Starts stage 1. From here the chain is driven by
			// OnOverallConfigUpgradeProgressChanged each time a stage reaches 100.
			this.AcquireConfigurationInformation();
		}

		/// <summary>
		/// Acquires the configuration information.
		/// </summary>
		private void AcquireConfigurationInformation()
		{
			// update form elements
			this._configAcquireState = ConfigAcquireState.AcquiringConfigurationInformation;
			// The state field is set directly above, so OnStateChanged does not run for this
			// state. SetOverallProgressTextForState still reads it and shows stage 1.
			this.SetOverallProgressTextForState(Resources.IdAcquiringConfiguration);
			// Only world rows show progress in this stage; later stages switch to
			// UniverseAndWorlds.
			this.configTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.WorldsOnly;
			this.AddStatusString(Resources.IdAcquiringConfiguration, ConfigAquireStatusIcon.Information);

			// setup the command
			this._acquireRCBsCommand.ConfigAcquisitionProgressChanged += this.OnConfigAcquireProgressChanged;
			this._acquireRCBsCommand.ConfigAquisitionNewStatusString += this.OnConfigAcquireNewStatusString;
			this._acquireRCBsCommand.Execute();
		}

		/// <summary>
		/// Called when the acquire config info process is completed.
		/// </summary>
		private void OnAcquireConfigurationInformationCompleted()
		{
			// No world extractions means there is nothing to retrieve, so an error is logged and
			// the run finishes without later stages.
			if(this.UniverseExtraction.WorldExtractions.Count == 0)
			{
				this.AddStatusString(Resources.IdConfigurationExtractionIsCompleteAsThereIsNoConfigurationToRetrieve, ConfigAquireStatusIcon.Error);
				this.State = ConfigAcquireState.Complete;
				return;
			}

			// check we found any config blocks on the network
			if(this.UniverseExtraction.WorldExtractions.Count == 1)
			{
				// With exactly one world, the dictionary's single value is taken by iterating
				// Values and breaking at once. If it has no root config blocks, nothing was found
				// on the network and the run finishes. With several worlds this check is not made.
				WorldConfigExtraction worldExtraction = null;
				foreach(WorldConfigExtraction ext in this.UniverseExtraction.WorldExtractions.Values)
				{
					worldExtraction = ext;
					break;
				}
				if(worldExtraction.RootConfigBlocks.Count == 0)
				{
					this.AddStatusString(Resources.IdConfigurationExtractionIsCompleteAsThereIsNoConfigurationToRetrieve, ConfigAquireStatusIcon.Error);
					this.State = ConfigAcquireState.Complete;
					return;
				}
			}

			// carry on
			this.AcquireAudioFileInformation();
		}

		/// <summary>
		/// Acquires the information about the audio files
		/// </summary>
		private void AcquireAudioFileInformation()
		{
			// update form elements
			this.State = ConfigAcquireState.AcquiringAudioFileInfo;
			// Stage 2. From here on, progress is shown for the universe row as well as for each
			// world.
			this.SetOverallProgressTextForState(Resources.IdAcquiringAudioFileInformation);
			this.configTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseAndWorlds;
			this.AddStatusString(Resources.IdAcquiringAudioFileInformation, ConfigAquireStatusIcon.Information);

			// setup the command
			this._acquireAudioFileInfoCommand.ConfigAcquisitionProgressChanged += this.OnConfigAcquireProgressChanged;
			this._acquireAudioFileInfoCommand.ConfigAquisitionNewStatusString += this.OnConfigAcquireNewStatusString;
			this._acquireAudioFileInfoCommand.Execute();
		}

		/// <summary>
		/// Called when the request for the audio file information is completed
		/// </summary>
		private void OnAcquireAudioFileInformationCompleted()
		{
			// carry on
			this.CompareConfiguration();
		}

		/// <summary>
		/// Acquires the general configuration.
		/// </summary>
		private void AcquireGeneralConfiguration()
		{
			// update form elements
			this.State = ConfigAcquireState.AcquiringGeneralConfig;
			// Stage 4, reached only from OnComparingConfigCompleted when the comparison says
			// configuration must be retrieved.
			this.SetOverallProgressTextForState(Resources.IdAcquiringNetworkConfiguration);
			this.configTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseAndWorlds;
			this.AddStatusString(Resources.IdAcquiringNetworkConfiguration, ConfigAquireStatusIcon.Information);

			// setup the command
			this._acquireSpecificConfigBlocksCommand.ConfigAcquisitionProgressChanged += this.OnConfigAcquireProgressChanged;
			this._acquireSpecificConfigBlocksCommand.ConfigAquisitionNewStatusString += this.OnConfigAcquireNewStatusString;
			this._acquireSpecificConfigBlocksCommand.Execute();
		}

		/// <summary>
		/// Called when acquiring the general configuration is complete.
		/// </summary>
		private void OnAcquireGeneralConfigurationCompleted()
		{
			// Check the system has worlds or MS1s to so we can retrieve MS1 and TTS information
			if(Project.Universe.Worlds.Count > 1 || Project.Universe.Worlds[0].MS1s.Count > 0)
			{
				// MS1 and TTS files are fetched when there are several worlds or the first world
				// has at least one MS1. Otherwise stage 5 is skipped with an information message
				// and import starts directly; for example, one world with zero MS1s goes straight
				// to ImportConfiguration.
				this.AcquireMB1AndTTSConfiguration();
			}
			else
			{
				this.AddStatusString(Resources.IdSkippingMS1AndTTSConfigurationAsNotRequired, ConfigAquireStatusIcon.Information);
				this.ImportConfiguration();
			}
		}

		/// <summary>
		/// Acquires the MB1 & TTS configuration.
		/// </summary>
		private void AcquireMB1AndTTSConfiguration()
		{
			// update form elements
			this.State = ConfigAcquireState.AcquiringMB1AndTTSConfig;
			this.SetOverallProgressTextForState(Resources.IdAcquiringMS1AndTTSConfiguration);
			this.configTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseAndWorlds;
			this.AddStatusString(Resources.IdAcquiringMS1AndTTSConfiguration, ConfigAquireStatusIcon.Information);

			// setup the command
			this._acquireMB1ConfigurationFilesCommand.ConfigAcquisitionProgressChanged += this.OnConfigAcquireProgressChanged;
			this._acquireMB1ConfigurationFilesCommand.ConfigAquisitionNewStatusString += this.OnConfigAcquireNewStatusString;
			this._acquireMB1ConfigurationFilesCommand.Execute();
		}

		/// <summary>
		/// Called when acquire MB1 and TTS configuration completes.
		/// </summary>
		private void OnAcquireMB1AndTTSConfigurationCompleted()
		{
			// carry on
			this.ImportConfiguration();
		}

		/// <summary>
		/// Called when a new status string is delivered from the config acquisiton
		/// </summary>
		/// <param name="source">The source of the event</param>
		/// <param name="world">The World id</param>
		/// <param name="message">The status message</param>
		/// <param name="error"></param>
		private void OnConfigAcquireNewStatusString(object source, byte world, string message, bool error)
		{
			// Status events can arrive off the UI thread, so the call is re-posted with the same
			// four arguments before the list view is touched.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new ConfigTransferNewStatusStringHandler(this.OnConfigAcquireNewStatusString), new object[] {source, world, message, error});
				return;
			}
			// The error flag only picks the icon: false gives Information, true gives Error.
			if(error == false)
			{
				this.AddStatusString(message, ConfigAquireStatusIcon.Information);
				return;
			}
			this.AddStatusString(message, ConfigAquireStatusIcon.Error);
		}

		/// <summary>
		/// Called when the config aquisition process changed.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="world"></param>
		/// <param name="progress"></param>
		private void OnConfigAcquireProgressChanged(object source, byte world, int progress)
		{
			// Out-of-range values are dropped before any marshaling, so only values from 0 to 100
			// reach the tree.
			if(progress < 0 || progress > 100)
			{
				return;
			}
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new ConfigProgressChangedEventHandler(this.OnConfigAcquireProgressChanged), new object[] {source, world, progress});
				return;
			}
			// World id 0 updates the universe row, and any other byte value is passed to the tree
			// as a world id. For example, (source, 0, 40) sets universe progress to 40, while
			// (source, 2, 40) updates world 2.
			if(world == 0)
			{
				this.configTree.UpdateUniverseProgress(progress);
			}
			else
			{

				this.configTree.UpdateWorldProgress(world, progress);
			}
		}

		/// <summary>
		/// Compares the retrieved configuration with the currently loaded config, to ascertain what needs to be
		/// re-retrieved from the network.
		/// </summary>
		private void CompareConfiguration()
		{
			// Stage 3. Besides progress and status, this command raises
			// ConfigurationComparisonComplete, which shows the import choices to the user.
			this.State = ConfigAcquireState.Comparing;
			this.SetOverallProgressTextForState(Resources.IdComparingNetworkToLocalConfig);
			this.configTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseAndWorlds;
			this.AddStatusString(Resources.IdComparingNetworkToLocalConfig, ConfigAquireStatusIcon.Information);

			// setup the command
			this._compareConfigurationCommand.ComparisonProgressChanged += this.OnConfigAcquireProgressChanged;
			this._compareConfigurationCommand.NewComparisonStatusString += this.OnConfigAcquireNewStatusString;
			this._compareConfigurationCommand.ConfigurationComparisonComplete += this.OnConfigurationComparisonComplete;
			this._compareConfigurationCommand.Execute();
		}

		/// <summary>
		/// Called when the configuration comparison has completed
		/// </summary>
		private void OnConfigurationComparisonComplete()
		{
			// Fills the comparison control and reveals the Don't Import, Import and Begin
			// Extraction buttons, which start hidden and disabled in InitializeComponent.
			this.configComparisonControl.LoadController();
			this.buttonDontImport.Enabled = true;
			this.buttonDontImport.Visible = true;
			this.buttonImport.Enabled = true;
			this.buttonImport.Visible = true;
			this.buttonBeginExtraction.Visible = true;
		}

		/// <summary>
		/// Called when the comparison process is completed
		/// </summary>
		private void OnComparingConfigCompleted()
		{
			// Reached when overall progress hits 100 during Comparing. If the comparison reports
			// nothing to retrieve, the run ends here; otherwise stage 4 starts.
			if(!this._compareConfigurationCommand.ConfigurationNeedsToBeRetrieved)
			{
				this.AddStatusString(Resources.IdExtractionIsCompleteNoConfigurationToAcquire, ConfigAquireStatusIcon.Information);
				this.State = ConfigAcquireState.Complete;
				return;
			}
			this.AcquireGeneralConfiguration();
		}

		/// <summary>
		/// Imports the configuration, ie the received configuration gets loaded in to the universe
		/// </summary>
		private void ImportConfiguration()
		{
			// update form elements
			this.State = ConfigAcquireState.Importing;
			// Stage 6, the last. Only a progress handler is attached, so this command's status is
			// not written to the list.
			this.SetOverallProgressTextForState(Resources.IdImportingAcquiredConfiguration);
			this.configTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseAndWorlds;
			this.AddStatusString(Resources.IdImportingAcquiredConfiguration, ConfigAquireStatusIcon.Information);

			// setup the command
			this._configImportCommand.ConfigImportProgressChanged += new ConfigProgressChangedEventHandler(this.OnConfigAcquireProgressChanged);
			this._configImportCommand.Execute();
		}

		/// <summary>
		/// Called when the import is finished.
		/// </summary>
		private void OnConfigImportCompleted()
		{
			this.State = ConfigAcquireState.Complete;
			this.acquireButton.Enabled = true;
		}

		/// <summary>
		/// Cancels the acquire config.
		/// </summary>
		private void CancelAcquireConfig()
		{
			// Cancelling does not end the run by itself. OnStateChanged disables the button, and
			// the move to Cancelled happens in OnOverallConfigUpgradeProgressChanged the next time
			// overall progress reaches 100.
			this.State = ConfigAcquireState.Cancelling;
			this.AddStatusString(Resources.IdCancellingConfigurationExtraction, ConfigAquireStatusIcon.Information);
		}

		/// <summary>
		/// Called when the acquire has been cancelled
		/// </summary>
		private void AcquireHasBeenCancelled()
		{
			// OnStateChanged re-enables the button, which lets OnFormClosing allow the window to
			// close.
			this.State = ConfigAcquireState.Cancelled;
			this.AddStatusString(Resources.IdConfigurationExtractionCancelledByUser, ConfigAquireStatusIcon.Information);
		}

		/// <summary>
		/// Adds a status string with an icon.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="icon"></param>
		private void AddStatusString(string str, ConfigAquireStatusIcon icon)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new StatusStringDelegate(this.AddStatusString), new object[] {str, icon});
				return;
			}
			// A new row is appended, scrolled into view and repainted at once with Update, so it
			// appears without waiting for the next paint cycle.
			ListViewItem item = new ListViewItem();
			item.Text = str;
			item.ImageIndex = (int)icon;
			this.extractionResultsListView.Items.Add(item);
			this.extractionResultsListView.EnsureVisible(item.Index);
			this.extractionResultsListView.Update();
		}

		/// <summary>
		/// Updates the status string with a new message.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="icon"></param>
		private void UpdateStatusString(string str, ConfigAquireStatusIcon icon)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new StatusStringDelegate(this.UpdateStatusString), new object[] {str, icon});
				return;
			}
			// Replaces the text and icon of the last row instead of adding one; with an empty list
			// nothing happens.
			if(this.extractionResultsListView.Items.Count > 0)
			{
				ListViewItem item = this.extractionResultsListView.Items[this.extractionResultsListView.Items.Count - 1];
				item.Text = str;
				item.ImageIndex = (int) icon;
				this.extractionResultsListView.EnsureVisible(item.Index);
				this.extractionResultsListView.Update();
			}
		}

		/// <summary>
		/// Clears the status strings.
		/// </summary>
		private void ClearStatusStrings()
		{
			this.extractionResultsListView.Items.Clear();
		}

		/// <summary>
		/// Handles the Shown event shown.
		/// </summary>
		private void OnFormShown(object sender, EventArgs e)
		{
			// Showing the form acts as a click on the acquire button, and in the default
			// Initialisation state this starts the run.
			this.OnBeginAcquisitionClicked(sender, e);
		}

		/// <summary>
		/// Called when the state change.
		/// </summary>
		private void OnStateChanged()
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(this.OnStateChanged));
				return;
			}

			// Only Complete, Cancelling and Cancelled change the controls; other states leave them
			// as the stage methods set them.
			switch(this.State)
			{ 
				case ConfigAcquireState.Complete:
					this.acquireButton.Text = Resources.IdClose;
					this.acquireButton.Enabled = true;
					this.overallProgressLabel.Text = Resources.IdAcquireIsComplete;
					// The bar is forced to 100 so it reads full even when Complete is reached from
					// an early check with no progress reported.
					this.overallProgressBar.EditValue = 100;
					this.AddStatusString(Resources.IdAcquireIsComplete, ConfigAquireStatusIcon.Information);
					break;
				case ConfigAcquireState.Cancelling:
					// The button reads Close but stays disabled until the cancel finishes and
					// Cancelled re-enables it.
					this.acquireButton.Text = Resources.IdClose;
					this.acquireButton.Enabled = false;
					break;
				case ConfigAcquireState.Cancelled:
					this.acquireButton.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Called when the button / a menu item to start the acquisition is clicked.
		/// </summary>
		private void OnBeginAcquisitionClicked(object sender, EventArgs e)
		{
			// The same button starts the run, acts as Cancel, and closes. Closing goes through
			// OnFormClosing, so during stage 1 a click becomes a cancel request rather than a
			// close. States not listed, such as AcquiringAudioFileInfo, AcquiringMB1AndTTSConfig
			// and Cancelling, ignore the click.
			switch(this.State)
			{
				case ConfigAcquireState.Initialisation:
					this.StartAcquireConfig();
					break;
				case ConfigAcquireState.AcquiringConfigurationInformation:
				case ConfigAcquireState.Comparing:
				case ConfigAcquireState.AcquiringGeneralConfig:
				case ConfigAcquireState.Importing:
				case ConfigAcquireState.Complete:
				case ConfigAcquireState.Cancelled:
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Called when the overall upgrade progress changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="percentage">The percentage.</param>
		private void OnOverallConfigUpgradeProgressChanged(object sender, int percentage)
		{
			// Raised by configTree's OverallProgressChanged and re-posted to the UI thread before
			// any control is touched.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new ConfigUniverseProgressChangedEventHandler(this.OnOverallConfigUpgradeProgressChanged), new object[] {sender, percentage});
				return;
			}
			// update progress
			this.overallProgressBar.EditValue = percentage;

			// if progress is complete, directs us to the next stage
			if(percentage == 100)
			{
				// At 100, a pending cancel takes priority over moving on, so once Cancelling is
				// set no further stage is started.
				if(this.State == ConfigAcquireState.Cancelling)
				{
					this.AcquireHasBeenCancelled();
					return;
				}
				// Each completion method either starts the next stage or sets Complete. The chain
				// runs from 1 to 2 to 3 to 4, then to 5 or skips it, then to 6. Values below 100
				// only move the bar.
				switch(this.State)
				{ 
					case ConfigAcquireState.AcquiringConfigurationInformation:
						this.OnAcquireConfigurationInformationCompleted();
						return;
					case ConfigAcquireState.AcquiringAudioFileInfo:
						this.OnAcquireAudioFileInformationCompleted();
						return;
					case ConfigAcquireState.Comparing:
						this.OnComparingConfigCompleted();
						return;
					case ConfigAcquireState.AcquiringGeneralConfig:
						this.OnAcquireGeneralConfigurationCompleted();
						return;
					case ConfigAcquireState.AcquiringMB1AndTTSConfig:
						this.OnAcquireMB1AndTTSConfigurationCompleted();
						return;
					case ConfigAcquireState.Importing:
						this.OnConfigImportCompleted();
						return;
				}
			}
		}
		#endregion

		#region overridden methods
		/// <summary>
		/// Raises the FormClosing event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The base call raises FormClosing for other subscribers first, and the switch below
			// may then change e.Cancel.
			base.OnFormClosing(e);

			switch(this.State)
			{ 
				// In stages 1 and 2, closing becomes a cancel request and the window stays open.
				case ConfigAcquireState.AcquiringConfigurationInformation:
				case ConfigAcquireState.AcquiringAudioFileInfo:
					// cancel event
					this.CancelAcquireConfig();
					e.Cancel = true;
					break;
				case ConfigAcquireState.Comparing:
					// During comparison the window may close only while the acquire button is
					// enabled. Begin Extraction disables it, which blocks closing from then on in
					// this state.
					e.Cancel = !this.acquireButton.Enabled;
					break;
				// These stages cannot be cancelled. The close is refused only while the acquire
				// button is disabled, as it is during Cancelling.
				case ConfigAcquireState.AcquiringGeneralConfig:
				case ConfigAcquireState.AcquiringMB1AndTTSConfig:
				case ConfigAcquireState.Importing:
				case ConfigAcquireState.Cancelling:
				case ConfigAcquireState.Cancelled:
					// can't cancel now, so check there is a close button available
					if(this.acquireButton.Enabled == false)
					{
						// cancel it
						e.Cancel = true;
					}
					break;
				case ConfigAcquireState.Complete:
					// this can happen when the window is shown and there was no update available
					e.Cancel = false;
					break;
			}
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Handles the FormClosed event of the ConfigurationExtractionDialog control.
		/// </summary>
		private void ConfigurationExtractionDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			DialogController.OpenConfigurationWindow = false;
		}


		/// <summary>
		/// Handles the Click event of the buttonBeginExtraction control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void buttonBeginExtraction_Click(object sender, EventArgs e)
		{
			// Passes true to CompleteComparison, then swaps the import controls for the extraction
			// view. The extraction tab, hidden in InitializeComponent, is shown and selected. The
			// acquire button becomes a disabled Close, so OnFormClosing refuses to close the
			// window in the Comparing state.
			this._compareConfigurationCommand.CompleteComparison(true);
			this.buttonBeginExtraction.Visible = false;
			this.buttonDontImport.Visible = false;
			this.buttonImport.Visible = false;
			this.acquireButton.Text = Resources.IdClose;
			this.acquireButton.Enabled = false;
			this.extractionTab.PageVisible = true;
			this.tabControl.SelectedTabPage = this.extractionTab;
		}

		/// <summary>
		/// Handles the Click event of the buttonDontImport control.
		/// </summary>
		private void buttonDontImport_Click(object sender, EventArgs e)
		{
			this.configComparisonControl.IgnoreSelectedItems();
		}

		/// <summary>
		/// Handles the Click event of the buttonImport control.
		/// </summary>
		private void buttonImport_Click(object sender, EventArgs e)
		{
			this.configComparisonControl.ImportSelectedItems();
		}

		/// <summary>
		/// Handles the Resize event of the ConfigurationExtractionDialog control.
		/// </summary>
		private void ConfigurationExtractionDialog_Resize(object sender, EventArgs e)
		{
			// The column is only added in LayoutForm, so a Resize before that finds none;
			// afterwards the width stays 4 pixels less than the list view.
			if (this.extractionResultsListView.Columns.Count > 0)
			{
				this.extractionResultsListView.Columns[0].Width = this.extractionResultsListView.Width - 4;
			}
		}
		#endregion

		#region designer code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.extractionResultsListView = new System.Windows.Forms.ListView();
			this.overallProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
			this.overallProgressLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.configTree = new Teltetia.Gui.Controls.ConfigTreeListDevEx();
			this.acquireButton = new System.Windows.Forms.Button();
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.importTab = new DevExpress.XtraTab.XtraTabPage();
			this.configComparisonControl = new Teltetia.Gui.Views.ConfigComparisonControl();
			this.extractionTab = new DevExpress.XtraTab.XtraTabPage();
			this.buttonDontImport = new System.Windows.Forms.Button();
			this.buttonImport = new System.Windows.Forms.Button();
			this.buttonBeginExtraction = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.overallProgressBar.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.importTab.SuspendLayout();
			this.extractionTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// extractionResultsListView
			// 
			this.extractionResultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.extractionResultsListView.GridLines = true;
			this.extractionResultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.extractionResultsListView.Location = new System.Drawing.Point(12, 436);
			this.extractionResultsListView.MultiSelect = false;
			this.extractionResultsListView.Name = "extractionResultsListView";
			this.extractionResultsListView.ShowGroups = false;
			this.extractionResultsListView.Size = new System.Drawing.Size(960, 170);
			this.extractionResultsListView.TabIndex = 1;
			this.extractionResultsListView.UseCompatibleStateImageBehavior = false;
			this.extractionResultsListView.View = System.Windows.Forms.View.Details;
			// 
			// overallProgressBar
			// 
			this.overallProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.overallProgressBar.Location = new System.Drawing.Point(12, 25);
			this.overallProgressBar.Name = "overallProgressBar";
			this.overallProgressBar.Size = new System.Drawing.Size(960, 23);
			this.overallProgressBar.TabIndex = 2;
			// 
			// overallProgressLabel
			// 
			this.overallProgressLabel.AutoSize = true;
			this.overallProgressLabel.Location = new System.Drawing.Point(9, 9);
			this.overallProgressLabel.Name = "overallProgressLabel";
			this.overallProgressLabel.Size = new System.Drawing.Size(90, 13);
			this.overallProgressLabel.TabIndex = 3;
			this.overallProgressLabel.Text = "IdOverallProgress";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 420);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "IdExtractionDetails";
			// 
			// configTree
			// 
			this.configTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.configTree.Location = new System.Drawing.Point(4, 4);
			this.configTree.Name = "configTree";
			this.configTree.ProgressMode = Teltetia.Gui.Controls.ConfigTreeListDevEx.ProgressModes.WorldsOnly;
			this.configTree.Size = new System.Drawing.Size(943, 325);
			this.configTree.TabIndex = 0;
			this.configTree.OverallProgressChanged += new ConfigUniverseProgressChangedEventHandler(this.OnOverallConfigUpgradeProgressChanged);
			// 
			// acquireButton
			// 
			this.acquireButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.acquireButton.Location = new System.Drawing.Point(855, 612);
			this.acquireButton.Name = "acquireButton";
			this.acquireButton.Size = new System.Drawing.Size(117, 23);
			this.acquireButton.TabIndex = 6;
			this.acquireButton.Text = "IdBeginAcquisition";
			this.acquireButton.UseVisualStyleBackColor = true;
			this.acquireButton.Click += new System.EventHandler(this.OnBeginAcquisitionClicked);
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Location = new System.Drawing.Point(12, 54);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedTabPage = this.importTab;
			this.tabControl.Size = new System.Drawing.Size(960, 363);
			this.tabControl.TabIndex = 7;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.importTab,
            this.extractionTab});
			// 
			// importTab
			// 
			this.importTab.Controls.Add(this.configComparisonControl);
			this.importTab.Name = "importTab";
			this.importTab.Padding = new System.Windows.Forms.Padding(4, 4, 5, 5);
			this.importTab.Size = new System.Drawing.Size(952, 334);
			this.importTab.Text = "IdConfigurationComparison";
			// 
			// configComparisonControl
			// 
			this.configComparisonControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.configComparisonControl.Location = new System.Drawing.Point(4, 4);
			this.configComparisonControl.Name = "configComparisonControl";
			this.configComparisonControl.Size = new System.Drawing.Size(943, 325);
			this.configComparisonControl.TabIndex = 0;
			// 
			// extractionTab
			// 
			this.extractionTab.Controls.Add(this.configTree);
			this.extractionTab.Name = "extractionTab";
			this.extractionTab.Padding = new System.Windows.Forms.Padding(4, 4, 5, 5);
			this.extractionTab.PageVisible = false;
			this.extractionTab.Size = new System.Drawing.Size(952, 334);
			this.extractionTab.Text = "IdConfigurationExtraction";
			// 
			// buttonDontImport
			// 
			this.buttonDontImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDontImport.Enabled = false;
			this.buttonDontImport.Location = new System.Drawing.Point(12, 612);
			this.buttonDontImport.Name = "buttonDontImport";
			this.buttonDontImport.Size = new System.Drawing.Size(117, 23);
			this.buttonDontImport.TabIndex = 8;
			this.buttonDontImport.Text = "IdDontImport";
			this.buttonDontImport.UseVisualStyleBackColor = true;
			this.buttonDontImport.Visible = false;
			this.buttonDontImport.Click += new System.EventHandler(this.buttonDontImport_Click);
			// 
			// buttonImport
			// 
			this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonImport.Enabled = false;
			this.buttonImport.Location = new System.Drawing.Point(135, 612);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Size = new System.Drawing.Size(117, 23);
			this.buttonImport.TabIndex = 9;
			this.buttonImport.Text = "IdImport";
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Visible = false;
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// buttonBeginExtraction
			// 
			this.buttonBeginExtraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBeginExtraction.Location = new System.Drawing.Point(732, 612);
			this.buttonBeginExtraction.Name = "buttonBeginExtraction";
			this.buttonBeginExtraction.Size = new System.Drawing.Size(117, 23);
			this.buttonBeginExtraction.TabIndex = 10;
			this.buttonBeginExtraction.Text = "IdBeginExtraction";
			this.buttonBeginExtraction.UseVisualStyleBackColor = true;
			this.buttonBeginExtraction.Visible = false;
			this.buttonBeginExtraction.Click += new System.EventHandler(this.buttonBeginExtraction_Click);
			// 
			// ConfigurationExtractionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 647);
			this.Controls.Add(this.buttonBeginExtraction);
			this.Controls.Add(this.buttonImport);
			this.Controls.Add(this.buttonDontImport);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.acquireButton);
			this.Controls.Add(this.extractionResultsListView);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.overallProgressBar);
			this.Controls.Add(this.overallProgressLabel);
			this.helpProvider.SetHelpKeyword(this, "Place Holder");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Name = "ConfigurationExtractionDialog";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "IdExtractConfigFromSystem";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigurationExtractionDialog_FormClosed);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.Resize += new System.EventHandler(this.ConfigurationExtractionDialog_Resize);
			((System.ComponentModel.ISupportInitialize)(this.overallProgressBar.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.importTab.ResumeLayout(false);
			this.extractionTab.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
