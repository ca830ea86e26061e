using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for adding a DS10 to the system.
	/// </summary>
	public class AddDS10Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddDS10Command"/> class.
		/// </summary>
		public AddDS10Command() : base()
		{
			Name = Resources.IdAddDS10;
			Description = Resources.IdAddDS10Desc;
			// The DS10 uses the DigitalStation8 image.
			Image = ImageService.GetBitmap(DeviceType.DS10);
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if(!CanExecuteAlert)
				return;

			var world = GetWorldOfSelectedEntity();
			if(!CanAdd(true, world))
				return;
			var ds10 = Manager.DS10.Add(world);
		}

		/// <summary>
		/// Checks if any paging station can be added to the world. This depends on the amount of paging stations that are allowed.
		/// 
		/// </summary>
		/// <param name="showMessage">Set to <code>true</code> if you want a message to be displayed when we cannot add a station.</param>
		/// <returns><code>true</code> if a paging station can still be added. Otherwise, <code>false</code>.</returns>
		public static bool CanAdd(bool showMessage, World world)
		{
			var can = true;
			// The message uses the shared paging-station maximum, not a DS10-only figure.
			// AddDS4Command also goes through this check.
			if(!Manager.DS10.CanAdd(world))
			{
				if(showMessage)
					MessageService.ShowInformation(string.Format(Resources.IdPagingStationLimit, SystemLimits.MaxPagingStations));
				can = false;
			}
			return can;
		}
	}
}
