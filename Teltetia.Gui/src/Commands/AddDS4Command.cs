using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command for adding a DS4 to the system.
	/// </summary>
	public class AddDS4Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddDS4Command"/> class.
		/// </summary>
		public AddDS4Command() : base()
		{
			Name = Resources.IdAddDS4;
			Description = Resources.IdAddDS4Desc;
			Image = ImageService.GetBitmap(DeviceType.DS4);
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
			// The DS4 has no limit check of its own. It uses the DS10 paging-station check and
			// message.
			if(!AddDS10Command.CanAdd(true, world))
				return;
			var ds4 = Manager.DS4.Add(world);
		}
	}
}
