/*
 * Commands that add, delete, edit and convert WS4 paging stations. They mirror the WS10 commands.
 * A constructor flag chooses between the normal and emergency variants, and Add passes it on to
 * Manager.WS4. Delete is enabled only for stations whose emergency flag matches. The convert
 * command flips the flag on the selected station and publishes the change.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	public class AddWS4Command : PagingExplorerCommand
	{
		/// <summary>
		/// Set only by the constructor; it defaults to false, so the parameterless command adds
		/// normal stations.
		/// </summary>
		bool mIsEmergencyPagingStation;

		public AddWS4Command()
		{
			Name = Resources.IdAddWS4;
			Description = Resources.IdAddWS4Desc;
			Image = ImageService.GetBitmap(DeviceType.WS4);
		}

		public AddWS4Command(bool isEmergencyPagingStation)
		{
			mIsEmergencyPagingStation = isEmergencyPagingStation;
			Name = mIsEmergencyPagingStation ? Resources.IdAddEWS4 : Resources.IdAddWS4;
			Description = mIsEmergencyPagingStation ? Resources.IdAddEWS4Desc : Resources.IdAddWS4Desc;
			Image = ImageService.GetBitmap(DeviceType.WS4);
		}

		/// <summary>
		/// Same limit rule as for the WS10 but reported as a warning. The result is false whenever
		/// Manager.WS4.CanAdd refuses the world, whatever showMessage is.
		/// </summary>
		public static bool CanAdd(bool showMessage, World world)
		{
			var canAdd = true;
			if (!Manager.WS4.CanAdd(world))
			{
				if (showMessage)
					MessageService.ShowWarning(string.Format(Resources.IdPagingStationLimit, SystemLimits.MaxPagingStations));
				canAdd = false;
			}

			return canAdd;
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var world = GetWorldOfSelectedEntity();
			if (!CanAdd(true, world))
				return;
			Manager.WS4.Add(world, mIsEmergencyPagingStation);
		}
	}

	public class ProjectDeleteWS4 : BaseDeleteUniverseEntityCommand
	{
		bool mIsEmergencyPagingStation;

		public override bool Enabled
		{
			get
			{
				// With a WS4 selected, the command is enabled only if the station's emergency flag
				// equals this command's. Otherwise the base result stands unchanged.
				var Enabled = base.Enabled;
				if (Enabled)
				{
					var ws4 = GetSelectedEntity<WS4>();
					if (ws4 != null)
						return Enabled = ws4.IsEmergencyPagingStation == mIsEmergencyPagingStation;
				}
				return Enabled;
			}
		}

		public ProjectDeleteWS4()
		{
			Name = Resources.IdDeleteWS4;
		}

		public ProjectDeleteWS4(bool isEmergencyPagingStation)
		{
			mIsEmergencyPagingStation = isEmergencyPagingStation;
			Name = mIsEmergencyPagingStation ? Resources.IdDeleteEWS4 : Resources.IdDeleteWS4;
			Description = mIsEmergencyPagingStation ? Resources.IdDeleteEWS4Desc : Resources.IdDeleteWS4Desc;
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var ws4 = GetSelectedEntity<WS4>();
			if (MessageService.AskQuestion(mIsEmergencyPagingStation ? Resources.IdDeleteAskEWS4 : Resources.IdDeleteAskWS4, Resources.IdDeleteConfirm))
				Manager.WS4.Delete(ws4);
		}

		protected override bool CanDelete()
		{
			// Deletion further requires the selected entity to be a WS4.
			return base.CanDelete() && GetSelectedEntity<WS4>() != null;
		}
	}

	public class EditWS4Command : PagingExplorerCommand
	{
		bool mIsEmergencyPagingStation;

		public override bool Enabled
		{
			// Enabled for any selected WS4 whatever its emergency flag; the flag only changes the
			// label texts.
			get { return SelectedEntityIs<WS4>(); }
		}

		public EditWS4Command()
		{
			Name = Resources.IdEditWS4;
			Description = Resources.IdEditWS4Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		public EditWS4Command(bool isEmergencyPagingStation)
		{
			mIsEmergencyPagingStation = isEmergencyPagingStation;
			Name = mIsEmergencyPagingStation ? Resources.IdEditEWS4 : Resources.IdEditWS4;
			Description = mIsEmergencyPagingStation ? Resources.IdEditEWS4Desc : Resources.IdEditWS4Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			Gui.Dialogs.DialogController.ShowPropertyDialogFor(GetSelectedEntity<WS4>());
		}
	}


	public class ToggleWS4EmergencyModeCommand : PagingExplorerCommand
	{
		public ToggleWS4EmergencyModeCommand()
		{
			Name = "Toggle WS4 Emergency Mode";
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		/// <summary>
		/// Chains to the parameterless constructor for the image and default name, then replaces
		/// the name with the target mode. True reads as converting to WS4, false as converting to
		/// EWS4.
		/// </summary>
		public ToggleWS4EmergencyModeCommand(bool isEmergencyPagingStation)
			: this()
		{
			Name = isEmergencyPagingStation ? Resources.IdConvertToWS4 : Resources.IdConvertToEWS4;
			Description = isEmergencyPagingStation ? Resources.IdConvertToWS4Desc : Resources.IdConvertToEWS4Desc;
		}

		public override bool Enabled
		{
			get { return !Gui.Dialogs.DialogController.IsPropertyDialogOpenFor(GetSelectedEntity<WS4>()); }
		}

		public override void Execute()
		{
			WS4 device = GetSelectedEntity<WS4>();
			Execute(device);
		}

		/// <summary>
		/// Toggles the given station's flag, records a configuration change, and then updates the
		/// station through UpdateCoreCommand with the second argument true.
		/// </summary>
		public void Execute(WS4 ws4)
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			ws4.IsEmergencyPagingStation = !ws4.IsEmergencyPagingStation;
			ConfigServerService.ConfigChangeMade();
			Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(ws4, true);
		}
	}
}
