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
                    // A mode never set (0, no QoS member) becomes DiffServ; ToS and DiffServ stay
                    // as the user chose them.
                    switch (ms1.Voip.Qos)
                    {
                        case 0:
                            ms1.Voip.Qos = QoS.DiffServ;
                            break;
                        case QoS.DiffServ:
                            ms1.Voip.Qos = QoS.DiffServ;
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
