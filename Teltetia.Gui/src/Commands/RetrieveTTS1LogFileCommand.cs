/*
 * Retrieves the log from a selected, online TTS1 over FTP and saves it where the user chooses. The
 * constructor's model only picks which name the command shows; lookup and retrieval always work on
 * a TTS1 entity. Execute obtains FTP credentials for the device's SSL mode and runs a
 * TTS1LogRequestAction, aimed at the device's primary address, inside a modal blocking dialog. The
 * progress handler works on the dialog's UI thread. It updates the bar, closes the dialog when the
 * action finishes, and then either writes the retrieved bytes to the chosen file or shows an
 * error.
 */
using System;
using System.IO;
using System.Net;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.FTP;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;
using Teltetia.Resource;
using System.Windows.Forms;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Object used to retrieve the log file from a TTS1
    /// </summary>
    public class RetrieveTTS1LogFileCommand : PagingExplorerCommand
    {
        #region Private Member Variables
        /// <summary>
        /// Set by each Execute; the progress handler reads it to marshal, show progress and close.
        /// </summary>
        BlockingProgressDialog _blockingDialog;
        /// <summary>
        /// The model passed to the constructor, where it selects the command name.
        /// </summary>
        TTSModel model;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Retrieve TTS1 Log File Command
        /// </summary>
        public RetrieveTTS1LogFileCommand(TTSModel model)
        {
            this.model = model;

            // TTS2 gets the TTS2 name; any other model value gets the TTS1 name.
            if (model == TTSModel.TTS2 )
            {
                this.Name = Resources.IdRetrieveTTS2Log;
            }
            else
            {
                this.Name = Resources.IdRetrieveTTS1Log;
            }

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
                // The selection is looked up as a TTS1 whatever the model. Security must be
                // verified and the device online.
                TTS1 device = GetSelectedEntity<TTS1>();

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

            TTS1 device = GetSelectedEntity<TTS1>();
            // SSL support decides which credentials and port GetCredentials returns.
            bool useSsl = DeviceService.SupportsSsl(device.World.Id, device.GetDeviceTypeId());

            string username, password;
            int port;
            FTPConnection.GetCredentials(useSsl, out username, out password, out port);

            // Unlike the MS1 commands, this targets the device's PrimaryIPAddress.
            TTS1LogRequestAction tts1LogRequestAction = new TTS1LogRequestAction(device.World.Id, device.GetDeviceTypeId(), device.PrimaryIPAddress, port, username, password, useSsl);

            tts1LogRequestAction.ProgressChanged += OnTTS1LogRequestProgressChanged;
            
            // This dialog gets only a title and the method to run, so no wait text is passed. Its
            // title is the TTS1 string for either model.
            BlockingDialog = new BlockingProgressDialog(Resources.IdRetrieveTTS1Log, tts1LogRequestAction.ExecuteAsync);

            // A marquee until the first progress report switches it to Blocks.
            BlockingDialog.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Marquee;
            
            BlockingDialog.ShowDialog();
        }

        private void OnTTS1LogRequestProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // A report arriving off the UI thread is re-posted to the dialog's thread with the
            // same arguments. The original call returns, and the posted call continues below.
            if (BlockingDialog.InvokeRequired)
            {
                BlockingDialog.BeginInvoke(new ProgressChangedHandler(OnTTS1LogRequestProgressChanged), new object[] { sender, status, percentComplete, text });
                return;
            }

            // Only the first report changes the style; later ones find Blocks already set.
            if (BlockingDialog.ProgressBarStyle == System.Windows.Forms.ProgressBarStyle.Marquee)
            {
                BlockingDialog.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            }

            // The bar is updated on every report.
            BlockingDialog.Progress = percentComplete;

            // The sender is cast to the request action for its world, device and retrieved bytes.
            TTS1LogRequestAction tts1LogRequestAction = (TTS1LogRequestAction)sender;

            if (NetworkAction.IsActionFinished(status))
            {
                // The dialog closes with the success flag before the save prompt below is shown.
                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));

                if (NetworkAction.WasActionSuccessful(status))
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = ".log";
                    // The default name joins the world resource, the world id, the TTS1 resource
                    // and the device hex id with hyphens, then "." and DefaultExt.
                    saveFileDialog.FileName = Resources.IdWorld + "-" + tts1LogRequestAction.World.ToString() + "-" + Resources.IdTTS1 + "-" + tts1LogRequestAction.Device.DeviceIdToHexString() + "." + saveFileDialog.DefaultExt;
                    saveFileDialog.Filter = Resources.IdLogFile + "|*." + saveFileDialog.DefaultExt;
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.ValidateNames = true;
                    // Cancelling the save leaves nothing written and shows no error.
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
                        // The retrieved bytes are read from memory. If the buffer is null, the
                        // MemoryStream constructor throws ArgumentNullException, which is caught
                        // and reported as a save failure.
                        reader = new StreamReader(new MemoryStream(tts1LogRequestAction.RetrievedSystemLogFile));
                        // A line-by-line copy ends every line, the last included, with the
                        // writer's newline, replacing the original terminators.
                        var s = reader.ReadLine();
                        while (s != null)
                        {
                            tw.WriteLine(s);
                            s = reader.ReadLine();
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Every catch just flags the error. Derived exceptions sit before their
                        // bases, as C# requires: ArgumentNullException before ArgumentException,
                        // and DirectoryNotFoundException and PathTooLongException before
                        // IOException.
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
                        // Both streams are closed on success or failure. The writer's close
                        // flushes whatever was copied, so a failed copy may leave a partial file.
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
                        // A single message covers every caught failure and appends the device's
                        // hex id.
                        MessageService.ShowError(Resources.IdFailedToSaveLogFromTTS1 + ":" + tts1LogRequestAction.Device.DeviceIdToHexString());
                    }
                }
                else
                {
                    // If the retrieval itself failed, the user gets this error with the device id
                    // and no save prompt.
                    MessageService.ShowError(Resources.IdFailedToRetrieveLogFromTTS1 + ":" + tts1LogRequestAction.Device.DeviceIdToHexString());
                }
            }
        }
        #endregion
    }
}
