using System.Collections.Generic;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for defining paste a specific context of a copied device.
	/// </summary>
	public class PasteSpecialCommand : SecureCommand
	{
		/// <summary>
		/// Chooses which part of the copied device this entry pastes.
		/// </summary>
		PasteContexts pasteContext;
		/// <summary>
		/// Filled only by the IPasteContext constructor. It stays null for the other constructors.
		/// </summary>
		List<PasteSpecialCommand> childCommands;
		/// <summary>
		/// -1 means no line. A positive value picks the LSI or ACI line for GPI pastes.
		/// </summary>
		int lineNumber;

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteSpecialCommand"/> class.
		/// </summary>
		/// <param name="name">The name of the command.</param>
		/// <param name="pasteContext">The paste context.</param>
		public PasteSpecialCommand(string name, PasteContexts pasteContext) : base()
		{
			this.mName = name;
			this.pasteContext = pasteContext;
			Description = Resources.IdPasteSpecialDesc;
			Category = Resources.IdCommandsEdit;
			Image = ImageService.GetBitmap("paste.bmp");
			lineNumber = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteSpecialCommand"/> class.
		/// </summary>
		/// <param name="name">The name of the command.</param>
		/// <param name="pasteContext">The paste context.</param>
		/// <param name="lineNumber">The LSI or ACI number in case this is a GPI among LSI16 or VoIP1 devices.</param>
		public PasteSpecialCommand(string name, PasteContexts pasteContext, int lineNumber) : base()
		{
			this.mName = name;
			this.pasteContext = pasteContext;
			Description = Resources.IdPasteSpecialDesc;
			Category = Resources.IdCommandsEdit;
			Image = ImageService.GetBitmap("paste.bmp");
			this.lineNumber = lineNumber;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteSpecialCommand"/> class.
		/// </summary>
		/// <param name="pasteContext">The paste context.</param>
		public PasteSpecialCommand(IPasteContext pasteContext) : this(Resources.IdPasteSpecial, PasteContexts.None)
		{
			// The parent entry itself uses PasteContexts.None. The real choices are the child
			// entries, built from the supported flags.
			CreateChildCommands(pasteContext.Contexts);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteSpecialCommand"/> class.
		/// </summary>
		public PasteSpecialCommand() : base()
		{
			// This constructor leaves pasteContext at its default and lineNumber at 0. Enabled
			// treats 0 the same as -1.
			Category = Resources.IdCommandsEdit;
			mName = Resources.IdPasteSpecial;
		}

		/// <summary>
		/// Gets the child commands.
		/// </summary>
		/// <value>The child commands.</value>
		public List<PasteSpecialCommand> ChildCommands
		{
			get { return childCommands; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has children.
		/// </summary>
		/// <value><c>true</c> if this instance has children; otherwise, <c>false</c>.</value>
		public bool HasChildren
		{
			// Both null and an empty list mean there is no submenu.
			get { return childCommands != null && childCommands.Count > 0; }
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		/// <value><c>true</c> if [the command is enabled]; otherwise, <c>false</c>.</value>
		public override bool Enabled
		{
			get
			{
				//only enable if there is an entity selected
				if(!(MainWindowView.MainWindow.MainTreeListController.SelectedEntityAdapter is FolderEntityAdapter))
				{
					var selectedEntity = MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity;

					// Paste special is disabled while a property dialog is open for the target
					// entity.
					if(selectedEntity != null && !Dialogs.DialogController.IsPropertyDialogOpenFor(selectedEntity))
					{
						var va8600 = selectedEntity as NetworkedAmplifierProcessor;
						// A secondary amplifier in chassis failover is excluded here too, as in
						// PasteCommand.
						if(va8600 != null && NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8600) && NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(va8600))
							return false;

						// Only positive line numbers use the line-specific check. Both -1 and 0
						// use the general check.
						if(lineNumber > 0)
							return PasteManager.CanPasteSpecial(selectedEntity, pasteContext, lineNumber);
						else
							return PasteManager.CanPasteSpecial(selectedEntity, pasteContext);
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			if(!CanExecuteAlert)
				return;

			UniverseEntity to = MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity;
			if(to != null)
			{
				// lineNumber is passed as it is, including -1, and the toolbar is refreshed
				// afterwards.
				PasteManager.PasteSpecial(to, pasteContext, lineNumber);
				MainWindowView.MainWindow.RefreshToolStrip(null, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Creates the specified paste context command.
		/// </summary>
		/// <param name="pasteContext">The paste context.</param>
		/// <param name="image">The image.</param>
		/// <returns>The resulted PasteSpecialCommand.</returns>
		static PasteSpecialCommand Create(PasteContexts pasteContext, System.Drawing.Bitmap image)
		{
			// Any context the switch does not list gets the IdUnknown label.
			string name = Resources.IdUnknown;
			switch(pasteContext)
			{
				case PasteContexts.ConfigurationSettings:
					// In Windows Forms menu text a single & marks a mnemonic, so && shows one
					// literal ampersand.
					name = "Configuration && Settings";
					break;
				case PasteContexts.AudioAndLiveControl:
					name = "Audio && Live Control";
					break;
				case PasteContexts.Preambles:
					name = Resources.IdPreambles;
					break;
				case PasteContexts.PageCodes:
					name = Resources.IdPageCodes;
					break;
				case PasteContexts.Zones:
					name = Resources.IdZones;
					break;
				case PasteContexts.ControlInputs:
					name = Resources.IdControlInputs;
					break;
				case PasteContexts.ControlOutputs:
					name = Resources.IdControlOutputs;
					break;
				case PasteContexts.VoIPConfiguration:
					name = Resources.IdVoIPConfiguration;
					break;
				case PasteContexts.Schedule:
					name = Resources.IdSchedule;
					break;
				case PasteContexts.Sequences:
					name = Resources.IdTTSSequences;
					break;
				case PasteContexts.Email:
					name = Resources.IdEmailNotificationConfiguration;
					break;
				case PasteContexts.SecurityPins:
					name = Resources.IdPinGroups;
					break;
				case PasteContexts.VoicePrompts:
					name = Resources.IdVoicePrompts;
					break;
				case PasteContexts.VirtualControlInputsAndCallActions:
					name = Resources.IdVirtualControlInputsAndCallActions;
					break;
			}
			return new PasteSpecialCommand(name, pasteContext);
		}

		/// <summary>
		/// Creates the child commands.
		/// </summary>
		/// <param name="supportedContexts">The supported paste contexts.</param>
		void CreateChildCommands(PasteContexts supportedContexts)
		{
			this.childCommands = new List<PasteSpecialCommand>();
			// Each flag is tested bitwise, and the order of these checks sets the submenu order.
			// For example, ConfigurationSettings | Zones gives two children: Configuration & Settings, then
			// Zones.
			if((supportedContexts & PasteContexts.ConfigurationSettings) > 0)
				this.childCommands.Add(Create(PasteContexts.ConfigurationSettings, Image));
			if((supportedContexts & PasteContexts.AudioAndLiveControl) > 0)
				this.childCommands.Add(Create(PasteContexts.AudioAndLiveControl, Image));
			if((supportedContexts & PasteContexts.ControlInputs) > 0)
				this.childCommands.Add(Create(PasteContexts.ControlInputs, Image));
			if((supportedContexts & PasteContexts.ControlOutputs) > 0)
				this.childCommands.Add(Create(PasteContexts.ControlOutputs, Image));
			if((supportedContexts & PasteContexts.PageCodes) > 0)
				this.childCommands.Add(Create(PasteContexts.PageCodes, Image));
			if((supportedContexts & PasteContexts.VirtualControlInputsAndCallActions) > 0)
				this.childCommands.Add(Create(PasteContexts.VirtualControlInputsAndCallActions, Image));
			if((supportedContexts & PasteContexts.Preambles) > 0)
				this.childCommands.Add(Create(PasteContexts.Preambles, Image));
			if((supportedContexts & PasteContexts.Zones) > 0)
				this.childCommands.Add(Create(PasteContexts.Zones, Image));
			if((supportedContexts & PasteContexts.Email) > 0)
				this.childCommands.Add(Create(PasteContexts.Email, Image));
			if((supportedContexts & PasteContexts.VoIPConfiguration) > 0)
				this.childCommands.Add(Create(PasteContexts.VoIPConfiguration, Image));
			if((supportedContexts & PasteContexts.Schedule) > 0)
				this.childCommands.Add(Create(PasteContexts.Schedule, Image));
			if((supportedContexts & PasteContexts.Sequences) > 0)
				this.childCommands.Add(Create(PasteContexts.Sequences, Image));
			if((supportedContexts & PasteContexts.VoicePrompts) > 0)
				this.childCommands.Add(Create(PasteContexts.VoicePrompts, Image));
			if((supportedContexts & PasteContexts.SecurityPins) > 0)
				this.childCommands.Add(Create(PasteContexts.SecurityPins, Image));
		}
	}
}
