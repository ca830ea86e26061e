/*
 * Provides the explorer commands that add, delete and edit ANC entities. Each Execute first runs
 * the base Execute and stops if CanExecuteAlert is false. The work is then handed to Manager.ANC1
 * or to the property dialog controller. Adding targets the world of the current selection and is
 * refused once the manager reports that world is full.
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
	public class AddANC1Command : PagingExplorerCommand
	{
		public AddANC1Command()
		{
			Name = Resources.IdAddANC;
			Description = Resources.IdAddANCDesc;
			Image = ImageService.GetBitmap(DeviceType.ANC);
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var world = GetWorldOfSelectedEntity();
			if (!CanAdd(true, world))
				return;
			Manager.ANC1.Add(world);
		}

		/// <summary>
		/// Static so callers can test the limit without a prompt by passing showMessage as false.
		/// With true, an error citing SystemLimits.MaxANCs is shown before false is returned.
		/// </summary>
		public static bool CanAdd(bool showMessage, World world)
		{
			var canAdd = true;
			if (!Manager.ANC1.CanAdd(world))
			{
				if (showMessage)
					MessageService.ShowError(string.Format(Resources.IdANCLimit, SystemLimits.MaxANCs));
				canAdd = false;
			}

			return canAdd;
		}
	}

	public class DeleteANC1Command : BaseDeleteUniverseEntityCommand
	{
		public DeleteANC1Command()
		{
			Name = Resources.IdDeleteANC;
			Description = Resources.IdDeleteANCDesc;
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			var ANC = GetSelectedEntity<ANC>();
			if (MessageService.AskQuestion(Resources.IdDeleteAskANC, Resources.IdDeleteConfirm))
				Manager.ANC1.Delete(ANC);
		}

		protected override bool CanDelete()
		{
			// Deletion also requires the selected entity to be an ANC, so the command stays
			// unavailable for other entity types.
			return base.CanDelete() && GetSelectedEntity<ANC>() != null;
		}
	}

	public class EditANC1Command : PagingExplorerCommand
	{
		public EditANC1Command()
		{
			Name = Resources.IdEditANC;
			Description = Resources.IdEditANCDesc;
			Image = ImageService.GetBitmap("Properties.bmp");
		}

		public override bool Enabled
		{
			get { return SelectedEntityIs<ANC>(); }
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			Gui.Dialogs.DialogController.ShowPropertyDialogFor(GetSelectedEntity<ANC>());
		}
	}
}
