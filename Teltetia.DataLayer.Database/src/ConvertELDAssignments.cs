using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Upgrade step that picks the line-fault detection mode for every networked amplifier output
    /// channel from what the device type supports.
    /// </summary>
    internal class ConvertELDAssignments : BaseCommand
    {
        public override void Execute()
        {
            // Iterate through all the loaded worlds looking for any amplifier channels
            foreach (World world in Universe.Worlds)
            {
                List<NetworkedAmplifierProcessor> netAmps = world.GetNetworkedAmplifierProcessors();

                foreach (NetworkedAmplifierProcessor netAmp in netAmps)
                {
                    foreach (DeviceAudioOutputChannel outputChannel in netAmp.OutputChannels)
                    {
                        // Channels that already have ELDs defined become automatic; channels with
                        // none become manual.
                        if (ELDDefaultAndLimits.GetSupportedELDType(netAmp.DeviceType).Contains(ELDType.ELDs))
                        {
                            // This Device supports the automatic ELD mode. Is there any ELDs defined?
                            if (outputChannel.EldCount > 0)
                            {
                                outputChannel.ELDType = ELDType.ELDs;
                            }
                            else
                            {
                                outputChannel.ELDType = ELDType.None;
                            }
                        }
                        else
                        {
                            // The device type doesn't support automatic ELD. Make it manual and delete any defined ELDs
                            outputChannel.ELDType = ELDType.None;
                            // The count and the list are both cleared so the two stay consistent
                            // for device types that are limited to manual mode.
                            outputChannel.EldCount = 0;
                            outputChannel.ELDs.Clear();
                        }
                    }
                }
            }
        }
    }
}
