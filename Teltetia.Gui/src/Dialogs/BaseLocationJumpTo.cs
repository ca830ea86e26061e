using Teltetia.Core;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Where a property dialog should jump to: the entity (page code, zone, emergency message,
    /// TTS sequence, schedule event...) whose settings are to be shown.
    /// </summary>
    public class BaseLocationJumpTo
    {
        private readonly UniverseEntity entity;

        public BaseLocationJumpTo(UniverseEntity entity)
        {
            this.entity = entity;
        }

        public UniverseEntity Entity
        {
            get { return entity; }
        }
    }
}
