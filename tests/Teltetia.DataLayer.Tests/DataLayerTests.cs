/*
 * Exercises the data layer against real files in temporary folders. It covers saving and loading a
 * project through IDataStore, the security workgroup with its users and roles, the device log, and
 * the schema update that converts a project to a newer database version. NewUniverse builds the
 * shared project fixture: one world with two zones, several devices and a CobraNet background
 * input. TempFile gives each call its own folder, so tests never share a file. Most tests write a
 * file first and then assert on what is read back from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using Teltetia.Core;
using Teltetia.DataLayer.Database;
using Xunit;

namespace Teltetia.DataLayer.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Each call makes a new Guid-named folder under the temp path, so two calls asking for the
        /// same file name get different paths.
        /// </summary>
        private static string TempFile(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Teltetia.DataLayer.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        private static Universe NewUniverse()
        {
            Universe universe = new Universe { Name = "Site", Description = "Test site" };
            universe.ProjectInfo.NicMacAddress = "00:11:22:33:44:55";
            universe.ProjectInfo.DatabaseVersion = "1.0.0.0";
            universe.ProjectInfo.CreationGUIVersion = "1";
            World world = new World { Id = 1, Name = "World 1", Description = "Main world", TimeZone = "Etc/UTC", NtpServerAddress = "ntp.local", SystemMuteText = "Muted" };
            universe.Worlds.Add(world);
            // The byte loop gives the zones ids 1 and 2, the ids and names the load test checks.
            for (byte id = 1; id <= 2; id++)
                world.Zones.Add(new Zone { World = world, Id = id, Name = "Zone " + id, Description = "Zone " + id, PageInhibitPriorityThreshold = 75 });
            world.VI6s.Add(new VI6 { World = world, Id = 3, Name = "VI6 (3)", Description = "VI6" });
            world.VO4s.Add(new VO4 { World = world, Id = 4, Name = "VO4 (4)", Description = "VO4" });
            VA2060 amplifier = new VA2060 { World = world, Id = 5, Name = "VA2060 (5)", Description = "VA2060" };
            world.VA2060s.Add(amplifier);
            // The ANC holds the amplifier object itself, which lets the load test check that the
            // reference is restored to the loaded VA2060.
            world.ANCs.Add(new ANC { World = world, Id = 6, Name = "ANC (6)", Description = "ANC", Microphone1Gain = 12.5f, NetworkedAmplifierProcessor = amplifier });
            CobraNetBackgroundInput background = new CobraNetBackgroundInput { World = world, Name = "Music", Description = "CobraNet music", Bundle = 300 };
            background.InputChannels.Add(new CobraNetAudioInputBundleChannel { CobraNetBackgroundInput = background, Name = "Left", BundleChannel = 1, Active = true });
            world.CobraNetBackgroundInputs.Add(background);
            return universe;
        }

        [Fact]
        public void UniverseIsSavedAndLoadedBack()
        {
            string path = TempFile("project.vop");
            IDataStore store = DataStore.CreateInstance();

            // Save and Load use the same path, and every assertion reads from the Universe that
            // Load returns, not from the one that was saved.
            store.Save(path, NewUniverse());
            Universe loaded = store.Load(path);

            Assert.Equal("Site", loaded.Name);
            World world = Assert.Single(loaded.Worlds);
            Assert.Equal("World 1", world.Name);
            Assert.Equal(new[] { "Zone 1", "Zone 2" }, world.Zones.Select(z => z.Name).ToArray());
            Assert.Equal(new byte[] { 1, 2 }, world.Zones.Select(z => z.Id).ToArray());
            Assert.Equal("VI6 (3)", Assert.Single(world.VI6s).Name);
            Assert.Equal(4, Assert.Single(world.VO4s).Id);
            VA2060 amplifier = Assert.Single(world.VA2060s);
            Assert.Equal("VA2060 (5)", amplifier.Name);
            ANC anc = Assert.Single(world.ANCs);
            Assert.Equal(12.5f, anc.Microphone1Gain);
            // Assert.Same requires the loaded ANC to point at the very VA2060 found in the loaded
            // world's list, not at a separate object.
            Assert.Same(amplifier, anc.NetworkedAmplifierProcessor);
            CobraNetBackgroundInput background = Assert.Single(world.CobraNetBackgroundInputs);
            Assert.Equal(300, background.Bundle);
            Assert.Equal("Left", Assert.Single(background.InputChannels).Name);
        }

        [Fact]
        public void NonTeltetiaDeviceWithoutDescriptionIsLoadedBack()
        {
            string path = TempFile("project.vop");
            IDataStore store = DataStore.CreateInstance();
            Universe universe = NewUniverse();
            World world = universe.Worlds[0];
            // The empty Description is the case under test: it must come back as an empty string.
            world.NonTeltetiaDevices.Add(new NonTeltetiaCobraNetDevice { World = world, Name = "Tesira", Description = string.Empty, Type = Teltetia.Devices.NonTeltetiaCobraNetDeviceType.TesiraOneCard });

            store.Save(path, universe);
            Universe loaded = store.Load(path);

            NonTeltetiaCobraNetDevice device = Assert.Single(Assert.Single(loaded.Worlds).NonTeltetiaDevices);
            Assert.Equal("Tesira", device.Name);
            Assert.Equal(string.Empty, device.Description);
        }

        [Fact]
        public void WorkgroupAddsAuthenticatesAndRefusesUsers()
        {
            string path = TempFile("workgroup.dat");
            // CreateSecurityDatabase writes the workgroup file, and the manager below is then
            // constructed without being given a path.
            ConfigurationManager.CreateSecurityDatabase(path, true);
            WorkgroupManager manager = new WorkgroupManager();

            // The first login: Admin/admin in Administrators, which holds every secured feature.
            User admin = manager.Authenticate("Admin", "admin");
            Assert.NotNull(admin);
            Role administrators = Assert.Single(admin.Roles);
            Assert.Equal((int)SecurityRole.Administrator, administrators.PrimaryKey);
            Assert.Equal(manager.GetFeatures().Count, administrators.SecuredFeatures.Count);

            SecuredFeature feature = manager.GetFeatures().First();
            Role operators = new Role { RoleName = "Operators" };
            // AddRole returns the key of the new role. It is stored on the Role object so that the
            // user's role and the later DeleteRole refer to the saved role.
            operators.PrimaryKey = manager.AddRole(operators.RoleName, new[] { feature.PrimaryKey });
            // Password holds User.Hash of the text, yet Authenticate is called below with the
            // plain text and is expected to succeed.
            User user = new User { UserName = "operator", Password = User.Hash("secret") };
            user.Roles.Add(operators);
            manager.AddUser(user);

            User authenticated = manager.Authenticate("operator", "secret");
            Assert.NotNull(authenticated);
            Assert.Equal("Operators", Assert.Single(authenticated.Roles).RoleName);
            Assert.Equal(feature.FeatureName, Assert.Single(authenticated.Roles[0].SecuredFeatures).FeatureName);
            // A wrong password gives null, not an exception.
            Assert.Null(manager.Authenticate("operator", "wrong"));

            // A role still given to a user cannot be deleted; nor can the Admin user.
            Assert.Throws<SecurityException>(() => manager.DeleteRole(operators));
            Assert.Throws<SecurityException>(() => manager.DeleteUser(admin));
        }

        [Fact]
        public void DeviceLogIsCreatedAndFilled()
        {
            string path = TempFile("log.dat");
            IDataStore store = DataStore.CreateInstance();
            // CloseLog in the finally block runs even when an assertion fails, so the log started
            // by CreateLog is closed after every run.
            store.CreateLog(path);
            try
            {
                DateTime time = new DateTime(2026, 3, 5, 8, 30, 0);
                // A non-zero return means the row was stored. This record carries sequence number
                // 7 and the next one 8, both for device 3 of world 1 with 9 as the last argument.
                Assert.NotEqual(0, DeviceLogDA.InsertTableDirect(1, "VI6 (3)", "VI6", 3, 7, "Fault", 2, time, time, 3, "Input fault", 9));
                Assert.NotEqual(0, DeviceLogDA.InsertTableDirect(1, "VI6 (3)", "VI6", 3, 8, "Fault", 2, time.AddMinutes(1), time.AddMinutes(1), 1, "Cleared", 9));
                // The same record sent again is stored once.
                Assert.Equal(0, DeviceLogDA.InsertTableDirect(1, "VI6 (3)", "VI6", 3, 8, "Fault", 2, time, time, 1, "Cleared", 9));
                // This VO4 record is left out of the table, because FillLog asks only for the VI6
                // with id 3.
                DeviceLogDA.InsertTableDirect(1, "VO4 (4)", "VO4", 4, 1, "Info", 1, time, time, 0, "Other device", 10);

                LogDataTable table = new LogDataTable();
                // The table is expected to get the two VI6 messages in the order they were
                // inserted, the earlier one first.
                store.FillLog(table, 1, "VI6", 3, 100);

                Assert.Equal(new[] { "Input fault", "Cleared" }, table.Rows.Cast<LogDataRow>().Select(r => r.Message).ToArray());
                Assert.Equal(time, ((LogDataRow)table.Rows[0]).EventTime);
                // The first and last sequence numbers of the stored VI6 rows are 7 and 8, so the
                // rejected duplicate added nothing.
                Assert.Equal(8, DeviceLogDA.GetLastSeqNo(1, 9, 3));
                Assert.Equal(7, DeviceLogDA.GetFirstSeqNo(1, 9, 3));
            }
            finally
            {
                store.CloseLog();
            }
        }

        [Fact]
        public void SchemaUpdateRunsTheConversionCommands()
        {
            string path = TempFile("old.vop");
            IDataStore store = DataStore.CreateInstance();
            Universe old = NewUniverse();
            old.ProjectInfo.DatabaseVersion = "0.9";
            // One MS1 whose QoS mode was never set, one whose user chose ToS.
            foreach (byte qos in new byte[] { 0, (byte)Teltetia.Devices.QoS.ToS })
                old.Worlds[0].MS1s.Add(new MS1 { World = old.Worlds[0], Id = (byte)(7 + qos), Name = "MS1", Description = "MS1", Lan4IPAddress = IPAddress.Any, Lan4GatewayIPAddress = IPAddress.Any, Lan4SubNetMaskIPAddress = IPAddress.Any, Voip = { Qos = (Teltetia.Devices.QoS)qos } });
            store.Save(path, old);

            SchemaUpdateCommand update = new SchemaUpdateCommand(path, new Version(0, 9), new Version(1, 0, 0, 0), "Teltetia.Database", new ProjectConversionInfo { MS1DefaultVoicePrompts = new List<VoicePrompt>() });
            update.Execute();

            // GetDatabaseVersion reads the version from the file, which shows that the update
            // wrote the new version back.
            Assert.Equal("1.0.0.0", store.GetDatabaseVersion(path));
            World world = Assert.Single(update.Universe.Worlds);
            // AddPreamblesToVI6sCommand gives each VI6 its four preambles.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, world.VI6s[0].Preambles.Select(p => p.MinPriority).ToArray());
            // The conversion marks the project as changed.
            Assert.True(update.Universe.ConfigChangeMade);
            // ConvertMS1VoIPQoSModeCommand gives the unset mode one and keeps the chosen one.
            Assert.Equal(new[] { Teltetia.Devices.QoS.DiffServ, Teltetia.Devices.QoS.ToS }, world.MS1s.Select(m => m.Voip.Qos).ToArray());

            // A project at the current version has nothing to convert.
            Assert.Throws<ApplicationException>(() => new SchemaUpdateCommand(path, new Version(1, 0, 0, 0), new Version(1, 0, 0, 0), "Teltetia.Database", new ProjectConversionInfo()).Execute());

            // The project's version list is not the security database's: that has nothing to convert.
            string security = TempFile("workgroup.dat");
            ConfigurationManager.CreateSecurityDatabase(security, true);
            ApplicationException none = Assert.Throws<ApplicationException>(() => new SchemaUpdateCommand(security, new Version(0, 9), new Version(1, 0, 0, 0), "Security.Database", new ProjectConversionInfo()).Execute());
            // This failure is told apart from other ApplicationExceptions by its message, the
            // IdNoConversionRequired resource string.
            Assert.Equal(Teltetia.Resource.Resources.IdNoConversionRequired, none.Message);
        }
    }
}
