using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to add a VoIP1 in this world.
	/// </summary>
	public class AddVoIP1Command : PagingExplorerCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AddVoIP1Command"/> class.
		/// </summary>
		public AddVoIP1Command() : base()
		{
			Name = Resources.IdAddVoIP1;
			Description = Resources.IdAddVoIP1Desc;
			Image = ImageService.GetBitmap(DeviceType.VoIP1
				);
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

			// A new VoIP1 gets its voice prompts at once through a second command. The prompts are
			// set up before this command finishes.
			TelcoDevice telcoDevice = Manager.VoIP1.Add(world);
			new AddTelcoDeviceVoicePromptsCommand(telcoDevice).Execute();
		}

		/// <summary>
		/// Checks if a device can be added in this world
		/// </summary>
		/// <param name="showMessage"></param>
		/// <param name="world"></param>
		/// <returns></returns>
		public static bool CanAdd(bool showMessage, World world)
		{
			var can = true;
			// A refusal is shown as information, not as a warning. The message includes
			// SystemLimits.MaxVoIP1s.
			if(!Manager.VoIP1.CanAdd(world))
			{
				if(showMessage)
					MessageService.ShowInformation(string.Format(Resources.IdVoIP1Limit, SystemLimits.MaxVoIP1s));
				can = false;
			}
			return can;
		}
	}
}
