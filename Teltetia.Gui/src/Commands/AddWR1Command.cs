using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to add a WR1 in this world.
	/// </summary>
	public class AddWR1Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddWR1Command"/> class.
		/// </summary>
		public AddWR1Command() : base()
		{
			Name = Resources.IdAddWR1;
			Description = Resources.IdAddWR1Desc;
			Image = ImageService.GetBitmap(DeviceType.WR1);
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
			// Checked here with messages on. Callers can also use the static CanAdd with false to
			// test without showing anything.
			if(!CanAdd(true, world))
				return;

			WR1 wr1 = Manager.WR1.Add(world);
		}

		/// <summary>
		/// Checks if a device can be added in this world
		/// </summary>
		/// <param name="showMessage"></param>
		/// <returns></returns>
		public static bool CanAdd(bool showMessage, World world)
		{
			var can = true;
			// Over the limit the user gets a warning that includes SystemLimits.MaxWR1s.
			if(!Manager.WR1.CanAdd(world))
			{
				if(showMessage)
					MessageService.ShowWarning(string.Format(Resources.IdWR1Limit, SystemLimits.MaxWR1s));
				can = false;
			}
			return can;
		}
	}
}
