/*
 * Requires each world to have at least one MS1 when the universe has more than one world and
 * live-stream inter-world paging is disabled. In every other case it returns null, and the error
 * it does raise has no resolver.
 */
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMultiworldRequiresAnMS1PerWorld
    {
        public static ValidationMessage Validate(World world)
        {
            if (!Project.Universe.EnabledLiveStreamInterWorldPaging)
            { 
                if (Project.Universe.Worlds.Count > 1)
                {
                    if(world.MS1s.Count == 0)
                    { 
                        return new ValidationMessage(ValidationMessageType.Error, world, Resources.IdErrWorldRequiresAnMS1ForMultiworld, null, null);
                    }
                }
            }

            return null;
        }
    }
}
