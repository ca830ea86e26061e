/*
 * Runs the program only when a named semaphore with a single slot, shared by every process that
 * opens the same name, can be taken without waiting; a process that finds it taken gets an
 * information message instead of a main window. Exception handlers are hooked before anything
 * else, so failures while starting or inside the message loop appear as message boxes. Start sets
 * the resource culture, initialises the firmware service, then blocks in Application.Run until the
 * main window closes, after which the slot is given back.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Network.Time;
using Teltetia.Resource;
using System.Threading;

namespace Teltetia.MS1.DeviceMaintenance
{
    static class Program
    {
        /// <summary>
        /// Initial and maximum count are both 1, so at most one holder exists across all processes
        /// using this name.
        /// </summary>
        private static Semaphore teltetiaNetworkStackSemaphore = new Semaphore(1, 1, "{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");
        private static string[] arguments = null;

        public static string[] Arguments
        {
            get { return Program.arguments; }
            private set { Program.arguments = value; }
        }

		/// <summary>
		/// Call only after a true result from the acquire method: with the count already at its
		/// maximum of 1, Release throws SemaphoreFullException.
		/// </summary>
		public static void ReleaseTeltetiaNetworkStackSemaphore()
		{
			teltetiaNetworkStackSemaphore.Release();
		}

		public static bool AcquireTeltetiaNetworkStackSemaphore()
		{
            // A zero timeout makes this a non-blocking test that returns false at once if another
            // holder has the slot.
            return teltetiaNetworkStackSemaphore.WaitOne(TimeSpan.Zero, false);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Hooked before the try so that exceptions raised inside the message loop reach the
			// handlers rather than ending the loop.
			SetExceptionPolicy();

			try
			{
				Arguments = args;

				if (AcquireTeltetiaNetworkStackSemaphore())
				{
					Start();
					// Reached only once Application.Run returns, that is after the main window has
					// closed.
					ReleaseTeltetiaNetworkStackSemaphore();
				}
				else
				{
					MessageBox.Show(Resources.IdAnApplicationUsingTheTeltetiaNetworkStackIsAlreadyRunning, Resources.IdApplicationInformation,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}

		private static void Start()
		{
			// Resource strings looked up after this follow the user's current culture.
			Resources.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

			InitialiseServices();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
		}
		
        private static void SetExceptionPolicy()
        {
            // ThreadException receives exceptions thrown from UI event handlers;
            // UnhandledException receives those from other threads; both end in ShowException.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnApplicationThreadException);
	        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void InitialiseServices()
        {
			FirmwareService.InitialiseService();
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowException((Exception)e.ExceptionObject);
        }

        private static void OnApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ShowException(e.Exception);
        }

        private static void ShowException(Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }
}
