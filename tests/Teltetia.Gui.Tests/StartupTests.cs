/*
 * Starts the application's services once and logs in with the account given on the command line.
 * It then checks login, permissions, the main window's project tree, every device property dialog,
 * recent-project handling, the single-instance pipe hand-over and a view's event unsubscription.
 * Private members of Program, DialogController and NetworkService are reached by reflection. The
 * tests share static state: the started services, the logged-in user, the command-line arguments
 * and one main window. Each test that opens a project or changes an argument therefore closes or
 * resets it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui;
using Teltetia.Gui.Main;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Gui.Services.Settings;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Xunit;

namespace Teltetia.Gui.Tests
{
    public class StartupTests
    {
        // The account that workgroup.dat (part 001's security template) holds.
        private const string UserName = "Admin";
        private const string Password = "admin";

        /// <summary>
        /// The start method is private, so it is found by name; if it is renamed, GetMethod returns
        /// null and the type initializer fails, which fails every test in the class.
        /// </summary>
        static StartupTests()
        {
            // Program's start without the splash, as with the /ns switch, once for the class.
            typeof(Program).GetMethod("InitialiseServicesWithNoSplash", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// The login command reads its credentials from Program.CommandLineArguments, so they are
        /// set there before it runs.
        /// </summary>
        private static void LogIn()
        {
            Program.CommandLineArguments.UserName = UserName;
            Program.CommandLineArguments.Password = Password;
            CommandCacheService.ApplicationLogin.Execute();
        }

        // One main window for the class: its tree follows every project opened after it.
        private static MainWindowView mainWindow;

        /// <summary>
        /// Logs in on every call but builds the window only on the first; later calls return that
        /// same instance.
        /// </summary>
        private static MainWindowView OpenMainWindow()
        {
            LogIn();
            return mainWindow ?? (mainWindow = new MainWindowView());
        }

        [Fact]
        public void ServicesStartAndTheCommandLineAccountLogsIn()
        {
            LogIn();

            Assert.True(CommandCacheService.ApplicationLogin.LoginSuccessfull);
            Assert.Equal(UserName, SecurityService.CurrentUser.UserName);
            Assert.Equal(UserName, SettingsService.ApplicationSettings.Environment.LastUser);
        }

        [Fact]
        public void TheFirstAccountHoldsEverySecuredFeature()
        {
            LogIn();
            Type securedFeature = typeof(Program).Assembly.GetType("Teltetia.Gui.Security.ISecuredFeature");
            // Collects every concrete class in the GUI assembly that implements ISecuredFeature,
            // found by its full name; each type's name is the failure message, so a failed
            // assertion names the feature.
            foreach (Type feature in typeof(Program).Assembly.GetTypes().Where(t => securedFeature.IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
            {
                Assert.True(SecurityService.CurrentUserHasPermissionForFeature(feature), feature.ToString());
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.False(SecurityService.AuthenticateUserCredentials(UserName, "wrong"));
            Assert.Null(SecurityService.CurrentUser);
        }

        [Fact]
        public void MainWindowShowsTheOpenedProjectAsATree()
        {
            MainWindowView window = OpenMainWindow();
            // The card list is refreshed so that DeviceList[0] reflects this machine; the test
            // needs at least one card.
            NetworkInterfaces.RefreshList();
            // Each run gets a new GUID-named folder, created before the project file is written
            // into it.
            string path = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Tests", Guid.NewGuid().ToString("N"), "site.vop");
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            // A project on this machine's first network card, so that opening it asks for no card.
            Project.NewProject(AssemblyInfoService.VersionNumber, path, "Site", "Main", NetworkInterfaces.DeviceList[0].MACAddress, false);
            Manager.VI6.Add(Project.Universe.Worlds[0]).Name = "Lobby inputs";
            try
            {
                // The already-open window's tree picks up the new project: one site node holding
                // one world node, whose four children hold the single added device under the first
                // of them.
                TreeListNode site = Assert.Single(window.MainTreeView.Nodes);
                TreeListNode main = Assert.Single(site.Nodes);
                Assert.Equal("Site", Item(window, site));
                Assert.Equal("Main", Item(window, main));
                Assert.Equal(4, main.Nodes.Count);
                Assert.Equal("Lobby inputs", Item(window, Assert.Single(main.Nodes[0].Nodes)));
            }
            finally
            {
                // Closing the project in finally keeps the shared window and later tests from
                // seeing this project when an assertion fails.
                Project.CloseProject();
            }
        }

        [Fact]
        public void EveryDevicePropertyDialogOpens()
        {
            MainWindowView window = OpenMainWindow();
            NetworkInterfaces.RefreshList();
            string path = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Tests", Guid.NewGuid().ToString("N"), "site.vop");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Project.NewProject(AssemblyInfoService.VersionNumber, path, "Site", "Main", NetworkInterfaces.DeviceList[0].MACAddress, false);
            // DialogController and its two methods are not public, so they are looked up by name;
            // IsPropertyDialogOpenFor is matched by its single UniverseEntity parameter.
            Type dialogController = typeof(MainWindowView).Assembly.GetType("Teltetia.Gui.Dialogs.DialogController");
            MethodInfo show = dialogController.GetMethod("ShowPropertyDialogFor", BindingFlags.NonPublic | BindingFlags.Static);
            MethodInfo isOpen = dialogController.GetMethod("IsPropertyDialogOpenFor", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(UniverseEntity) }, null);
            // A dialog's Load runs under the window's exception handler, which would hide its faults.
            List<Exception> loadFaults = new List<Exception>();
            // Faults raised while a dialog loads are collected here and checked after each device,
            // so a failure points at the device just shown.
            ThreadExceptionEventHandler onFault = (sender, e) => loadFaults.Add(e.Exception);
            Application.ThreadException += onFault;
            try
            {
                // Each device as the main window's Add menu creates it.
                foreach (PropertyInfo manager in typeof(Manager).GetProperties(BindingFlags.Public | BindingFlags.Static))
                {
                    // A manager counts only if its type has an Add method taking just a World and
                    // returning a HardwareDevice; all other managers are skipped.
                    MethodInfo add = manager.PropertyType.GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(World) }));
                    if (add == null || !typeof(HardwareDevice).IsAssignableFrom(add.ReturnType))
                    {
                        continue;
                    }
                    // Add is invoked on the manager instance read from the static property,
                    // creating the device in the project's first world.
                    object device = add.Invoke(manager.GetValue(null), new object[] { Project.Universe.Worlds[0] });
                    show.Invoke(null, new[] { device });
                    // The manager's property name is the failure message, naming the device type
                    // whose dialog did not open.
                    Assert.True((bool)isOpen.Invoke(null, new[] { device }), manager.Name);
                    Assert.Empty(loadFaults);
                }
            }
            finally
            {
                // The handler is removed first, so faults raised while forms close are not
                // collected by a finished test.
                Application.ThreadException -= onFault;
                // Every open form except the shared main window is closed; ToArray copies the list
                // first because closing a form changes Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window).ToArray())
                {
                    form.Close();
                }
                Project.CloseProject();
            }
        }

        [Fact]
        public void RecentProjectsKeepThePathAsGivenAndIgnoreCaseOnlyOnWindows()
        {
            // Three adds: the second differs from the first only in case, and the third repeats
            // the first exactly. On Windows this leaves the single entry "/Projects/Site.vop";
            // elsewhere only the exact repeat is folded, so both spellings remain.
            EnvironmentSettings settings = new EnvironmentSettings();
            settings.AddRecentProject("/Projects/Site.vop");
            settings.AddRecentProject("/projects/site.vop");
            settings.AddRecentProject("/Projects/Site.vop");

            Assert.Equal(Environment.OSVersion.Platform == PlatformID.Win32NT ? new[] { "/Projects/Site.vop" } : new[] { "/Projects/Site.vop", "/projects/site.vop" }, settings.RecentProjects);
        }

        [Fact]
        public void ALaterStartHandsItsProjectToTheRunningInstanceThroughThePipe()
        {
            // InstanceTookMessage is private; the asserts expect false when no pipe server
            // listens, and true once one receives the command line's project file.
            MethodInfo handOver = typeof(Program).GetMethod("InstanceTookMessage", BindingFlags.NonPublic | BindingFlags.Static);
            Program.CommandLineArguments.ProjectFile = "/Projects/Site.vop";
            try
            {
                // With no instance running, the start goes on by itself.
                Assert.False((bool)handOver.Invoke(null, null));
                // The test opens the server end of the single-instance pipe under the resource's
                // name and acts as the running instance.
                using (NamedPipeServerStream running = new NamedPipeServerStream(Resources.IdTeltetiaSingleInstanceComm))
                {
                    // The server waits for the connection and reads one line on a pool thread, so
                    // the hand-over call on this thread can connect and write; received.Result
                    // then blocks until that line arrives.
                    Task<string> received = Task.Run(() => { running.WaitForConnection(); return new StreamReader(running).ReadLine(); });
                    Assert.True((bool)handOver.Invoke(null, null));
                    Assert.Equal("/Projects/Site.vop", received.Result);
                }
            }
            finally
            {
                // The main window would open the command line's project.
                Program.CommandLineArguments.ProjectFile = string.Empty;
            }
        }

        [Fact]
        public void AViewUpdateManagerLeavesTheNetworkOfflineEventWhenItsViewIsDisposed()
        {
            // The event's backing delegate is a private static field; reading it shows which
            // handlers are attached.
            FieldInfo takenOffline = typeof(NetworkService).GetField("NetworkTakenOffline", BindingFlags.NonPublic | BindingFlags.Static);
            Control view = new Control();
            ViewUpdateManager manager = new ViewUpdateManager(view);
            // A null field, meaning no handlers, fails the type pattern and counts as not
            // subscribed; otherwise any handler whose target is this manager counts as subscribed.
            Func<bool> subscribed = () => takenOffline.GetValue(null) is Delegate handlers && handlers.GetInvocationList().Any(handler => handler.Target == manager);
            Assert.True(subscribed());

            // Disposing the view control is what must make the manager unsubscribe; the manager
            // itself is never disposed here.
            view.Dispose();
            Assert.False(subscribed());
        }

        private static string Item(MainWindowView window, TreeListNode node)
        {
            // Each node's data record is a MainTreeEntityAdapter, and the text in its ItemColumn
            // is what the tree tests compare.
            return ((MainTreeEntityAdapter)window.MainTreeView.GetDataRecordByNode(node)).GetValue("ItemColumn");
        }
    }
}
