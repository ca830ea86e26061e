/*
 * Commands that add, delete, edit and convert WS10 paging stations. The add, delete and edit
 * commands carry an emergency flag fixed at construction, and that flag picks their label texts.
 * Add passes the flag to the manager. Delete enables itself only when the selected station's flag
 * matches, so the normal and emergency variants each act on their own kind of station. Every
 * Execute runs the base Execute first and stops when CanExecuteAlert is false.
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
	public class AddWS10Command : PagingExplorerCommand
	{
		/// <summary>
		/// Set only by the constructor; the parameterless constructor leaves it false, so that
		/// command adds and deletes normal stations.
		/// </summary>
		bool mIsEmergencyPagingStation;

		public AddWS10Command()
		{
			Name = Resources.IdAddWS10;
			Description = Resources.IdAddWS10Desc;
			Image = ImageService.GetBitmap(DeviceType.WS10);
		}

		public AddWS10Command(bool isEmergencyPagingStation)
		{
			mIsEmergencyPagingStation = isEmergencyPagingStation;
			Name = mIsEmergencyPagingStation ? Resources.IdAddEWS10 : Resources.IdAddWS10;
			Description = mIsEmergencyPagingStation ? Resources.IdAddEWS10Desc : Resources.IdAddWS10Desc;
			Image = ImageService.GetBitmap(DeviceType.WS10);
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var world = GetWorldOfSelectedEntity();
			if (!CanAdd(true, world))
				return;
			Manager.WS10.Add(world, mIsEmergencyPagingStation);
		}

		/// <summary>
		/// Unlike the ANC check, the limit message here is shown as information and cites
		/// SystemLimits.MaxPagingStations; showMessage false gives a silent test.
		/// </summary>
		public static bool CanAdd(bool showMessage, World world)
		{
			var canAdd = true;
			if (!Manager.WS10.CanAdd(world))
			{
				if (showMessage)
					MessageService.ShowInformation(string.Format(Resources.IdPagingStationLimit, SystemLimits.MaxPagingStations));
				canAdd = false;
			}

			return canAdd;
		}
	}

	public class ToggleWS10EmergencyModeCommand : PagingExplorerCommand
	{
		public ToggleWS10EmergencyModeCommand()
		{
			Image = ImageService.GetBitmap("Properties.bmp");
			Name = "Toggle WS10 Emergency Mode";
		}
		
		public ToggleWS10EmergencyModeCommand(bool isEmergencyPagingStation)
		{
			// The label names the mode being converted to. A command built with true reads as
			// converting to WS10, and one built with false as converting to EWS10.
			Name = isEmergencyPagingStation ? Resources.IdConvertToWS10 : Resources.IdConvertToEWS10;
			Description = isEmergencyPagingStation ? Resources.IdConvertToWS10Desc : Resources.IdConvertToEWS10Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		public override bool Enabled
		{
			// Disabled while a property dialog is open for the selected WS10, so the flag cannot
			// be flipped while that dialog is showing.
			get { return !Gui.Dialogs.DialogController.IsPropertyDialogOpenFor(GetSelectedEntity<WS10>()); }
		}

		public override void Execute()
		{
			WS10 device = GetSelectedEntity<WS10>();
			Execute(device);
		}

		/// <summary>
		/// Flips the flag in place, reports a configuration change, and pushes the updated station
		/// through UpdateCoreCommand. Callers can use this overload to toggle a given station
		/// instead of the selection.
		/// </summary>
		public void Execute(WS10 ws10)
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			ws10.IsEmergencyPagingStation = !ws10.IsEmergencyPagingStation;
			ConfigServerService.ConfigChangeMade();
			Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute(ws10, true);
		}
	}

	public class DeleteWS10Command : BaseDeleteUniverseEntityCommand
	{
		bool mIsEmergencyPagingStation;

		public override bool Enabled
		{
			get
			{
				// Starts from the base rule. When a WS10 is selected, the result becomes whether
				// its emergency flag equals this command's, so a command built with true is
				// disabled for a normal station.
				var Enabled = base.Enabled;
				if (Enabled)
				{
					var ws10 = GetSelectedEntity<WS10>();
					if (ws10 != null)
						return Enabled = ws10.IsEmergencyPagingStation == mIsEmergencyPagingStation;
				}
				return Enabled;
			}
		}

		public DeleteWS10Command()
		{
			Name = Resources.IdDeleteWS10;
		}

		public DeleteWS10Command(bool isEmergencyPagingStation)
		{
			mIsEmergencyPagingStation = isEmergencyPagingStation;
			Name = mIsEmergencyPagingStation ? Resources.IdDeleteEWS10 : Resources.IdDeleteWS10;
			Description = mIsEmergencyPagingStation ? Resources.IdDeleteEWS10Desc : Resources.IdDeleteWS10Desc;
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var ws10 = GetSelectedEntity<WS10>();
			if (MessageService.AskQuestion(mIsEmergencyPagingStation ? Resources.IdDeleteAskEWS10 : Resources.IdDeleteAskWS10, Resources.IdDeleteConfirm))
				Manager.WS10.Delete(ws10);
		}

		protected override bool CanDelete()
		{
			return base.CanDelete() && GetSelectedEntity<WS10>() != null;
		}
	}

	public class EditWS10Command : PagingExplorerCommand
	{
		bool mIsEmergencyPagingStation;

		public EditWS10Command()
		{
			Name = Resources.IdEditWS10;
			Description = Resources.IdEditWS10Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		public EditWS10Command(bool isEmergencyPagingStation)
		{
			mIsEmergencyPagingStation = isEmergencyPagingStation;
			Name = mIsEmergencyPagingStation ? Resources.IdEditEWS10 : Resources.IdEditWS10;
			Description = mIsEmergencyPagingStation ? Resources.IdEditEWS10Desc : Resources.IdEditWS10Desc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		public override bool Enabled
		{
			get { return SelectedEntityIs<WS10>(); }
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			Gui.Dialogs.DialogController.ShowPropertyDialogFor(GetSelectedEntity<WS10>());
		}
	}
}
