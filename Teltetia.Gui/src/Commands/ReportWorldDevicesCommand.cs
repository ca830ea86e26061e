/*
 * Fills the device-by-world report table. For each world it adds one row per device, with device
 * types taken in a fixed order, then one row per ELD found on each output channel of every
 * networked amplifier. The same six-column buffer is overwritten for every row, either by
 * PopulateRow or inline for ELDs.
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
    public class ReportWorldDevicesCommand : BaseReportCommand<DeviceWorldDataTable>
    {
        /// <summary>
        /// The base constructor is given the report title, the report definition resource, the data
        /// source name and a new table.
        /// </summary>
        public ReportWorldDevicesCommand()
            : base(Resources.IdReportWorldDevices, "Teltetia.Gui.Reporting.DeviceByWorld.rdlc",
            "ReportData_DeviceWorld", new DeviceWorldDataTable(), false)
        {
        }

        /// <summary>
        /// The table is cleared first, so repeated loads do not duplicate rows.
        /// </summary>
        protected override void LoadTableData(DeviceWorldDataTable dataTable)
        {
            dataTable.Clear();
            // The default view sorts by type, then by id.
            dataTable.DefaultView.Sort = "[DeviceType], [DeviceId] ASC";
            // One buffer is reused for all rows; each Add copies the values into a new row, so the
            // columns are [name, description, world name, type, world id, hex id].
            object[] row = new object[6];
            // Rows are grouped by world, and within a world by device type in the order of the
            // loops below.
            foreach (World world in Project.Universe.Worlds)
            {
                 foreach (HardwareDevice entity in world.MS1s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }

                foreach (HardwareDevice entity in world.DS10s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.DS4s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.WS10s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.WS4s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                // Networked amplifiers get their own device rows here; the ELD loop further down
                // walks them again.
                foreach (HardwareDevice entity in world.GetNetworkedAmplifierProcessors())
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.LSIs)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.VI6s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.VI8s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.VO4s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.WR1s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.GPIO1s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.ANCs)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.TTS1s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.VoIP1s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                foreach (HardwareDevice entity in world.POTS1s)
                {
                    PopulateRow(row, world, entity);
                    dataTable.Rows.Add(row);
                }
                
                //Print ELDs
                 foreach (HardwareDevice hardwareDevice in world.GetNetworkedAmplifierProcessors())
                 {
                     // Every ELD on each output channel of a networked amplifier gets its own row.
                     foreach (
                         var channel in
                             (hardwareDevice as NetworkedAmplifierProcessor).OutputChannels)
                     {
                         // A channel with no ELDs adds no rows.
                         foreach (var eld in channel.ELDs)
                         {
                             // The name column joins the location and the MAC address, for example
                             // "Lobby (mac)".
                             row[0] = string.Format("{0} ({1})", eld.Location, eld.MACAddress);
                             // The newline puts the channel on a second line of the description.
                             row[1] = string.Format("Device: {0}.\nChannel: {1}", hardwareDevice.Name, channel.Name);
                             row[2] = world.Name;
                             row[3] = "ELD-1";
                             row[4] = world.Id;
                             // ELD rows leave the id column empty.
                             row[5] = "";
                             dataTable.Rows.Add(row);
                         }
                     }
                 }
            }
        }

        /// <summary>
        /// Overwrites every column of the shared buffer, so no value is left over from an earlier
        /// ELD row.
        /// </summary>
        private static void PopulateRow(object[] row, World world, HardwareDevice entity)
        {
            row[0] = entity.Name;
            row[1] = entity.Description;
            row[2] = world.Name;
            // The type string fills the DeviceType column, which the default view sorts on first.
            row[3] = entity.GetDeviceTypeString();
            row[4] = world.Id;
            // The id is printed as at least two hex digits, for example 10 gives "0A" and 300
            // gives "12C".
            row[5] = entity.Id.ToString("X2");
        }
        
    }
}
