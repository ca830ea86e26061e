using System;
using System.ComponentModel;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Gui.Splash;
using Teltetia.Network;
using Teltetia.Resource;


namespace Teltetia.Gui
{
    public static class Program
    {
        private delegate void CloseSplashScreenCallback();
        private delegate void ShowProgressCallback(SplashForm form, int percentage, string text);
        private delegate void ProcessTeltetiaInstanceMessageDelegate(string message);

        /// <summary>
        /// A named system-wide semaphore with a single slot, so only one process holding this name
        /// runs the network stack at a time.
        /// </summary>
        static Semaphore teltetiaNetworkStackSemaphore = new Semaphore(1, 1, "{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");

        public static class CommandLineArguments
        {
            public static bool NoSplash;
            public static bool ShowConfigColumn;
            public static string ProjectFile = String.Empty;
            public static string UserName = String.Empty;
            public static string Password = String.Empty;
            public static bool WritePLDDetectionLog = false;
            public static bool WriteIMAutoCharacterisationLog = false;
            public static bool WriteIMLog = false;
        }

        // Forms used by the executable
        static SplashForm splash;

        // Background worker used to initialise application services
        static BackgroundWorker backgroundWorker;

        // Flag indicating whether or not the services have been initialised
        static bool initialised;

        // Flag service instanc communication session
        static NamedPipeServerStream teltetiaInstanceComm;

        // Used to message other Teltetia communication session
        static MainWindowView mwv = null;
        static LoginDialog loginDialog = null;

        public static void ReleaseTeltetiaNetworkStackSemaphore()
        {
            teltetiaNetworkStackSemaphore.Release();
        }

        public static bool AcquireTeltetiaNetworkStackSemaphore()
        {
            // A zero timeout tests and takes the slot without blocking; true means this process
            // now owns it and must release it.
            return teltetiaNetworkStackSemaphore.WaitOne(TimeSpan.Zero); 
        }

        /// <summary>
        /// The main entry point for the Teltetia application
        /// </summary>
        [STAThread]
        static void Main(string [] args)
        {
            // Check whether the application has expired
            Services.TimeBombService.CheckForAppExpiration();

            if (System.Diagnostics.Debugger.IsAttached)
            {
                // If running within debugger, always use no splash.
                // There is no easy way to coordinate the splash form with the main form when ShowDialog is used.
                CommandLineArguments.NoSplash = true;
            }
            else
            {
                // Set the exception policy
                SetExceptionPolicy();
            }

            DevExpress.Utils.AppearanceObject.DefaultFont = BaseWindowView.TeltetiaDialogFont;

            // This must be set before the administrator role check so that the principal is a
            // Windows principal.
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

            if (!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                MessageService.ShowInformation(Resources.IdTeltetiaAdministratorPermission);
                return;
            }

            #region read command line switches
            // Parsed here so the project file is known before a secondary instance forwards it;
            // Start parses the same arguments again, which sets the same values.
            ParseCommandLine(args);
            #endregion

            // Under Mono a named semaphore is per process, so there a running instance is found
            // by its pipe, which takes the project path.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT && InstanceTookMessage())
                return;

            // Because the Aurora diagnostic tool is also based on the network stack, 
            // Teltetia can only share one application of this bootstrapper.
            if (AcquireTeltetiaNetworkStackSemaphore())
            {
                // The pipe server runs on a pool thread for the whole life of the process so that
                // later launches can hand over their project file.
                ThreadPool.QueueUserWorkItem(StartTeltetiaInstanceCommunicationServer);

                Start(args); // Start the application...
                // Runs only after Start returns, that is after the main window closes or startup
                // fails.
                ReleaseTeltetiaNetworkStackSemaphore();
            }
            else
            {
                // Another instance owns the semaphore, so this one only forwards its project path
                // and exits.
                SendSecondaryInstanceMessage();
            }
        }
        private static void Start(string[] args)
        {
            // Make sure there are enough network resources
            ThreadPool.SetMinThreads(100, 100);

            // Standard application initialisation
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before services start, so finalisation runs on any normal exit path.
            Application.ApplicationExit += OnApplicationExit;

            // Set the culture for all resources
            Resources.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Trace information about the application starting
            TraceService.WriteInformationTrace(string.Format("{0} started.", Assembly.GetExecutingAssembly().FullName));

            #region read command line switches
            ParseCommandLine(args);
            #endregion

            try
            {
                // Initialise services required by the application
                Initialise();

                // Only carry on if services have been initalised successfully
                if (initialised)
                {
                    // Authenticate as the current user
                    if (Authenticate())
                    {
                        // Display the main window of the application
                        Application.Run(mwv = new MainWindowView());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message);
            }
        }


        /// <summary>
        /// Initialises all data and GUI services that need to be up and running for the application.
        /// </summary>
        private static void Initialise()
        {
            if (CommandLineArguments.NoSplash)
            {
                // Initialise services without the need for GUI
                InitialiseServicesWithNoSplash();
            }
            else
            {
                // Initialise services showing a splash screen displayed using a background worker thread
                splash = new SplashForm();
                splash.Shown += OnSplashShown;
                // ShowDialog blocks until CloseSplashScreen sets DialogResult, so services are
                // ready before authentication begins.
                splash.ShowDialog();
            }
        }


        /// <summary>
        /// Fired once the splash screen has been shown to initialise remaining application icons.
        /// </summary>
        private static void OnSplashShown(object sender, EventArgs e)
        {
            // Start initialising services in the background
            backgroundWorker = new BackgroundWorker {WorkerReportsProgress = true};
            // The services initialise on a worker thread while progress is marshalled back to the
            // splash form.
            backgroundWorker.DoWork += InitialiseServices;
            backgroundWorker.ProgressChanged += OnInitialiseServicesProgressChanged;
            backgroundWorker.RunWorkerCompleted += OnInitialiseServicesCompleted;
            backgroundWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Fired once the services have been initialised.
        /// </summary>
        private static void OnInitialiseServicesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Rethrowing here raises the error on the UI thread, where the exception policy or the
            // catch in Start handles it; initialised stays false.
            if (e.Error != null)
            {
                // Rethrow an exceptions.  They will be handled elsewhere.
                CloseSplashScreen();
                throw e.Error;
            }

            // Notify the user that the initialisation has completed
            ShowProgress(splash, 100, Resources.IdComplete);

            // The system Thread.Sleep function is used to put the main UI thread to sleep for one second.
            // This will hold back the SplashForm before it closes.  Slightly kludgey, but works well.
            Thread.Sleep(1000);

            // Shutdown...
            CloseSplashScreen();

            // Clean up our background worker services
            if (backgroundWorker != null)
            {
                backgroundWorker.Dispose();
            }
        }


        /// <summary>
        /// Shuts down the splash form by setting the DialogResult to OK and...
        /// Disposing of the SplashForm.
        /// </summary>
        private static void CloseSplashScreen()
        {
            // Check the handle to see if the SplashForm is alive.
            if (splash != null && splash.IsHandleCreated)
            {
                // Since we will potentially call dispose, this needs to be shifted back to the main UI thread.
                if (splash.InvokeRequired)
                {
                    CloseSplashScreenCallback callback = CloseSplashScreen;
                    splash.Invoke(callback);
                }
                else
                {
                    // Standard way to end a form that was launched with ShowDialog: setting
                    // DialogResult ends its modal loop, which lets Initialise return. It is not
                    // disposed here: this runs inside the progress handler's DoEvents, and a form
                    // disposed there leaves Mono's modal loop waiting for good.
                    splash.DialogResult = DialogResult.OK;

                    // This should not strictly be required, but added here just to be safe.
                    splash = null;
                }
            }
        }


        /// <summary>
        /// Fired when the main Teltetia application is closed for whatever reason. 
        /// </summary>
        private static void OnApplicationExit(object sender, EventArgs e)
        {
            // Finalise all services that require saving in some sense before existing
            FirmwareService.FinaliseService();
            FirmwarePackageService.FinaliseService();
            ProjectService.FinaliseService();
            GUINetworkBridgeService.FinaliseService();

            // Finalise remaining services in a random order at the moment... but maybe that doesn't matter.
            GUIZoneService.FinaliseService();
            SecurityService.FinaliseService();
            ObserverService.FinaliseService();
            EnvironmentService.FinaliseService();
            ImageService.FinaliseService();
            SettingsService.FinaliseService();
            SystemNetworkConnectionTypeService.FinaliseService();
            AudioFileService.FinaliseService();
        }

        private static bool Authenticate()
        {
            // loginDialog is passed by ref so the pipe server thread can route incoming messages
            // to it while login is shown.
            CommandCacheService.ApplicationLogin.Execute(ref loginDialog);
            return (CommandCacheService.ApplicationLogin.LoginSuccessfull);
        }

        private static void SetExceptionPolicy()
        {
            // The idea behind the exception policy is to show a dialog which displays the exception when
            // an exception occurs on the UI thread (managed to debug).  An exception message would also
            // appear for any background worker threads gone bad during a debug session.  We also hook
            // up the NetworkServiceConsole service to also handle exceptions thrown during network tasks.

            // Hook up events that will be shown to the user when exceptions are thrown
            Application.ThreadException += OnApplicationThreadException;
            // Background thread exceptions end up here; the handler always exits the application
            // afterwards.
            AppDomain.CurrentDomain.UnhandledException += OnCurrentDomainUnhandledException;

            // Hook into an event that will be thrown if there is an unhandled exception on a network thread
            NetworkServiceConsole.UnhandledExceptionInBackgroundThread += OnUnhandledNetworkExceptionDetected;
        }

        private static void InitialiseServicesWithNoSplash()
        {
            // Every other service depends on the environment; if it fails, initialised stays false
            // and Start shows nothing.
            if (EnvironmentService.InitialiseService())
            {
                // Non GUI services go here
                SettingsService.InitialiseService();
                ImageService.InitialiseService();
                ObserverService.InitialiseService();
                SecurityService.InitialiseService();
                GUIZoneService.InitialiseService();
                GUINetworkBridgeService.InitialiseService();
                ProjectService.InitialiseService();
                SystemNetworkConnectionTypeService.InitialiseService();
                FirmwareService.InitialiseService();
                FirmwarePackageService.InitialiseService();
                AudioFileService.InitialiseService();
                SampleService.InitialiseService();

                // Indicate that services have been successfully initialised
                initialised = true;
            }
        }

        private static void OnInitialiseServicesProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Update special progress bars
            ShowProgress(splash, e.ProgressPercentage, Resources.IdInitialising);
        }

        private static void InitialiseServices(object sender, DoWorkEventArgs e)
        {
            #region Initialise environment services

            // This order must match InitialiseServicesWithNoSplash; the progress numbers are fixed
            // steps, not measured work.
            if (EnvironmentService.InitialiseService())
            {
                // Update the progress bar
                backgroundWorker.ReportProgress(10);

                // All initialisation goes here...
                SettingsService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(15);

                ImageService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(20);

                ObserverService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(30);

                SecurityService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(40);

                GUIZoneService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(50);

                GUINetworkBridgeService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(60);

                ProjectService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(70);

                SystemNetworkConnectionTypeService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(75);

                FirmwareService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(80);

                FirmwarePackageService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(90);

                AudioFileService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(95);

                SampleService.InitialiseService();

                // Update the progress bar
                backgroundWorker.ReportProgress(100);

                // Indicate that services have been successfully initialised
                initialised = true;
            }

            #endregion
        }

        /// <summary>
        /// Utility function used to display the first message responses for either the login dialog or
        /// the main window form.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="percentage"></param>
        /// <param name="text"></param>
        private static void ShowProgress(SplashForm form, int percentage, string text)
        {
            // Check if the handle exists
            if (form != null && form.IsHandleCreated)
            {
                // Point indicating make sure that this does not work across thread boundries
                if (form.InvokeRequired)
                {
                    ShowProgressCallback showProgressCallback = ShowProgress;
                    // BeginInvoke does not wait, so the worker thread keeps going while the update
                    // is queued.
                    IAsyncResult result = form.BeginInvoke(showProgressCallback, new object[] {form, percentage, text});
                }
                else
                {
                    // Update the activity indicator
                    form.ShowInfo(String.Format("{0}... {1}%", text, percentage));

                    // Kludgey, but needed to get the progress bar to update
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Fired when an unhandled exception is thrown on the main UI thread.
        /// </summary>
        private static void OnApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionForm form = new ExceptionForm(e.Exception);
            if (form.ShowDialog() == DialogResult.Abort)
            {
                // Exit the application
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Fired when an unhandled exception is thrown on a background thread.
        /// </summary>
        private static void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string errorMsg;

            // Get the exception if available
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                errorMsg = ex.Message;

                if (ex.InnerException != null)
                {
                    errorMsg += Environment.NewLine + ex.InnerException.Message;
                }
            }
            else
            {
                // Handles thrown objects that are not Exception instances.
                errorMsg = String.Format("A non CLS compliant exception [{0}] has occurred: {1}", e.ExceptionObject.GetType(), e.ExceptionObject.ToString());
            }

            if (e.IsTerminating)
            {
                MessageBox.Show(errorMsg, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(errorMsg, "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Exits even for non-terminating exceptions, after the user has seen the message.
            Application.Exit();
        }

        /// <summary>
        /// Fired when an unhandled exception is thrown on a background thread specifically used for networking.
        /// </summary>
        private static void OnUnhandledNetworkExceptionDetected(Exception ex)
        {
            // Mono aborts the network threads still running as the program ends: no fault to report.
            if (ex is ThreadAbortException)
                return;
            ExceptionForm form = new ExceptionForm(ex);
            if (form.ShowDialog() == DialogResult.Abort)
            {
                // Exit the application
                Environment.Exit(0);
            }
        }

        private static void ParseCommandLine(String[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].Equals("/user", StringComparison.OrdinalIgnoreCase))
                    CommandLineArguments.UserName = GetArgumentValue(args, i + 1);
                else if (args[i].Equals("/pwd", StringComparison.OrdinalIgnoreCase))
                    CommandLineArguments.Password = GetArgumentValue(args, i + 1);
                else if (args[i].Equals("/ns", StringComparison.OrdinalIgnoreCase))
                    CommandLineArguments.NoSplash = true;
                else if (args[i].Equals("/showConfigColumn", StringComparison.OrdinalIgnoreCase))
                    CommandLineArguments.ShowConfigColumn = true;
                else if (args[i].Equals("/proj", StringComparison.OrdinalIgnoreCase))
                    CommandLineArguments.ProjectFile = GetArgumentValue(args, i + 1);
                else if (args[i].EndsWith(".vop"))
                    CheckOpenFromFileAssociation(args, i);
                else if (args[i].Equals("/PLDLog"))
                    CommandLineArguments.WritePLDDetectionLog = true;
                else if (args[i].Equals("/IMACLog"))
                    CommandLineArguments.WriteIMAutoCharacterisationLog = true;
                else if (args[i].Equals("/IMLog"))
                    CommandLineArguments.WriteIMLog = true;
            }
        }

        private static void CheckOpenFromFileAssociation(String[] args, int index)
            {
                if (File.Exists(args[index]))
                {
                    int checkIndex = index - 1;
                    bool pathProceedsFlag = false;

                    try
                    {
                        // When index is 0, checkIndex is -1 and the exception is caught, so the
                        // path is treated as a bare argument.
                        pathProceedsFlag = args[checkIndex].Equals("/proj", StringComparison.OrdinalIgnoreCase);
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                    }

                    if (!pathProceedsFlag)
                        CommandLineArguments.ProjectFile = args[index];
                }
            }

        private static string GetArgumentValue(String[] args, int index)
        {
            string argVal = String.Empty;
            if (index < args.Length)
            {
                // A value that starts with "/" is the next switch, so the option is left empty, as
                // in "/user /ns".
                if (!args[index].StartsWith("/"))
                    argVal = args[index];
            }
            return argVal;
        }

        private static void SendSecondaryInstanceMessage()
        {
            try
            {
                ConnectAndSendMessage();
            }
            catch (TimeoutException timeExcep)
            {
                MessageService.ShowError(string.Format(Resources.IdCouldNotEstablishConnectionToTeltetiaInstance, CommandLineArguments.ProjectFile), timeExcep);
            }
            catch (Exception e)
            {
                // Tells a busy pipe from other errors by its message text, so it depends on the
                // localised wording matching the resource.
                if (e.Message.ToLower().Trim() == Resources.IdPipeInstancesBusy.ToLower().Trim())
                {
                    MessageService.ShowError(Resources.IdPrimaryTeltetiaInstanceInCrashState);
                }
                else
                    throw e;
            }
        }

        private static bool InstanceTookMessage()
        {
            try
            {
                ConnectAndSendMessage(0);
                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
        }

        private static void ConnectAndSendMessage(int timeout = 5000)
        {      
            using (NamedPipeClientStream client = new NamedPipeClientStream(Resources.IdTeltetiaSingleInstanceComm))
            {
                // Waits up to timeout ms (5000 by default) for the primary instance and throws a
                // TimeoutException if it does not answer.
                client.Connect(timeout);
                WriteMessage(client, CommandLineArguments.ProjectFile);
                client.Close();
            }
        }

        private static void WriteMessage(NamedPipeClientStream client, string message)
        {
            using (StreamWriter sw = new StreamWriter(client))
            {
                sw.AutoFlush = true;
                // Sends one line; the server reads only the first line.
                sw.WriteLine(message);
            }
        }

        private static void StartTeltetiaInstanceCommunicationServer(Object state)
        {
            while (true)
            {
                // A new server stream is created for each connection, so clients are served one at
                // a time.
                using (teltetiaInstanceComm = new NamedPipeServerStream(Resources.IdTeltetiaSingleInstanceComm))
                {
                    teltetiaInstanceComm.WaitForConnection();
                    string message = GetTeltetiaInstanceMessage();

                    // The login dialog takes priority, because the main window does not exist
                    // until login succeeds.
                    if (loginDialog != null)
                    {
                        // Login credentials are dealt with prior to opening the project, so the login dialog will still exist when we need to process the message.
                        loginDialog.Invoke(new ProcessTeltetiaInstanceMessageDelegate(loginDialog.ProcessTeltetiaInstanceMessage), new object[] { message });
                        // Skips the main window check; the using block still disposes the stream.
                        continue;
                    }

                    if (mwv != null)
                    {
                        // At this point we know the main window has been created and can process the project open demand.
                        mwv.Invoke(new ProcessTeltetiaInstanceMessageDelegate(mwv.ProcessTeltetiaInstanceMessage), new object[] { message });
                    }
                }
            }
        }

        private static string GetTeltetiaInstanceMessage()
        {
            string message = String.Empty;

            // Disposing the reader also closes the pipe stream, ending this connection.
            using (StreamReader sr = new StreamReader(teltetiaInstanceComm))
            {
                message = sr.ReadLine();
            }
            return message;
        }
    }
}
