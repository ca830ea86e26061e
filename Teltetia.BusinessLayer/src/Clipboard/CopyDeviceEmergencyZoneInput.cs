/*
 * Copies an emergency zone input's name and description. It also makes new copies of the linked
 * emergency zone and message, using helper copiers that are created once and reused.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDeviceEmergencyZoneInput : CopyBaseEntity<DeviceEmergencyZoneInput>
    {
        CopyEmergencyZone copyEmergencyZone;
        CopyEmergencyMessage copyEmergencyMessage; 
        public CopyDeviceEmergencyZoneInput() 
        {
            copyEmergencyZone = new CopyEmergencyZone();
            copyEmergencyMessage = new CopyEmergencyMessage();
        }
        public override void Copy(DeviceEmergencyZoneInput source, DeviceEmergencyZoneInput target)
        {
            target.Name = source.Name;
            target.Description = source.Description;

            // If the source zone or message is null, the target's current value is left as it is
            // rather than set to null.
            if (source.EmergencyZone != null)
            {
                target.EmergencyZone = copyEmergencyZone.Copy(source.EmergencyZone);
            }

            if (source.EmergencyMessage != null)
            {
                target.EmergencyMessage = copyEmergencyMessage.Copy(source.EmergencyMessage);
            }
        }
    }
}
