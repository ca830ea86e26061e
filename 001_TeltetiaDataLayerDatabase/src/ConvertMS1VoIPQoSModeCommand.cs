using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Convert the MS1 QoS Mode from none to 'Best Effort'. It prevents the beta generation of snom to stop working
    /// after upgrading form beta.
    /// </summary>
    internal class ConvertMS1VoIPQoSModeCommand : BaseCommand
    {
        /// <summary>
        /// This command is used to convert the MS1 QoS mode.
        /// </summary>
        public override void Execute()
        {
            bool success = false;

            foreach (World world in Universe.Worlds)
            {
                foreach (MS1 ms1 in world.MS1s)
                {
                    // NONE and BEST_EFFORT each move one step up: NONE becomes BEST_EFFORT and
                    // BEST_EFFORT becomes DSCP. Running the command again would move them another
                    // step.
                    switch (ms1.Voip.Qos)
                    {
                        case QoS.NONE:
                            ms1.Voip.Qos = QoS.BEST_EFFORT;
                            break;
                        case QoS.BEST_EFFORT:
                            ms1.Voip.Qos = QoS.DSCP;
                            break;
                        default:
                            //Do nothing
                            break;
                    }

                    // Any MS1 counts as a change, even when its mode was left as it was.
                    success = true;
                }
            }

            if (success)
            {
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }
    }
}
