/*
 * Sets the custom page length of every page code and emergency page code in each world to 120
 * seconds. It then flags a configuration change unconditionally, even when no codes exist.
 */
using System;
using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
  class SetPageCodeCustomPageLengthCommand : BaseCommand
  {
    public override void Execute()
    {
      foreach (World world in Universe.Worlds)
      {
        foreach (PageCode code in world.PageCodes)
        {
          code.CustomPageLength = (int)new TimeSpan(0, 0, 120).TotalSeconds;
        }

        foreach (EmergencyPageCode code in world.EmergencyPageCodes)
        {
          code.CustomPageLength = (int)new TimeSpan(0, 0, 120).TotalSeconds;
        }
      }

      Universe.ConfigChangeMade = true;
      ConfigServerService.ConfigChangeMade();
    }
  }
}
