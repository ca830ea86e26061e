/*
 * Parses the local firmware repositories behind a blocking progress dialog and then shows the
 * firmware dialog. It first asks for confirmation if a log viewer is open, then closes all
 * windows. It continues only if the main window owns no forms afterwards; otherwise a warning is
 * shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Firmware;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
	public sealed class UpgradeFirmwareCommand : PagingExplorerCommand
	{
		BlockingProgressDialog _blockingDialog;

		public UpgradeFirmwareCommand()
		{
			Name = Resources.IdUpdateFirmware;
			Description = Resources.IdUpdateFirmware;
			Category = Resources.IdCommandsTools;
			Image = ImageService.GetBitmap("UpgradeFirmware_16.png");
			ShortcutKeys = Keys.None;
		}

		public override bool Enabled
		{
			get
			{
				var Enabled = false;
				// Enabled when the command can execute, a universe is loaded and security is
				// verified, and at least one world has devices. The loop stops at the first such
				// world.
				if (CanExecute && Project.Universe != null && NetworkService.IsSecurityVerified)
				{
					foreach (var world in Project.Universe.Worlds)
					{
						if (!world.HasDevices())
							continue;
						Enabled = true;
						break;
					}
				}
				return Enabled;
			}
		}

		BlockingProgressDialog BlockingDialog
		{
			get { return _blockingDialog; }
			set { _blockingDialog = value; }
		}

		public override void Execute()
		{
			base.Execute();
			if (!CanExecuteAlert)
				return;
			foreach (Form win in MainWindowView.MainWindow.OwnedForms)
			{
				if (win is Logging.LogViewer)
				{
					// Declining cancels the whole upgrade. Accepting leaves the viewer to the
					// CloseAllWindowsCommand below.
					if (!MessageService.AskQuestion(Resources.IdFirmwareUpgradeRequiresLogViewerClosed, Resources.IdInformation))
						return;
				}
			} 
			new CloseAllWindowsCommand().Execute();
			// Any form still open after the close command blocks the upgrade.
			if (MainWindowView.MainWindow.OwnedForms.Length == 0)
			{
				// The progress dialog is given ParseFirmwareRepositoryInBackground as its work.
				// The completion handler closes it with a success flag, and only after that modal
				// dialog returns is the firmware dialog opened.
				_blockingDialog = new BlockingProgressDialog(Resources.IdCheckingForTeltetiaFirmware, Resources.IdPleaseWaitWhilstTheLocalFirmwareRepositoryIsChecked, ParseFirmwareRepositoryInBackground);
				BlockingDialog.ShowDialog();
				var dialog = new FirmwareDialog();
				dialog.ShowDialog(MainWindowView.MainWindow);
				dialog.Dispose();
			}
			else
				MessageBox.Show(Resources.IdUpdateConfigWindowWarning, Resources.IdCloseAllWindows);
		}

		void ParseFirmwareRepositoryInBackground()
		{
			var backgroundWorker = new BackgroundWorker();
			backgroundWorker.DoWork += OnBackgroundWorkerDoWork;
			backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerCompleted;
			backgroundWorker.RunWorkerAsync();
		}

		void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A parse failure closes the dialog and is then rethrown on the completion callback.
			BlockingDialog.CloseDialog(e.Error == null);
			if (e.Error != null)
				throw new Exception("Error during Firmware Upgrade", e.Error);
		}

		void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			// Called asynchronously
			FirmwareService.ParseFirmwareRepositoryFolder();
			// The firmware folder is parsed before the package repository, both on the worker
			// thread.
			FirmwarePackageService.ParseFirmwarePackageRepository();
		}
	}
}
