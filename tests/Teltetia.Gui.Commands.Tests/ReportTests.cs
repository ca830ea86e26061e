/*
 * Checks each report command against a shared small fixture and against the command's embedded
 * report definition. SmallUniverse opens a new project in its own temp folder, fills one world
 * through business-layer commands and managers, and closes the project when disposed. The theory
 * creates a report command, takes its private table from the base class by reflection and fills it
 * through LoadTableData. It then parses the report's embedded definition to check the data set
 * name and that every data field exists as a table column. The assembly attribute below makes the
 * tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Network;
using Xunit;

// Project and the managers keep the open project as static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Teltetia.Gui.Commands.Tests
{
    /// <summary>A small universe: one world with a zone, page codes, an emergency zone and a few devices.</summary>
    public sealed class SmallUniverse : IDisposable
    {
        /// <summary>
        /// The world the fixture fills, which is the first world of the new project.
        /// </summary>
        public readonly World World;
        /// <summary>
        /// A temp folder unique to this instance, so two fixtures never share project files.
        /// </summary>
        public readonly string Folder;

        public SmallUniverse()
        {
            // Format N gives 32 hex digits with no dashes, which makes a plain folder name.
            Folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Commands.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // A network card of this machine, so that opening the project asks for none.
            NetworkInterfaces.RefreshList();
            // Uses a fixed address when the machine reports no network card.
            string mac = NetworkInterfaces.DeviceCount > 0 ? NetworkInterfaces.DeviceList[0].MACAddress : "00:11:22:33:44:55";
            // Creates the project as site.vop in the folder. The new universe becomes
            // Project.Universe, which the setup below and the tests both read.
            Project.NewProject(1234, Path.Combine(Folder, "site.vop"), "Site", "Main", mac, false);
            World = Project.Universe.Worlds[0];

            Zone zone = new Zone { Name = "Lobby" };
            new AddZoneCommand(World, zone).Execute();
            // Page number 7 with the name Call appears in the page code report as 007 - Call, with
            // the number padded to three digits.
            PageCode pageCode = new PageCode { Name = "Call", PageNo = 7, PagingPriority = 12 };
            pageCode.Zones.Add(zone);
            new AddPageCodeCommand(World, pageCode).Execute();
            EmergencyZone emergencyZone = new EmergencyZone { Name = "Fire" };
            new AddEmergencyZoneCommand(World, emergencyZone).Execute();
            // Priority 200 is the value the paging priority theory case looks for. This page code
            // is added through its manager with World set directly.
            EmergencyPageCode emergencyPageCode = new EmergencyPageCode { Name = "Evacuate", PageNo = 9, PagingPriority = 200, World = World };
            emergencyPageCode.EmergencyZones.Add(emergencyZone);
            Manager.EmergencyPageCode.AddEmergencyPageCodeToWorld(emergencyPageCode);

            // The MS1, VO4, VA8600 and the two LSI16 units are the five devices of the world
            // devices report.
            Manager.MS1.Add(World).Name = "Controller";
            VO4 vo4 = Manager.VO4.Add(World);
            vo4.Name = "Outputs";
            // The VO4's first output feeds the Lobby, which makes the one zone output channel row.
            // The amplifier's second output feeds the Fire emergency zone, which makes the one
            // emergency zone row.
            vo4.OutputChannels[0].Zone = zone;
            VA8600 amplifier = Manager.VA8600.Add(World);
            amplifier.Name = "Amplifier";
            amplifier.OutputChannels[1].EmergencyZone = emergencyZone;
            LSI first = Manager.LSI16.Add(World);
            LSI second = Manager.LSI16.Add(World);
            // Each LSI is added on its own, and the VO4 and the amplifier are added under the
            // first LSI. Two rows in the emergency systems report come from this setup.
            World.EmergencySystemConfiguration.AddDevice(first);
            World.EmergencySystemConfiguration.AddDevice(first, vo4);
            World.EmergencySystemConfiguration.AddDevice(first, amplifier);
            World.EmergencySystemConfiguration.AddDevice(second);
        }

        public void Dispose()
        {
            // Closing the project clears the static state before the next test opens its own.
            Project.CloseProject();
        }
    }

    public class ReportTests
    {
        /// <summary>
        /// Each report command fills its table from the universe, and every field its report definition
        /// shows is a column of that table, under the data set name the command hands to the viewer.
        /// </summary>
        [Theory]
        [InlineData(typeof(ReportWorldDevicesCommand), 5, "DeviceName", "Amplifier")]
        [InlineData(typeof(ReportZoneOutputChannelsCommand), 1, "DeviceName", "Outputs")]
        [InlineData(typeof(ReportPageCodeZonesCommand), 1, "PageCode", "007 - Call")]
        [InlineData(typeof(ReportEmergencyPageCodeZonesCommand), 1, "PageCode", "009 - Evacuate")]
        [InlineData(typeof(ReportPagingPriorityCommand), 2, "Priority", "200")]
        [InlineData(typeof(ReportEmergencySystemsCommand), 2, "IO", "Output")]
        [InlineData(typeof(ReportEmergencyZonesCommand), 1, "DeviceName", "Amplifier")]
        [InlineData(typeof(ReportNonTeltetiaDevicesCommand), 0, null, null)]
        public void ReportTableIsFilledAndMatchesItsDefinition(Type commandType, int rows, string column, string value)
        {
            // The fixture is not kept in a variable, because only the project it opens is needed.
            using (new SmallUniverse())
            {
                // Each command has a public parameterless constructor, and its direct base class
                // declares the private fields read below.
                object command = Activator.CreateInstance(commandType);
                Type baseType = commandType.BaseType;
                DataTable table = (DataTable)Field(baseType, command, "dataTable");
                // LoadTableData is non-public on the command type and fills the table it is given.
                // The table passed in is the command's own field, so the rows stay with the
                // command.
                commandType.GetMethod("LoadTableData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(command, new object[] { table });

                // The expected counts follow from SmallUniverse; for example, the world devices
                // case expects the five devices added there, and the last case expects no rows at
                // all.
                Assert.Equal(rows, table.Rows.Count);
                // A null column skips the value check, which only the case with no rows uses.
                if (column != null)
                {
                    // Convert.ToString turns numeric cells such as priority 200 into text, so they
                    // compare with the string value.
                    Assert.Contains(value, table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])));
                }

                string resource = (string)Field(baseType, command, "reportEmbeddedResourceName");
                string dataSet = (string)Field(baseType, command, "reportDataSourceName");
                // The definitions are embedded in the assembly that holds ReportData. An unknown
                // resource name gives a null stream, which the next assertion reports.
                using (Stream stream = typeof(Teltetia.Gui.Reporting.ReportData).Assembly.GetManifestResourceStream(resource))
                {
                    Assert.NotNull(stream);
                    XDocument definition = XDocument.Load(stream);
                    // Elements are matched by local name, so the definition's XML namespace does
                    // not matter; Single requires exactly one DataSet element.
                    XElement set = definition.Descendants().Single(e => e.Name.LocalName == "DataSet");
                    Assert.Equal(dataSet, (string)set.Attribute("Name"));
                    foreach (XElement field in set.Descendants().Where(e => e.Name.LocalName == "DataField"))
                    {
                        // The text of each DataField names a column the report binds to, and a
                        // missing column fails with both the field and the table named.
                        Assert.True(table.Columns.Contains(field.Value), field.Value + " is not a column of " + table.TableName);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a non-public instance field declared on the given type, here the command's base
        /// class, because a private base field cannot be found through the derived type.
        /// </summary>
        private static object Field(Type type, object instance, string name)
        {
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instance);
        }
    }
}
