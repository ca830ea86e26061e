/*
 * Stops, starts, restarts and queries Windows services by name through ServiceController, waiting
 * up to a timeout for each state change. Each method returns a success flag instead of throwing,
 * and reports problems through the MessageLogged event, whose first two arguments mark a message
 * as debug or fault. A restart is a stop followed, only if that succeeds, by a start.
 */
using System;
using System.ServiceProcess;
using System.Security.Principal;

namespace Teltetia.Framework.ServiceManagement
{
	public static class WindowsServiceManagement
	{
		public const int ServiceStoppingTimeInMilliseconds = 60000;
		public const int ServiceStartingTimeInMilliseconds = 60000;
		/// <summary>
		/// 60000 + 60000 + 1000 = 121000 ms.
		/// </summary>
		public const int ServiceRestartingTimeInMilliseconds = ServiceStoppingTimeInMilliseconds + ServiceStartingTimeInMilliseconds + 1000;

		static public event WindowsServiceManagerLogMessageHandler MessageLogged;

		/// <summary>
		/// Returns true when the service ends up stopped or was not running; the local named
		/// running holds that success flag.
		/// </summary>
		public static bool StopService( string servicename, int serviceStoppingTimeInMilliseconds )
		{
			bool running = false;

			ServiceController sc = new ServiceController( servicename );
			try
			{
				// Any status other than Running, including Paused or StopPending, counts as
				// success without sending a stop.
				if ( sc.Status == ServiceControllerStatus.Running )
				{
					sc.Stop();

					// WaitForStatus throws TimeoutException if Stopped is not reached in time,
					// which lands in the catch below.
					sc.WaitForStatus( ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds( serviceStoppingTimeInMilliseconds ) );

					if ( sc.Status == ServiceControllerStatus.Stopped )
					{
						running = true;
					}
					else
					{
						LogFaultMessage( String.Format( "Unable to stop: {0}!", servicename ) );
					}
				}
				else
				{
					running = true;
				}
			}
			catch ( System.ComponentModel.Win32Exception )
			{
				running = false;
			}
			catch ( InvalidOperationException e )
			{
				running = false;
				LogFaultMessage( String.Format( "Stopping {0} caught invalid operation exception: {1}", servicename, e.Message ) );
			}
			catch ( System.ComponentModel.InvalidEnumArgumentException )
			{
				running = false;
			}
			catch ( System.ServiceProcess.TimeoutException )
			{
				running = false;
				LogFaultMessage( String.Format( "StopService() Timed out waiting for service: {0} ? {1}ms", servicename, serviceStoppingTimeInMilliseconds ) );
			}
			catch ( ArgumentException )
			{
				running = false;
			}
			finally
			{
				sc.Dispose();
			}

			// Every failure path also logs this general fault message, so a timeout produces two
			// messages.
			if ( running == false )
			{
				LogFaultMessage( String.Format( "Error stopping service: {0} ?", servicename ) );
			}

			return running;
		}

		public static bool StopService( string servicename)
		{
			return StopService( servicename, ServiceStoppingTimeInMilliseconds );
		}

		/// <summary>
		/// This routine is designed to attempt to start a windows service.
		/// </summary>
		/// <param name="serviceName">The name of the service as seen in the services.msc from the control panel.</param>
		/// <returns>Returns true if the service was started to running. Returns false if the service is not stopped or unable to start.</returns>
		public static bool StartService( string serviceName )
		{
			return StartService( serviceName, ServiceStartingTimeInMilliseconds );
		}

		/// <summary>
		/// First waits for Stopped, so a service still stopping can finish; a service that stays
		/// Running makes this wait time out and the method return false.
		/// </summary>
		public static bool StartService( string serviceName, int serviceStartingTimeInMilliseconds )
		{
			bool running = false;

			ServiceController sc = new ServiceController( serviceName );
			try
			{
				// Waits up to the full timeout, so the worst case is twice
				// serviceStartingTimeInMilliseconds.
				sc.WaitForStatus( ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds( serviceStartingTimeInMilliseconds ) );

				if ( sc.Status == ServiceControllerStatus.Stopped )
				{
					sc.Start();

					sc.WaitForStatus( ServiceControllerStatus.Running, TimeSpan.FromMilliseconds( serviceStartingTimeInMilliseconds ) );

					if ( sc.Status == ServiceControllerStatus.Running )
					{
						running = true;
					}
					else
					{
						LogFaultMessage( String.Format( "Tried to start the {0} service but it wouldn't start", serviceName ) );
					}
				}
				else
				{
					LogFaultMessage( String.Format( "Couldn't start {0} for it's not in Stopped status!", serviceName ) );
				}
			}
			catch ( System.ComponentModel.Win32Exception )
			{
				running = false;
			}
			catch ( InvalidOperationException e )
			{
				running = false;
				LogFaultMessage( String.Format( "Starting {0} caught invalid operation exception: {1}", serviceName, e.Message ) );
			}
			catch ( System.ComponentModel.InvalidEnumArgumentException )
			{
				running = false;
			}
			catch ( ArgumentException )
			{
				running = false;
			}
			catch ( System.ServiceProcess.TimeoutException )
			{
				running = false;
				LogFaultMessage( String.Format( "StartService() Timed out waiting for service: {0} ? {1}ms", serviceName, serviceStartingTimeInMilliseconds ) );
			}
			finally
			{
				sc.Dispose();
			}

			if ( running == false )
			{
				// Start failures are reported as debug messages, not faults.
				LogDebugMessage( String.Format( "Error starting service: {0} ?", serviceName ) );
			}

			return running;
		}

		public static bool RestartService( string serviceName )
		{
			return RestartService( serviceName, ServiceStoppingTimeInMilliseconds, ServiceStartingTimeInMilliseconds );
		}

		/// <summary>
		/// The &amp;&amp; skips the start when the stop fails; since StopService succeeds for a
		/// service that is not running, this also starts an already stopped service.
		/// </summary>
		public static bool RestartService( string serviceName, int serviceStoppingTimeInMilliseconds, int serviceStartingTimeInMilliseconds )
		{
			return ( StopService( serviceName, serviceStoppingTimeInMilliseconds ) )
				&& ( StartService( serviceName, serviceStartingTimeInMilliseconds ) );
		}

		/// <summary>
		/// serviceStatus is changed only when the call returns true.
		/// </summary>
		public static bool GetServiceStatus( string serviceName, ref ServiceControllerStatus serviceStatus )
		{
			bool success = false;

			try
			{
				ServiceController sc = new ServiceController( serviceName );
				serviceStatus = sc.Status;
				success = true;
			}
			catch ( System.ComponentModel.Win32Exception )
			{
				success = false;
			}
			catch ( InvalidOperationException e )
			{
				success = false;
				LogFaultMessage( String.Format( "Getting {0} status caught invalid operation exception: {1}", serviceName, e.Message ) );
			}
			catch ( System.ComponentModel.InvalidEnumArgumentException )
			{
				success = false;
			}
			catch ( ArgumentException )
			{
				success = false;
			}
			catch ( System.ServiceProcess.TimeoutException )
			{
				success = false;
				LogFaultMessage( String.Format( "GetServiceStatus() Timed out waiting for service: {0} ? ", serviceName ) );
			}
			if ( success == false )
			{
				LogFaultMessage( String.Format( "Error getting status for {0}", serviceName ) );
			}

			return success;
		}

		/// <summary>
		/// Raises MessageLogged with the debug flag true and the fault flag false.
		/// </summary>
		private static void LogDebugMessage( string message )
		{
			if ( MessageLogged != null )
			{
				MessageLogged( true, false, message);
			}
		}
		/// <summary>
		/// Raises MessageLogged with the debug flag false and the fault flag true.
		/// </summary>
		private static void LogFaultMessage( string message )
		{
			if ( MessageLogged != null )
			{
				MessageLogged( false, true, message );
			}
		}
	}
}
