using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to add an LSI-16 in this world.
	/// </summary>
	public class AddLSI16Command : PagingExplorerCommand
	{
		/// <summary>
		/// Set at construction. False adds a standard LSI-16 and true adds the e-variant. The flag
		/// is passed to the manager unchanged.
		/// </summary>
		bool isEVariant = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="AddLSI16Command"/> class.
		/// </summary>
		public AddLSI16Command() : base()
		{
			Name = Resources.IdAddLSI;
			Description = Resources.IdAddLSIDesc;
			Image = ImageService.GetBitmap(DeviceType.LSI
				);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AddLSI16Command"/> class.
		/// </summary>
		public AddLSI16Command(bool isEVariant) : base()
		{
			this.isEVariant = isEVariant;
			Name = isEVariant ? Resources.IdAddLSI16e : Resources.IdAddLSI;
			Description = isEVariant ? Resources.IdAddLSI16eDesc : Resources.IdAddLSIDesc;
			Image = ImageService.GetBitmap(DeviceType.LSI);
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
			// The limit check shows its message here, so the user learns why nothing was added.
			if(!CanAdd(true, world))
				return;

			LSI lsi = Manager.LSI16.Add(world, isEVariant);
		}

		/// <summary>
		/// Checks if a LSI can be added in this world
		/// </summary>
		/// <param name="showMessage"></param>
		/// <returns></returns>
		public static bool CanAdd(bool showMessage, World world)
		{
			var can = true;
			if(!Manager.LSI16.CanAdd(world))
			{
				if(showMessage)
				{
					// Two reasons for refusal are told apart. If large master/slave emergency
					// support is off and the world already holds 5 or more LSIs, the user is asked
					// to enable that option. Otherwise the message reports the limit using the
					// fixed number 50.
					if(!Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems && world.LSIs.Count >= 5)
						MessageService.ShowWarning(Resources.IdSupportForLargeEmergencySystemsMustBeExplicitlyEnabled);
					else
						MessageService.ShowWarning(string.Format(Resources.IdLSILimit, 50));
				}
				can = false;
			}
			return can;
		}
	}
}
