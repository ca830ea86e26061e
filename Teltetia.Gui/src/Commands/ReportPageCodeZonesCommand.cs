/*
 * Builds the data for the page-code zone report, one row per zone of each page code in each world
 * of the loaded universe. The base report command receives the report title, the embedded .rdlc
 * resource name, the data source name and the table to fill.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using static Teltetia.Gui.Reporting.ReportData;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ReportPageCodeZonesCommand : BaseReportCommand<PageCodeZoneDataTable>
    {
        public ReportPageCodeZonesCommand()
            : base(Resources.IdReportPageCodeZones, "Teltetia.Gui.Reporting.ZoneByPageCode.rdlc",
            "ReportData_PageCodeZone", new PageCodeZoneDataTable(), false)
        {
        }

        protected override void LoadTableData(PageCodeZoneDataTable dataTable)
        {
            // Clearing first means a repeated run rebuilds the table rather than appending
            // duplicate rows.
            dataTable.Clear();
            foreach (World world in Project.Universe.Worlds)
            {
                foreach (PageCode pageCode in world.PageCodes)
                {
                    foreach (Zone zone in pageCode.Zones)
                    {
                        PageCodeZoneRow row = dataTable.NewPageCodeZoneRow();

                        // Page numbers are zero-padded to three digits, so page 7 named Lobby
                        // becomes "007 - Lobby".
                        row.PageCode = string.Format("{0} - {1}", pageCode.PageNo.ToString("000"), pageCode.Name);
                        row.WorldName = world.Name;
                        row.WorldId = world.Id;
                        row.ZoneWorldName = zone.World.Name;
                        row.ZoneCategory = zone.Category == null ? string.Empty : zone.Category.Name;
                        row.ZoneId = zone.Id;
                        row.ZoneName = zone.Name;

                        dataTable.AddPageCodeZoneRow(row);
                    }
                }
            }
        }
    }
}
