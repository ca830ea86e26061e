/*
 * Base for delete commands: gives them the delete.bmp image and makes Enabled depend on CanDelete,
 * so deletion is offered only when the base command is enabled, a tree node entity is selected and
 * no property dialog is open for that entity.
 */
using System;
using Teltetia.Core;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// Provides a single point of execution for all deletion services.
	/// </summary>
	public abstract class BaseDeleteUniverseEntityCommand : PagingExplorerCommand
	{
		protected BaseDeleteUniverseEntityCommand()
			: base()
		{
			this.Image = ImageService.GetBitmap("delete.bmp");
		}

		#region Type Property

		public override bool Enabled
		{
			get { return CanDelete(); }
		}

		#endregion

		#region Internal Methods

		protected virtual bool CanDelete()
		{
			if (base.Enabled)
			{
				UniverseEntity entity = MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity;

				return (!(entity == null)) && (!DialogController.IsPropertyDialogOpenFor(entity));
			}

			return false;
		}

		#endregion
	}
}
