/*
 * Fetches the system log file from an MS1 through an asynchronous network action, adds its entries
 * to the device logging service, and then raises Complete. The world, device and partial flag come
 * from the three-argument constructor. With the parameterless constructor the device is null, and
 * Execute then does nothing. In partial mode, only entries newer than the last sequence number
 * already stored for each device are added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.Gui.Dialogs;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.FTP;
using Teltetia.Network.Logging;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
	#region Class declaration

	public class ImportMS1SystemLogFileCommand : PagingExplorerCommand
	{
		BlockingProgressDialog _blockingDialog;
		private MS1 _ms1;
		private World _world;
		/// <summary>
		/// Defaults to false, which imports every entry in the retrieved file.
		/// </summary>
		private bool _partial;
		#endregion

		#region Constructor

		public ImportMS1SystemLogFileCommand() : base()
		{
			Name = Resources.IdRetrieveMS1SystemLog;

			Category = Resources.IdCommandsNetwork;
			Image = ImageService.GetBitmap("LogViewer_16.png");
		}

		public ImportMS1SystemLogFileCommand(World world, MS1 ms1, bool partial = false)
			: this()
		{
			_ms1 = ms1;
			_world = world;
			_partial = partial;
		}
		#endregion

		#region Enabled/Disabled (Security Enabled/Disabled)

		public override bool Enabled
		{
			get
			{
				return NetworkService.IsSecurityVerified;
			}
		}

		#endregion

		#region Properties

		BlockingProgressDialog BlockingDialog
		{
			get { return _blockingDialog; }
			set { _blockingDialog = value; }
		}
		#endregion

		#region Events

		/// <summary>
		/// Fired when this command or action is Complete.
		/// </summary>
		public event EventHandler Complete;

		#endregion

		#region Execution

		/// <summary>
		/// Starts an asynchronous request that retrieves the system log file of the MS1.
		/// </summary>
		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			if (_ms1 != null)
			{
                // The SSL flag goes to GetCredentials, which fills in the user name, password and
                // port, and the same flag is passed to the action.
                bool supportsSsl = DeviceService.SupportsSsl(_world.Id, _ms1.GetDeviceTypeId());
                string UserName;
                string Password;
                int SSLPort;
                FTPConnection.GetCredentials(supportsSsl, out UserName, out Password, out SSLPort);
				var action = new MS1SystemLogRequestAction(
				_world.Id, _ms1.GetDeviceTypeId(),
				_ms1.ControlIPAddress, SSLPort, UserName, Password, supportsSsl);
				action.ProgressChanged += OnMS1LogRequestProgressChanged;
				action.ExecuteAsync();
			}
		}

		/// <summary>
		/// Complete progress indicator events.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="status">The status (running, failed, succeeded).</param>
		/// <param name="percentComplete">The percent complete (if running, 0-100, else 0)</param>
		/// <param name="text">The progress text.</param>
		void OnMS1LogRequestProgressChanged(object sender, NetworkActionStatus status,
		                                    int percentComplete, string text)
		{
			// Called repeatedly as the action progresses; everything below runs only once the
			// status reports the action finished.
			var ms1LogRequestAction = (MS1SystemLogRequestAction) sender;

			if (NetworkAction.IsActionFinished(status))
			{
				// A failed action imports nothing but still raises Complete below.
				if (NetworkAction.WasActionSuccessful(status))
				{
					var listOfPCLogFileEntries = PCLogFile.ExtractPCLogFileEntries(new MemoryStream(ms1LogRequestAction.RetrievedSystemLogFile));
					if (_partial == true)
					{
						var deviceList = _world.GetListOfAllDevices();
						// Maps device type to device id to the last stored sequence number. It is
						// built from every device in the world, so each log entry can be checked
						// with two lookups.
						var deviceIds = new Dictionary<DeviceType,Dictionary<byte,int>>();

						foreach(var device in deviceList)
						{
							if (!deviceIds.ContainsKey(device.DeviceType))
							{
								deviceIds.Add(device.DeviceType, new Dictionary<byte,int>());
							}
							deviceIds[device.DeviceType].Add(device.Id, DeviceLogManager.GetLastSequenceNumber(_world.Id, (byte)device.DeviceType, device.Id));
						}

						foreach (var logEntry in listOfPCLogFileEntries)
						{
							// Entries whose type or device id is not in the world are skipped.
							// With a stored last number of 40, an entry numbered 41 is added and
							// one numbered 40 is not.
							if (deviceIds.ContainsKey(logEntry.DeviceType))
							{
								if (deviceIds[logEntry.DeviceType].ContainsKey(logEntry.Device.DeviceId))
								{
									if (deviceIds[logEntry.DeviceType][logEntry.Device.DeviceId] < logEntry.SequenceNumber)
									{
										DeviceLoggingService.AddLogEntryToNewLogs(new Gui.Logging.LogFileEntryEx(_world.Id,logEntry));
									}
								}
							}
						}
					}
					else
					{
						foreach (LogFileEntry logEntry in listOfPCLogFileEntries)
						{
							DeviceLoggingService.AddLogEntryToNewLogs(new Gui.Logging.LogFileEntryEx(_world.Id,logEntry));
						}
					}
				}
				if (Complete != null)
					Complete(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
