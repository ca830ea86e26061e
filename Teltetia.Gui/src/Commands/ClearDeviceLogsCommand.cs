/*
 * Resets the device logs on a BackgroundWorker so the UI thread is not held, and raises Complete
 * when the worker finishes. The command is enabled only once network security has been verified.
 */
using System;
using System.ComponentModel;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
	public class ClearDeviceLogsCommand : PagingExplorerCommand
	{
		BackgroundWorker _backgroundWorker;

		public event EventHandler Complete;

		public override bool Enabled
		{
			get
			{
				return NetworkService.IsSecurityVerified;
			}
		}

        public ClearDeviceLogsCommand()
		{
			Name = Resources.IdClearAllLocalLogs;
			Category = Resources.IdCommandsFile;
			Image = ImageService.GetBitmap("LogViewer_16.png");
		}

		public override void Execute()
		{
			base.Execute ();
			if (!CanExecuteAlert)
				return;
			// A fresh worker is created for each run. OnWorkerCompleted raises Complete without
			// examining the worker's result.
			_backgroundWorker = new BackgroundWorker();
			_backgroundWorker.DoWork += OnDoWork;
			_backgroundWorker.RunWorkerCompleted += OnWorkerCompleted;
			_backgroundWorker.RunWorkerAsync();
		}

		void OnWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (Complete != null)
				Complete(this, EventArgs.Empty);
		}

		void OnDoWork(object sender, DoWorkEventArgs e)
		{
			DeviceLoggingService.ResetLogs();
		}
	}
}
