/*
 * Pairs an LSI with a list of emergency devices for paste-special. The devices are copied into a
 * new list, so later changes to the caller's list do not show here.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class EmergencySubSystemPasteItem : PasteSpecialItem
    {
        private readonly LSI lsi;
        private readonly List<HardwareDevice> emergencyDevices;

        public EmergencySubSystemPasteItem(LSI lsi, List<HardwareDevice> emergencyDevices)
        {
            this.lsi = lsi;
            this.emergencyDevices = new List<HardwareDevice>();
            this.emergencyDevices.AddRange(emergencyDevices);
        }

        public LSI LSI
        {
            get { return lsi; }
        }

        public List<HardwareDevice> EmergencyDevices
        {
            get { return emergencyDevices; }
        }
    }
}
