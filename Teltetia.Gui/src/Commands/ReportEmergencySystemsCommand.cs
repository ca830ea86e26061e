/*
 * Builds the emergency-system report table. LoadTableData clears the table, walks every world that
 * has more than one LSI, and orders that world's LSIs by name then id. For each LSI found in the
 * world's EmergencySystemConfiguration, it passes that LSI's device list to AddDevices. AddDevices
 * splits the devices into three groups by device type, sorts each group with SortDeviceList and
 * appends one row per device: inputs first, then outputs, then controllers. So the rows for one
 * LSI stay together in that order. Execute adds nothing to the base command's behaviour.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using static Teltetia.Gui.Reporting.ReportData;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class ReportEmergencySystemsCommand : BaseReportCommand<EmergencySystemDataTable>
    {
        public ReportEmergencySystemsCommand()
            : base(Resources.IdEmergencySystem, "Teltetia.Gui.Reporting.EmergencySystem.rdlc", "ReportData_EmergencySystem", new EmergencySystemDataTable(), false)
        {
        }

        public override void Execute()
        {
            base.Execute();
        }

        /// <summary>
        /// Appends the rows for one LSI's device list to dataTable. Every row repeats the LSI role,
        /// the LSI id, the world name and the world id, so each row stands on its own without a
        /// parent record. The three loops differ only in the IO label and in the group they read.
        /// </summary>
        private void AddDevices(LSI lsi, List<HardwareDevice> devices, EmergencySystemDataTable dataTable)
        {
            List<HardwareDevice> inputDevices = new List<HardwareDevice>();
            List<HardwareDevice> outputDevices = new List<HardwareDevice>();
            List<HardwareDevice> controllerDevices = new List<HardwareDevice>();

            foreach (HardwareDevice device in devices)
            {
                // Only the listed types produce rows. VO4 and VO4e go to the group labelled Input,
                // VI8 and the VA types go to Output, and WS4 and WS10 go to Controller. LSI
                // entries and any type not named here add nothing, because the switch has no
                // default case.
                switch (device.DeviceType)
                {
                    case DeviceType.VO4:
                    case DeviceType.VO4e:
                        inputDevices.Add(device);
                        break;
                    case DeviceType.VI8:
                    case DeviceType.VA8600:
                    case DeviceType.VA8150CV:
                    case DeviceType.VA4300CV:
                    case DeviceType.VA4030:
                    case DeviceType.VA2060:
                        outputDevices.Add(device);
                        break;
                    case DeviceType.WS4:
                    case DeviceType.WS10:
                        controllerDevices.Add(device);
                        break;
                    case DeviceType.LSI:
                        break;
                }
            }

            // Each group is sorted on its own, so the name-then-id order holds within a group and
            // not across all of one LSI's rows.
            inputDevices.Sort(SortDeviceList);
            outputDevices.Sort(SortDeviceList);
            controllerDevices.Sort(SortDeviceList);

            foreach (HardwareDevice device in inputDevices)
            {
                EmergencySystemRow row = dataTable.NewEmergencySystemRow();
                row.IO = "Input";
                if (lsi.IsMaster)
                {
                    // CRLF splits the role word and the LSI name onto two lines in the report
                    // cell, for example "Master" above the name.
                    row.LSIName = string.Format("Master\r\n{0}", lsi.Name);
                }
                else
                {
                    row.LSIName = string.Format("Slave\r\n{0}", lsi.Name);
                }
                // X2 gives uppercase hex padded to at least two digits, so Id 10 becomes "0A". The
                // device id below uses the same format.
                row.LSIId = lsi.Id.ToString("X2");
                row.WorldName = lsi.World.Name;
                row.WorldId = lsi.World.Id;
                row.DeviceId = device.Id.ToString("X2");
                row.DeviceName = device.Name;
                row.DeviceDescription = device.Description;
                row.DeviceType = device.GetDeviceTypeString();
                // Joins the DeviceType enum name with the decimal id, for example "WS4_5". Devices
                // of different types that share an id therefore still get distinct keys.
                row.DeviceUniqueId = string.Format("{0}_{1}", device.DeviceType, device.Id);

                dataTable.AddEmergencySystemRow(row);
            }

            foreach (HardwareDevice device in outputDevices)
            {
                EmergencySystemRow row = dataTable.NewEmergencySystemRow();
                row.IO = "Output";
                if (lsi.IsMaster)
                {
                    row.LSIName = string.Format("Master\r\n{0}", lsi.Name);
                }
                else
                {
                    row.LSIName = string.Format("Slave\r\n{0}", lsi.Name);
                }
                row.LSIId = lsi.Id.ToString("X2");
                row.WorldName = lsi.World.Name;
                row.WorldId = lsi.World.Id;
                row.DeviceId = device.Id.ToString("X2");
                row.DeviceName = device.Name;
                row.DeviceDescription = device.Description;
                row.DeviceType = device.GetDeviceTypeString();
                row.DeviceUniqueId = string.Format("{0}_{1}", device.DeviceType, device.Id);

                dataTable.AddEmergencySystemRow(row);
            }

            foreach (HardwareDevice device in controllerDevices)
            {
                EmergencySystemRow row = dataTable.NewEmergencySystemRow();
                row.IO = "Controller";
                if (lsi.IsMaster)
                {
                    row.LSIName = string.Format("Master\r\n{0}", lsi.Name);
                }
                else
                {
                    row.LSIName = string.Format("Slave\r\n{0}", lsi.Name);
                }
                row.LSIId = lsi.Id.ToString("X2");
                row.WorldName = lsi.World.Name;
                row.WorldId = lsi.World.Id;
                row.DeviceId = device.Id.ToString("X2");
                row.DeviceName = device.Name;
                row.DeviceDescription = device.Description;
                row.DeviceType = device.GetDeviceTypeString();
                row.DeviceUniqueId = string.Format("{0}_{1}", device.DeviceType, device.Id);

                dataTable.AddEmergencySystemRow(row);
            }
        }

        /// <summary>
        /// Compares names with string.CompareTo, which is culture-sensitive, and falls back to Id
        /// only when the names are equal. Two devices both named "Hall" with ids 4 and 2 sort as 2
        /// then 4. x.Name must not be null unless both names are null, because CompareTo is called
        /// on it. The same comparison also orders the LSI list in LoadTableData.
        /// </summary>
        public static int SortDeviceList(HardwareDevice x, HardwareDevice y)
        {
            if (x.Name == y.Name)
            {
                return x.Id.CompareTo(y.Id);
            }

            return x.Name.CompareTo(y.Name);
        }

        protected override void LoadTableData(EmergencySystemDataTable dataTable)
        {
            // Clearing first means a repeated run rebuilds the table instead of appending to
            // earlier rows.
            dataTable.Clear();

            foreach (World world in Project.Universe.Worlds)
            {
                // Worlds with zero or one LSI add no rows at all, even if they have an emergency
                // configuration.
                if (world.LSIs.Count <= 1)
                {
                    continue;
                }

                List<LSI> lsiList = new List<LSI>();
                lsiList.AddRange(world.LSIs);
                // The LSIs are copied into a new list before sorting, so world.LSIs keeps its own
                // order.
                lsiList.Sort(SortDeviceList);

                foreach (LSI lsi in lsiList)
                {
                    // LSIs that the configuration does not contain are skipped, so GetDevices is
                    // asked only about LSIs the configuration holds.
                    if (world.EmergencySystemConfiguration.Contains(lsi))
                    {
                        List<HardwareDevice> devices = world.EmergencySystemConfiguration.GetDevices(lsi);
                        AddDevices(lsi, devices, dataTable);
                    }
                }
            }
        }
    }
}
