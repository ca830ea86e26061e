/*
 * Copies one LSIInput's settings onto another existing LSIInput. Plain values are assigned
 * directly, while the emergency message and emergency zone are replaced by the results of helper
 * copiers. These copiers are held in fields and built once in the constructor.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyLSIInput : CopyBaseEntity<LSIInput>
    {
        /// <summary>
        /// Both helper copiers are created once per instance and reused by every Copy call on it.
        /// </summary>
        private CopyEmergencyZone copyEmergencyZone;
        private CopyEmergencyMessage copyEmergencyMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyLSIInput"/> class.
        /// </summary>
        public CopyLSIInput()
        {
            this.copyEmergencyMessage = new CopyEmergencyMessage();
            this.copyEmergencyZone = new CopyEmergencyZone();
        }

        /// <summary>
        /// Copies the data of the source to the target.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        public override void Copy(LSIInput source, LSIInput target)
        {
            target.Name = source.Name;
            target.OptionModule = source.OptionModule;
            target.InputType = source.InputType;
            target.Channel = source.Channel;
            target.Description = source.Description;
            target.Function = source.Function;
            target.Type = source.Type;
            target.LogicLevel = source.LogicLevel;
            target.ActiveState = source.ActiveState;
            target.AllSystemEmergencyZones = source.AllSystemEmergencyZones;
            // When the source has no emergency message, the target keeps its existing message
            // rather than being set to null. The zone below is handled the same way.
            if (source.EmergencyMessage != null)
            {
                target.EmergencyMessage = copyEmergencyMessage.Copy(source.EmergencyMessage);
            }
            if (source.EmergencyZone != null)
            {
                target.EmergencyZone = copyEmergencyZone.Copy(source.EmergencyZone);
            }
            target.InputEventType = source.InputEventType;
            target.InputEventValue = source.InputEventValue;
        }
    }
}
