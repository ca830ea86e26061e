/*
 * Adds four preambles to every VI6 in every world, with minimum priorities 1, 2, 3 and 4 in that
 * order, and then flags the configuration as changed. Nothing checks for preambles that are
 * already there, so running it a second time appends a second set of four.
 */
using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
  class AddPreamblesToVI6sCommand : BaseCommand
  {
    public override void Execute()
    {
      bool needsSave = false;

      foreach (World world in Universe.Worlds)
      {
        foreach (VI6 vi6 in world.VI6s)
        {
          //create a minimum preamble
          var minPreamble = new Preamble { MinPriority = 1 };
          vi6.Preambles.Add(minPreamble);

          //create emer preamble
          var emerPreamble = new Preamble { MinPriority = 2 };
          vi6.Preambles.Add(emerPreamble);

          //create px2 preamble
          var px2Preamble = new Preamble { MinPriority = 3 };
          vi6.Preambles.Add(px2Preamble);

          //create px3 preamble
          var px3Preamble = new Preamble { MinPriority = 4 };
          vi6.Preambles.Add(px3Preamble);

          // This is set inside the inner loop, so the change is raised only when at least one VI6
          // exists.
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
