/*
 * Maps a control handle onto the control handle in the given world that has the same HandleId.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class ControlHandleResolver : WorldEntityResolver<ControlHandle>
    {
        protected override ControlHandle Find(ControlHandle controlHandle, World world)
        {
            return world.FindControlHandleByHandleId(controlHandle.HandleId);
        }
    }
}
