/*
 * Fills the emergency-zone report table with one row for each pairing of an emergency zone and a
 * device that uses it. LoadTableData clears the table. Then, for every world and each of its
 * emergency zones, it tests every device of that world with
 * EmergencyZoneManager.DeviceUsesEmergencyZone and passes the matches to AddDeviceToTable. A
 * device used by several zones appears once per zone, and a zone that no device uses adds no row.
 */
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using static Teltetia.Gui.Reporting.ReportData;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ReportEmergencyZonesCommand : BaseReportCommand<EmergencyZonesDataTable>
    {
        public ReportEmergencyZonesCommand()
            : base(Resources.IdEmergencyZoneDevices, "Teltetia.Gui.Reporting.EmergencyZones.rdlc", "ReportData_EmergencyZone", new EmergencyZonesDataTable(), false)
        {
        }

        public override void Execute()
        {
            base.Execute();
        }

        private void AddDeviceToTable(HardwareDevice device, EmergencyZone zone, EmergencyZonesDataTable dataTable)
        {
            EmergencyZonesRow row = dataTable.NewEmergencyZonesRow();
            row.EmergencyZoneName = string.Format("'{0}' in World '{1}'", zone.Name, device.World.Name);
            // Joins the world id and the zone id, so world 2 and zone 5 give "2_5". Zones with the
            // same id in different worlds therefore get different keys.
            row.EmergencyZoneUniqueId = string.Format("{0}_{1}", device.World.Id, zone.Id);
            row.DeviceId = device.Id.ToString("X2");
            row.DeviceName = device.Name;
            row.DeviceDescription = device.Description;
            row.DeviceType = device.GetDeviceTypeString();

            dataTable.AddEmergencyZonesRow(row);
        }

        protected override void LoadTableData(EmergencyZonesDataTable dataTable)
        {
            // Clearing first means a repeated run does not keep rows from an earlier one.
            dataTable.Clear();
            
            foreach (World world in Project.Universe.Worlds)
            {
                foreach (EmergencyZone emergencyZone in world.EmergencyZones)
                {
                    // The device list is requested again for every zone, so each zone is checked
                    // against the world's full device list.
                    var hardwareDevices = world.GetListOfAllDevices();
                    foreach (HardwareDevice device in hardwareDevices)
                    {
                        // Only report on the ones that support the emergency zone
                        if (EmergencyZoneManager.DeviceUsesEmergencyZone(device, emergencyZone))
                        {
                            AddDeviceToTable(device, emergencyZone, dataTable);
                        }
                    }
                }
            }
        }
    }
}
