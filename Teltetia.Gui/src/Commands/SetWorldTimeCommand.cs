/*
 * Sets the clock in the selected world, or in the only world when the universe node is selected,
 * using either the local computer time or a date the user picks. Enabled needs a project with at
 * least one world and verified security. It refuses the universe node when several worlds exist,
 * and otherwise defers to SelectedWorldHasNoMS1sOrThereIsAnInterworlTunnelToTheRemoteWorld.
 * Execute may warn about a configured NTP server, shows WorldTimeDialog, and then picks a route. A
 * world with no MS1s, or whose time-sync master is not an MS1, gets a SetWorldTimeAction.
 * Otherwise the master MS1 receives an MS1SetTimeAction at its control address. Both actions are
 * started asynchronously, and their outcome is not reported here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements <see cref="ICommand"/> to Set World Time.
    /// </summary>
    public sealed class SetWorldTimeCommand : PagingExplorerCommand
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="SetWorldTimeCommand"/>.
        /// </summary>
        public SetWorldTimeCommand()
        {
            Name        = Resource.Resources.IdSetWorldTime;
            Description = Resource.Resources.IdSetWorldTimeDesc;
            Category    = Resource.Resources.IdCommandsTools;

            ShortcutKeys = Keys.T | Keys.Control;
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// The command is enabled when :
        ///  a) A project is open
        ///  c) We have a security token
        ///  d) We have a world selected
        ///  e) We have a MS1 in the world
        ///  f) We have an interworld tunnel open (if secure mode is on)
        /// </summary>
        public override bool Enabled
        {
            get 
            {
                // With no project or no worlds the command is disabled before any world is looked
                // up.
                if ((Project.Universe == null)              ||
                    (Project.Universe.Worlds.Count == 0))
                    return false;

                if (!NetworkService.IsSecurityVerified)
                    return false;
                
                // With one world, the universe node stands for that world; with two or more, the
                // universe node is refused.
                if (SelectedEntityIsUniverse() && Project.Universe.Worlds.Count > 1)
                {
                    return false;    // If more than one world, but world is selected
                }

                return SelectedWorldHasNoMS1sOrThereIsAnInterworlTunnelToTheRemoteWorld();
            }
        }

        /// <summary>
        /// Results, case by case: one world with no MS1s gives true. One world with MS1s, or any
        /// world among several, needs an open interworld tunnel for its id. If no world can be
        /// resolved, the result is false.
        /// </summary>
        public bool SelectedWorldHasNoMS1sOrThereIsAnInterworlTunnelToTheRemoteWorld() 
        {
            List<UniverseEntity> entities = new List<UniverseEntity>();

            MainTreeEntityAdapter entityAdapter = MainWindow.MainTreeListController.SelectedEntityAdapter;
            // Any node other than the universe adds its adapter's World. The universe node adds
            // the single world only when exactly one exists, so with several worlds the list stays
            // empty and the result is false.
            if (!(entityAdapter is UniverseEntityAdapter))
            {
                entities.Add(entityAdapter.World);
            }
            else 
            {
                if (Project.Universe.Worlds.Count == 1) 
                {
                    entities.Add(Project.Universe.Worlds[0]);
                }
            }

            if (entities.Count > 0)
            {
                // Only the first entry is ever added or read.
                World world = entities[0] as World;

                if (Project.Universe.Worlds.Count == 1) 
                {
                    if (world.MS1s.Count == 0)
                    {
                        return true;
                    }
                    else 
                    {
                        return InterworldService.IsInterworldTunnelOpenForWorld(world.Id);
                    }
                }
                else 
                {
                    return InterworldService.IsInterworldTunnelOpenForWorld(world.Id);
                }
            }
            return false;
        }

        #endregion

        #region ICommand Members

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;

            World world = GetWorldOfSelectedEntity();

            // The NTP warning applies to a single world that has MS1s, or to any world when there
            // are several. A lone world without MS1s is never warned.
            if ((Project.Universe.Worlds.Count == 1 && world.MS1s.Count > 0) ||
                Project.Universe.Worlds.Count > 1)
            {
                // A null or empty NtpServerAddress skips the question. Otherwise, answering No
                // stops before the time dialog opens.
                if (!String.IsNullOrEmpty(world.NtpServerAddress)) 
                {
                    if (!MessageService.AskQuestion(Resource.Resources.IdAreYouSureYouWishToChangeTheTimeInWorld,
                                                    string.Format(Resource.Resources.IdWarningWorldIsConfiguredForNTP, world.Id))) return;
                }
            }

            WorldTimeDialog worldTimeDialog = new WorldTimeDialog();
            // Cancelling the time dialog sends nothing.
            if (worldTimeDialog.ShowDialog(MainWindow) == DialogResult.OK)
            {
                if (world.MS1s.Count == 0)
                {
                    UpdateTimeInWorldUsingCobraNet(world, worldTimeDialog.UseLocalComputerTime, worldTimeDialog.Date);
                }
                else
                {
                    // The route follows the world's reported time-sync master, not just whether
                    // MS1s exist. For example, a world with two MS1s whose master is another
                    // device type still goes through SetWorldTimeAction.
                    DeviceTypeId timeSyncMaster = TimesyncService.GetTimeSyncMasterDeviceForWorld(world.Id);
                    if (timeSyncMaster.DeviceType == DeviceType.MS1)
                    {
                        // Send it to the MS1
                        UpdateTimeInWorldUsingIP(world, timeSyncMaster, worldTimeDialog.UseLocalComputerTime, worldTimeDialog.Date);
                    }
                    else
                    {
                        // Update it via CobraNet
                        UpdateTimeInWorldUsingCobraNet(world, worldTimeDialog.UseLocalComputerTime, worldTimeDialog.Date);
                       }
                }
            }
        }

        private void UpdateTimeInWorldUsingIP(World world, DeviceTypeId timeSyncMaster, bool useLocalTime, DateTime customTime)
        {
            // The master's DeviceId is looked up among the world's MS1s. If none matches, no
            // action is sent and the user is not told.
            MS1 ms1 = world.FindMS1ById(timeSyncMaster.DeviceId);
            if (ms1 != null)
            {
                MS1SetTimeAction action = null;
                // useLocalTime picks the constructor without a time argument, so customTime is
                // ignored; otherwise the picked time is passed.
                if (useLocalTime)
                {
                    action = new MS1SetTimeAction(world.Id, timeSyncMaster, ms1.ControlIPAddress);
                }
                else
                {
                    action = new MS1SetTimeAction(world.Id, timeSyncMaster, ms1.ControlIPAddress, customTime);
                }
                action.ExecuteAsync();
            }
        }

        private static void UpdateTimeInWorldUsingCobraNet(World world, bool useLocalTime, DateTime customTime)
        {
            SetWorldTimeAction action = null;
            // The same choice as for the MS1 route: the time argument is passed only when local
            // time is not used.
            if (useLocalTime)
            {
                action = new SetWorldTimeAction(world.Id);
            }
            else
            {
                action = new SetWorldTimeAction(world.Id, customTime);
            }
            action.ExecuteAsync();
        }

        #endregion
    }
}
