/*
 * Clamps the duck level of each user audio input scheduled event into the range -100 to -3, and
 * raises a configuration change only if some value had to be moved.
 */
using Teltetia.Core;
using Teltetia.Network.Services;

namespace Teltetia.DataLayer.Database
{
  class ConvertUserInputScheduledEventDuckLevelCommand : BaseCommand
  {
    public override void Execute()
    {
      bool needsSave = false;

      foreach (World world in Universe.Worlds)
      {
        foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
        {
          if (scheduleEvent.EventType == Devices.ScheduleEventType.UserAudioInput)
          {
            var userScheduleEvent = scheduleEvent as UserAudioInputEvent;
            // For example, -1 becomes -3 and -150 becomes -100, while -20 is left alone and does
            // not set needsSave.
            if (userScheduleEvent.DuckLevel > -3)
            {
              userScheduleEvent.DuckLevel = -3;
              needsSave = true;
            }
            else if(userScheduleEvent.DuckLevel < -100)
            {
              userScheduleEvent.DuckLevel = -100;
              needsSave = true;
            }
          }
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
