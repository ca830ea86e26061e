using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
	/// <summary>
	/// This class defines the command to delete VA-8600 amplifier.
	/// </summary>
	public class DeleteVA8600Command : BaseDeleteUniverseEntityCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteVA8600Command"/> class.
		/// </summary>
		public DeleteVA8600Command() : base()
		{
			Name = Resources.IdDeleteVA8600;
			Description = Resources.IdDeleteVA8600Desc;
		}

		public override bool Enabled
		{
			get
			{
				bool enabled = SelectedEntityIs<VA8600>();
				if(enabled)
				{
					VA8600 va8600 = GetSelectedEntity<VA8600>();
					if(NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va8600))
						return !NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(va8600) ? base.Enabled : false;
					else
						return base.Enabled;
				}
				// Enabled only for a selected VA8600. A secondary unit in a chassis failover pair
				// cannot be deleted on its own, so the command is disabled for it. Every other
				// VA8600 follows the base rules.
				return enabled;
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

			// In chassis failover mode the prompt says that both the primary and the secondary
			// amplifier will be removed. Other modes get the plain single-device question.
			var amp = GetSelectedEntity<VA8600>();
			bool answer = false;

			//since artsip does not allow the amp to delete, need to show a special message.
			if(amp.FailoverMode == Devices.AmplifierFailoverMode.Chassis)
				answer = MessageService.AskQuestion(string.Format(Resources.IdAskDeletePrimaryAndSecondaryAmplifier, Resources.IdVA8600), Resources.IdDeleteConfirm);
			else
				answer = MessageService.AskQuestion(Resources.IdDeleteAskVA8600, Resources.IdDeleteConfirm);
			// Nothing is deleted unless the user confirms.
			if(answer)
				Manager.VA8600.Delete(amp);
		}
	}
}
