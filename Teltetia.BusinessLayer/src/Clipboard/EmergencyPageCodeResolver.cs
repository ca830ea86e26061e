/*
 * Maps emergency page codes into a target World by page number, then re-links their emergency
 * zones and category against that world. The DeviceEmergencyPageCode overloads replace each
 * wrapper's page code in place.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    internal class EmergencyPageCodeResolver : WorldEntityResolver<EmergencyPageCode>
    {
        readonly EmergencyZoneResolver emergencyZoneResolver;

        public EmergencyPageCodeResolver()
        {
            emergencyZoneResolver = new EmergencyZoneResolver();
        }

        /// <summary>
        /// A null page code stays null instead of being passed to the resolver.
        /// </summary>
        public void Resolve(DeviceEmergencyPageCode devicePageCode, World targetWorld)
        {
            if (devicePageCode.EmergencyPageCode != null)
            {
                devicePageCode.EmergencyPageCode = Resolve(devicePageCode.EmergencyPageCode, targetWorld);
            }
        }

        public void Resolve(List<DeviceEmergencyPageCode> deviceEmergencyPageCodes, World targetWorld)
        {
            // Entries are only updated, never removed, so the backward order does not change which
            // entries are visited.
            for (int i = deviceEmergencyPageCodes.Count - 1; i >= 0; i--)
            {
                Resolve(deviceEmergencyPageCodes[i], targetWorld);
            }
        }

        public override EmergencyPageCode Resolve(EmergencyPageCode emergencyPageCode, World targetWorld)
        {
            EmergencyPageCode targetEmergency = base.Resolve(emergencyPageCode, targetWorld);

            // We need to find the right zones.
            if (targetEmergency != null)
            {
                emergencyPageCode.World = targetWorld;
                emergencyZoneResolver.Resolve(targetEmergency.EmergencyZones, targetWorld, true);
                if (targetEmergency.EmergencyPageCodeCategory != null)
                {
                    // Replaced by the category of the same name in the target world.
                    targetEmergency.EmergencyPageCodeCategory = targetWorld.FindEmergencyPageCodeCategoryByName(targetEmergency.EmergencyPageCodeCategory.Name);
                    // index 0 is no category, and does not contain a world.
                }
            }

            return targetEmergency;
        }

        /// <summary>
        /// Matching uses PageNo, so the target world needs a page code with the same number.
        /// </summary>
        protected override EmergencyPageCode Find(EmergencyPageCode item, World targetWorld)
        {
            return targetWorld.FindEmergencyPageCodeByPageNo(item.PageNo);
        }
    }
}
