using System;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for pasting device in the currently-selected device.
	/// </summary>
	public class PasteCommand : SecureCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PasteCommand"/> class.
		/// </summary>
		public PasteCommand() : base()
		{
			Name = Resources.IdPaste;
			Description = Resources.IdPasteDesc;
			Category = Resources.IdCommandsEdit;
			Image = ImageService.GetBitmap("paste.bmp");
			ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
		}

		/// <summary>
		/// Gets a value indicating whether [the command is enabled].
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// A secondary amplifier in chassis failover takes no paste. Every other target
				// follows the PasteManager rules.
				var ampSelected = MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity as NetworkedAmplifierProcessor;
				if(ampSelected != null && NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(ampSelected) && NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(ampSelected))
					return false;

				return PasteManager.CanPaste(MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity);
			}
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var selectedItem = MainWindowView.MainWindow.MainTreeListController.SelectedEntityAdapter;
			if(selectedItem != null)
			{
				try
				{
					// A universe target, or a clipboard that holds a whole world, pastes as a
					// world. Otherwise the device goes into the selected item's world. If that
					// item has no world, nothing is pasted.
					if(selectedItem.UniverseEntity.IsUniverse || ClipboardManager.Copy.IsWorld)
						PasteManager.PasteWorld();
					else if(selectedItem.World != null)
						PasteManager.PasteDevice(selectedItem.World);
				}
				catch(SystemLimitsExceededException exc)
				{
					// Going over a system limit shows the exception text as a warning and does not
					// let the exception escape.
					MessageService.ShowWarning(exc.Message);
				}
				finally
				{
					// The toolbar is refreshed whether the paste succeeded or failed, so command
					// states match the tree.
					MainWindowView.MainWindow.RefreshToolStrip(null, EventArgs.Empty);
				}
			}
		}
	}
}
