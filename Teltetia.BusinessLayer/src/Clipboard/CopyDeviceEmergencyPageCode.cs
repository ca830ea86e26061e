/*
 * Copies a device's emergency page code assignment: the key id and name are copied directly, and
 * the linked emergency page code is deep-copied.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDeviceEmergencyPageCode : CopyBaseEntity<DeviceEmergencyPageCode>
    {
        public override void Copy(DeviceEmergencyPageCode source, DeviceEmergencyPageCode target)
        {
            target.InputKeyId = source.InputKeyId;
            target.Name = source.Name;
            
            // When the source has no page code, the target's existing value is left untouched
            // rather than cleared. A new CopyEmergencyPageCode is built on each call.
            if (source.EmergencyPageCode != null)
            {
                target.EmergencyPageCode = new CopyEmergencyPageCode().Copy(source.EmergencyPageCode);                
            }
        }
    }
}
