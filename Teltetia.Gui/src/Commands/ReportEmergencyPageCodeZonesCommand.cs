/*
 * Fills the emergency zone report table with one row per zone of each emergency page code in each
 * world of the universe; the table is cleared first, so repeated loads do not duplicate rows.
 */
using System;
using Teltetia.BusinessLayer;
using static Teltetia.Gui.Reporting.ReportData;

namespace Teltetia.Gui.Commands
{
    public class ReportEmergencyPageCodeZonesCommand : BaseReportCommand<EmergencyPageCodeZoneDataTable>
    {
        public ReportEmergencyPageCodeZonesCommand()
            : base(Resource.Resources.IdReportEmergencyPageCodeZones, "Teltetia.Gui.Reporting.EmergencyZoneByPageCode.rdlc", "ReportData_PageCodeZone", new EmergencyPageCodeZoneDataTable(), false)
        {
        }

        protected override void LoadTableData(EmergencyPageCodeZoneDataTable dataTable)
        {
            dataTable.Clear();

            foreach (var world in Project.Universe.Worlds)
            {
                foreach (var pageCode in world.EmergencyPageCodes)
                {
                    foreach (var zone in pageCode.EmergencyZones)
                    {
                        EmergencyPageCodeZoneRow row = dataTable.NewEmergencyPageCodeZoneRow();
                        // The page number is padded to three digits before the name, e.g. PageNo 7
                        // named Fire gives "007 - Fire"; a page code with no emergency zones adds
                        // no rows.
                        row.PageCode = String.Format("{0} - {1}", pageCode.PageNo.ToString("000"), pageCode.Name);
                        row.WorldName = world.Name;
                        row.WorldId = world.Id;
                        // A page code with no category gets an empty category string instead of
                        // null.
                        row.ZoneCategory = pageCode.EmergencyPageCodeCategory == null ? String.Empty : pageCode.EmergencyPageCodeCategory.Name;
                        row.ZoneId = zone.Id;
                        row.ZoneName = zone.Name;
                        dataTable.AddEmergencyPageCodeZoneRow(row);
                    }

                }

            }
        }
    }
}
