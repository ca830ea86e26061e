/*
 * Fetches the VoIP log from a selected, online MS1 over FTP and writes it to a user-chosen file.
 * Execute determines the device's SSL support, obtains matching FTP credentials and port, and runs
 * an MS1VoIPLogRequestAction inside a modal blocking dialog with a marquee bar. Each progress
 * report is moved onto the dialog's UI thread, where it updates the bar. The finished report
 * closes the dialog and then leads either to a save prompt and a line-by-line copy of the
 * retrieved bytes, or to an error message. Execute stores the dialog in the field that every
 * handler call reads.
 */
using System;
using System.IO;
using System.Net;
using Teltetia.Gui.Dialogs;
using Teltetia.Network;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Object used to retrieve the VoIP log file from an MS1
    /// </summary>
    public class RetrieveMS1VoIPLogFileCommand : PagingExplorerCommand
    {
        #region Private Member Variables
        /// <summary>
        /// The dialog of the most recent Execute, shared with the progress handler.
        /// </summary>
        BlockingProgressDialog _blockingDialog;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Retrieve MS1 VoIP Log File Command
        /// </summary>
        public RetrieveMS1VoIPLogFileCommand()
        {
            this.Name = Resources.IdRetrieveMS1VoIPLog;
            this.Category = Resources.IdCommandsNetwork;
            this.Image = ImageService.GetBitmap("LogViewer_16.png");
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
                MS1 device = GetSelectedEntity<MS1>();

                // Enabled requires verified network security, a selected MS1 and that device
                // currently online.
                if (NetworkService.IsSecurityVerified
                    && device != null
                    && DeviceService.IsDeviceOnline(device.World.Id, device.GetDeviceTypeId()))
                {
                    return true;
                }
                return false;
            }
        }

        private BlockingProgressDialog BlockingDialog
        {
            get
            {
                return _blockingDialog;
            }

            set
            {
                _blockingDialog = value;
            }
        }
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

            MS1 device = GetSelectedEntity<MS1>();
            // The SSL answer selects the credential set and port returned just below.
            bool useSsl = DeviceService.SupportsSsl(device.World.Id, device.GetDeviceTypeId());

            string username, password;
            int port;
            FTPConnection.GetCredentials(useSsl, out username, out password, out port);

            // The action targets the device's control address with the chosen credentials and SSL
            // mode.
            MS1VoIPLogRequestAction ms1LogRequestAction = new MS1VoIPLogRequestAction(device.World.Id, device.GetDeviceTypeId(), device.ControlIPAddress, port, username, password, useSsl);

            ms1LogRequestAction.ProgressChanged += OnMS1LogRequestProgressChanged;

            // The dialog runs the action's ExecuteAsync and stays open until the handler closes
            // it.
            BlockingDialog = new BlockingProgressDialog(Resources.IdRetrieveMS1VoIPLog, Resources.IdPleaseWaitWhilstMS1IsBeingQueried, ms1LogRequestAction.ExecuteAsync);

            // The marquee stands in until a percentage arrives; the first report switches the bar
            // to Blocks.
            BlockingDialog.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Marquee;

            BlockingDialog.ShowDialog();
        }

        private void OnMS1LogRequestProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // A report from another thread is re-queued on the dialog's thread with identical
            // arguments. The direct call returns, and the queued call does the real work.
            if (BlockingDialog.InvokeRequired)
            {
                BlockingDialog.BeginInvoke(new ProgressChangedHandler(OnMS1LogRequestProgressChanged), new object[] { sender, status, percentComplete, text });
                return;
            }

            // Only the first report finds the marquee still set.
            if (BlockingDialog.ProgressBarStyle == System.Windows.Forms.ProgressBarStyle.Marquee)
            {
                BlockingDialog.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            }

            // Progress is shown for every report, finished or not.
            BlockingDialog.Progress = percentComplete;

            // The cast relies on the sender being the VoIP request action, which holds the world,
            // the device and the retrieved bytes.
            MS1VoIPLogRequestAction ms1VoIPLogRequestAction = (MS1VoIPLogRequestAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                // The blocking dialog closes before any save prompt appears.
                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));

                if (NetworkAction.WasActionSuccessful(status))
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = ".log";
                    // The default name is the world resource, the world id, the MS1 resource and
                    // the device hex id joined by hyphens, then "-VoIP." and DefaultExt. The VoIP
                    // suffix sets it apart from the system log's default name.
                    saveFileDialog.FileName = Resources.IdWorld + "-" + ms1VoIPLogRequestAction.World.ToString() + "-" + Resources.IdMS1 + "-" + ms1VoIPLogRequestAction.Device.DeviceIdToHexString() + "-VoIP." + saveFileDialog.DefaultExt;
                    saveFileDialog.Filter = Resources.IdLogFile + "|*." + saveFileDialog.DefaultExt;
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.ValidateNames = true;
                    // A cancelled save dialog ends the handler quietly, with nothing written.
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    bool error = false;
                    TextWriter tw = null;
                    TextReader reader = null;
                    try
                    {
                        tw = new StreamWriter(saveFileDialog.FileName);
                        // A null buffer makes the MemoryStream constructor throw
                        // ArgumentNullException, which ends up as the save-failure message.
                        reader = new StreamReader(new MemoryStream(ms1VoIPLogRequestAction.RetrievedVoIPLogFile));
                        // Copying line by line rewrites every line ending, the last one included,
                        // with the writer's newline.
                        var s = reader.ReadLine();
                        while (s != null)
                        {
                            tw.WriteLine(s);
                            s = reader.ReadLine();
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // The catches only raise the flag. Derived types are listed before their
                        // bases (ArgumentNullException before ArgumentException,
                        // DirectoryNotFoundException and PathTooLongException before IOException),
                        // as C# requires.
                        error = true;
                    }
                    catch (ArgumentNullException)
                    {
                        error = true;
                    }
                    catch (ArgumentException)
                    {
                        error = true;
                    }
                    catch (DirectoryNotFoundException)
                    {
                        error = true;
                    }
                    catch (PathTooLongException)
                    {
                        error = true;
                    }
                    catch (IOException)
                    {
                        error = true;
                    }
                    catch (System.Security.SecurityException)
                    {
                        error = true;
                    }
                    catch (OutOfMemoryException)
                    {
                        error = true;
                    }
                    catch (ObjectDisposedException)
                    {
                        error = true;
                    }
                    finally
                    {
                        // The writer and reader are closed on every path. Closing the writer
                        // flushes it, so a copy that fails part-way can leave a partial file.
                        if (tw != null)
                        {
                            tw.Close();
                        }
                        if (reader != null)
                        {
                            reader.Close();
                        }
                    }

                    if (error == true)
                    {
                        // All caught failures share this message, followed by the device's hex id.
                        MessageService.ShowError(Resources.IdFailedToSaveVoIPLogFromMS1 + ":" + ms1VoIPLogRequestAction.Device.DeviceIdToHexString());
                    }
                }
                else
                {
                    // A failed retrieval skips the save prompt and reports the device id.
                    MessageService.ShowError(Resources.IdFailedToRetrieveVoIPLogFromMS1 + ":" + ms1VoIPLogRequestAction.Device.DeviceIdToHexString());
                }
            }
        }

        #endregion
    }
}
