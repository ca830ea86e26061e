/*
 * Rewrites the Insecure setting on each MS1's VoIP configuration by reading its stored byte value
 * and mapping it to a member of the Insecure enum. The configuration change is raised whenever any
 * MS1 exists.
 */
using Teltetia.Network.Services;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
  internal class ConvertVoIPInsecureSettingCommand : BaseCommand
  {
    public override void Execute()
    {
      bool needsSave = false;

      foreach (World world in Universe.Worlds)
      {
        foreach (MS1 ms1 in world.MS1s)
        {
          // Values 1, 2 and 5 all map to RecommendedSecureAccepted. Any value outside 0 to 5
          // matches no case and is kept as it is.
          switch ((byte)ms1.Voip.Insecure)
          {
            case 0:
              ms1.Voip.Insecure = Insecure.Secure;
              break;
            case 1:
              ms1.Voip.Insecure = Insecure.RecommendedSecureAccepted;
              break;
            case 2:
              ms1.Voip.Insecure = Insecure.RecommendedSecureAccepted;
              break;
            case 3:
              ms1.Voip.Insecure = Insecure.MandatorySecure;
              break;
            case 4:
              ms1.Voip.Insecure = Insecure.RecommendedSecure;
              break;
            case 5:
              ms1.Voip.Insecure = Insecure.RecommendedSecureAccepted;
              break;
          }

          // This is set for every MS1, including those the switch left unchanged.
          needsSave = true;
        }
      }

      if (needsSave)
      {
        Universe.ConfigChangeMade = true;
        ConfigServerService.ConfigChangeMade();
      }
    }
  }
}
