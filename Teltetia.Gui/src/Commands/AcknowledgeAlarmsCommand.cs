/*
 * Acknowledges every pending alarm through the alarm service. The command is offered only while an
 * alarm needs notification and network security is verified.
 */
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class AcknowledgeAlarmsCommand : SecureCommand
    {
        public AcknowledgeAlarmsCommand()
        {
            Name = Resources.IdAcknowledgeAlarms;
            Image = ImageService.GetBitmap("Alarm.bmp");
            Category = Resources.IdCommandsNetwork;
        }

        public override bool Enabled
        {
            get { return AlarmService.AlarmRequiresNotification && NetworkService.IsSecurityVerified; }
        }

        public override void Execute()
        {
            base.Execute();

            // When CanExecuteAlert is false after the base step, the command stops without
            // acknowledging anything.
            if (!CanExecuteAlert)
            {
                return;
            }

            AlarmService.AcknowledgeAllAlarms();
        }
    }
}
