/*
 * Collects a device address, FTP credentials, port, SSL flag and remote folder through the
 * constructors, then uses them once in RunNetworkActionStateMachine. That method opens an
 * FTPConnection, asks for the directory listing and sets status bits from the listing and the
 * connection's ResultOfLastOperation code. The listing is kept in Files for derived classes to
 * read after the action finishes.
 */
using Teltetia.Devices;
using Teltetia.Network.FTP;
using System.Net;
using Teltetia.Network.Services;

namespace Teltetia.Network.NetworkActions
{
	/// <summary>
	/// Lists one remote folder on a device over FTP and stores the names in Files, finishing in a
	/// single pass.
	/// </summary>
	public class FTPFolderListRequestAction : NetworkAction
	{
		private enum FTPFolderListRequestActionState
		{
			WaitingToExecute,
			Abort,
			Done
		}

		/// <summary>
		/// Starts as WaitingToExecute, the enum's zero value, since no constructor assigns it.
		/// </summary>
		private FTPFolderListRequestActionState state;
		private DeviceTypeId device;
		private string username;
		private string password;
		private IPAddress ipAddress;
		private string[] files;
		private string remoteFolder;
		/// <summary>
		/// When true, a folder the server reports as unavailable finishes the action without the
		/// Failed bit.
		/// </summary>
		private bool failSilentlyIfPathDoesntExist;
		private int portNumber;
		private bool enableSsl;

		/// <summary>
		/// Forwards with failSilentlyIfPathDoesntExist set to false, so an unavailable folder marks
		/// the action Failed.
		/// </summary>
		internal FTPFolderListRequestAction(byte world, DeviceTypeId device, IPAddress ipAddress, string username, string password, int portNumber, bool enableSsl, string remoteFolder)
			: this(world, device, ipAddress, username, password, portNumber, enableSsl, remoteFolder, false)
		{

		}

		internal FTPFolderListRequestAction(byte world, DeviceTypeId device, IPAddress ipAddress, string username, string password, int portNumber, bool enableSsl, string remoteFolder, bool failSilentlyIfPathDoesntExist)
		{
			World = world;
			Device = device;
			IPAddress = ipAddress;
			Username = username;
			Password = password;
			RemoteFolder = remoteFolder;
			FailSilentlyIfPathDoesntExist = failSilentlyIfPathDoesntExist;
			this.portNumber = portNumber;
			this.enableSsl = enableSsl;
		}

		public DeviceTypeId Device
		{
			get
			{
				return device;
			}
			set
			{
				device = value;
			}
		}

		public IPAddress IPAddress
		{
			get
			{
				return ipAddress;
			}
			private set
			{
				ipAddress = value;
			}
		}

		public string Username
		{
			get
			{
				return username;
			}
			private set
			{
				username = value;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
			private set
			{
				password = value;
			}
		}

		/// <summary>
		/// Holds whatever the last GetDirectoryListing call returned, and is left null by failed
		/// listings.
		/// </summary>
		protected string[] Files
		{
			get
			{
				return files;
			}
			private set
			{
				files = value;
			}
		}

		internal string RemoteFolder
		{
			get
			{
				return remoteFolder;
			}
			set
			{
				remoteFolder = value;
			}
		}

		internal bool FailSilentlyIfPathDoesntExist
		{
			get
			{
				return failSilentlyIfPathDoesntExist;
			}
			set
			{
				failSilentlyIfPathDoesntExist = value;
			}
		}

		protected override void RunNetworkActionStateMachine()
		{
			while (state != FTPFolderListRequestActionState.Done)
			{
				switch (state)
				{
					case FTPFolderListRequestActionState.WaitingToExecute:

						// Connect to the MS1 and list the folder.
						FTPConnection connection =
							new FTPConnection(ipAddress, portNumber, username, password, remoteFolder, enableSsl);

						// A null result signals failure, and ResultOfLastOperation then tells the
						// failure kinds apart.
						files = connection.GetDirectoryListing();

						// When the caller asked to fail silently and the folder is unavailable,
						// the listing is requested a second time and the action finishes without
						// being marked failed.
						if (failSilentlyIfPathDoesntExist && files == null && connection.ResultOfLastOperation == FtpStatusCode.ActionNotTakenFileUnavailable)
						{
							files = connection.GetDirectoryListing();
							SetStatusBit(NetworkActionStatus.Finished);
						}
						else if (files == null && connection.ResultOfLastOperation == FtpStatusCode.Undefined)
						{
							// A null listing with an Undefined status code is reported as the
							// destination being offline rather than a plain failure.
							SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.FailedDestinationOffline);
						}
						else if (files != null && files != null)
						{
							// Any non-null listing counts as success, including an empty array for
							// an empty folder.
							SetStatusBit(NetworkActionStatus.Finished);
						}
						else
						{
							// Reached by a null listing with any other status, including an
							// unavailable folder when failing silently was not requested.
							SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
						}

						// Every branch finishes, so the loop runs exactly once.
						ChangeFTPFileRequestActionState(FTPFolderListRequestActionState.Done);
						break;
				}
			}
		}

		private void ChangeFTPFileRequestActionState(FTPFolderListRequestActionState newState)
		{
			state = newState;
		}
	}
}
