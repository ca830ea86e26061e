using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Object used to run the MS1 device maintenance tool
    /// </summary>
    public class RunTeltetiaMS1DeviceMaintenanceCommand : PagingExplorerCommand
    {
        #region Private Member Variables
        BlockingProgressDialog blockingDialog = null;
        string teltetiaExeDirectory;
        string ms1DeviceMaintenanceExe;
        #endregion
        public static string MS1DeviceMaintenanceFilename = "Teltetia.MS1.DeviceMaintenance.exe";
        #region Constructors
        /// <summary>
        /// Default Run Teltetia MS1 Device Maintenance Command
        /// </summary>
        public RunTeltetiaMS1DeviceMaintenanceCommand()
        {
            this.Name = Resources.IdMS1DeviceMaintenance;
            this.Category = Resources.IdCommandsNetwork;
            teltetiaExeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The tool is expected beside the running assembly.
            ms1DeviceMaintenanceExe = teltetiaExeDirectory + Path.DirectorySeparatorChar + MS1DeviceMaintenanceFilename;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Command Enabled?
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Enabled depends only on the tool's file being present, not on network or project
                // state.
                return File.Exists(this.ms1DeviceMaintenanceExe);
            }
        }

        /// <summary>
        /// Dependant on Base Class, will block UI
        /// </summary>
        private new BlockingProgressDialog BlockingDialog { get { return blockingDialog; } set { blockingDialog = value; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Execute command
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            // The dialog stays open, blocking the UI, until the tool exits and the worker closes
            // it.
            this.BlockingDialog = new BlockingProgressDialog(Resources.IdRunningMS1DeviceMaintenance,
                Resources.IdTeltetiaCannotBeUsedUntilTheMS1DeviceMaintenanceToolIsClosed, this.RunMS1DeviceMaintenanceToolOnABackgroundThread);

            this.BlockingDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            this.BlockingDialog.ShowDialog();
        }


         /// <summary>
        /// The first method called on the background thread is a bounce method so that we don't block Teltetia 
        /// while we wait for the childprocess to exit.
        /// </summary>
        public void RunMS1DeviceMaintenanceToolOnABackgroundThread()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.RunMS1DeviceMaintenanceTool));
        }

        /// <summary>
        /// This method actually starts the Device Maintenance Tool, but because of Teltetia's async nature, we must
        /// delegate thread control to avoid deadlock.
        /// </summary>
        /// <param name="state"></param>
        public void RunMS1DeviceMaintenanceTool(object state)
        {
            // The state is captured first so the network is only brought back online if it was
            // online before.
            bool wasNetworkServiceOnline = NetworkService.Online;

            //ensure we return the thread lock back to the Teltetia threads so they can be destroyed.
            try
            {
                // The network stack semaphore is released so the application's network threads can
                // finish, and it is taken back in the finally block even if starting the tool
                // throws.
                Program.ReleaseTeltetiaNetworkStackSemaphore();

                //Disconnect VS from the network so that it doesn't fight for access to the NIC with the Device Maint tool
                NetworkService.Online = false;

                //Pass in the current NIC so that the device maintenance tool can be pre-filled with the same NIC
                string nicMacAddress = SettingsService.ApplicationSettings.Environment.DefaultNicMacAddress;
                // A loaded project's NIC overrides the default from the settings.
                if (Project.Universe != null)
                    nicMacAddress = Project.Universe.ProjectInfo.NicMacAddress;

                Process p1 = Process.Start(this.ms1DeviceMaintenanceExe, nicMacAddress);

                p1.WaitForExit();

                // Exit code 0 is taken as success; this blocks the worker thread, not the UI.
                this.BlockingDialog.CloseDialog((p1.ExitCode == 0));

            }
            finally
            {
                Program.AcquireTeltetiaNetworkStackSemaphore();
            }

            //re-enable the service again.
            if (wasNetworkServiceOnline)
            {
                NetworkService.Online = true;
            }
        }
        
        #endregion
    }
}
