/*
 * Appends four empty connection names to each LSI in every world, then flags the configuration as
 * changed if any LSI exists, so worlds with no LSIs leave the flag untouched.
 */
using System;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    internal class AddLSITCPConnectionsCommand : BaseCommand
    {
        public override void Execute()
        {
            bool updated = false;
            foreach (World world in Universe.Worlds)
            {

                foreach (var device in world.LSIs)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        device.ConnectionNames.Add(String.Empty);
                    }
                    
                    updated = true;
                }

            }

            if (updated)
            {
                Universe.ConfigChangeMade = true;
            }
        }
    }
}
