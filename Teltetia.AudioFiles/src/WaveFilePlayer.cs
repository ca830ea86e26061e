using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// This class can playback.
    /// </summary>
    public class WaveFilePlayer
    {
        /// <summary>
        /// Every command uses this one alias, so each instance drives the same MCI device. Only one
        /// file can be open at a time, even across instances.
        /// </summary>
        private const string MciPlayAliasName = "WaveFile";

        /// <summary>
        /// This method creats the short path name from the long file name. This method calls GetShortPathName
        /// api declared in the kernel32.dll.
        /// </summary>
        /// <param name="lpszLongPath">The long file path</param>
        /// <param name="lpszShortPath">The returned, short</param>
        /// <param name="cchBuffer">The size of the buffer, lpszShortPath</param>
        [DllImport("kernel32.dll")]
        private static extern uint GetShortPathName(
            string lpszLongPath, [Out] StringBuilder lpszShortPath,
            uint cchBuffer);

        /// <summary>
        /// This method is from the Win32 API wich returns information from the MCI device.
        /// </summary>
        /// <param name="strCommand">The Mci command to execute</param>
        /// <param name="strReturn">A string buffer to receive information that the device driver may return</param>
        /// <param name="iReturnLength">Length of the return buffer</param>
        /// <param name="hwndCallback">Optional window handle if the "notify" flag was specified in the command string. IntPrt.Zero is acceptable.</param>
        /// <returns>uint. Check for "0" for successful return.</returns>
        [DllImport("winmm.dll")]
        private static extern uint mciSendString(
            string strCommand,
            StringBuilder strReturn,
            int iReturnLength,
            IntPtr hwndCallback);

        /// <summary>
        /// This method gets the text description of Windows MCI errors.
        /// </summary>
        /// <param name="fdwError">Error code returned by a failed call to mciSendString.</param>
        /// <param name="strReturn">Text buffer to retrieve text description</param>
        /// <param name="iReturnLength">Length of strReturn</param>
        /// <returns>bool</returns>
        [DllImport("winmm.dll")]
        private static extern bool mciGetErrorString(int fdwError, StringBuilder strReturn, int iReturnLength);

        #region variables

        /// <summary>
        /// One buffer is shared by all MCI calls and the short path conversion, so each call
        /// overwrites the text from the last one.
        /// </summary>
        StringBuilder stringBuilder;
        int length;

        /// <summary>
        /// A Windows Forms timer, so ticks come on the UI thread and need a message loop. The
        /// interval is left at its default.
        /// </summary>
        System.Windows.Forms.Timer playBackTimer;
        bool isOpen;
        /// <summary>
        /// The status of the most recent MCI call. The status properties update it too, not just
        /// the commands.
        /// </summary>
        uint result;
        #endregion variables

        #region events

        /// <summary>
        /// Fired when playing has begun.
        /// </summary>
        public event EventHandler PlayStarted;
        /// <summary>
        /// Fired when playing has completed.
        /// </summary>
        public event EventHandler PlayCompleted;
        /// <summary>
        /// Fired to indicate progress while playing.
        /// </summary>
        public event ProgressChangedEventHandler PlayProgress;
        #endregion events

        #region methods

        private void OnProgress(int progressValue)
        {
            PlayProgress?.Invoke(this, new ProgressChangedEventArgs(progressValue, null));
        }

        private void OnPlayStarted()
        {
            PlayStarted?.Invoke(this, new System.EventArgs());
        }

        private void OnPlayCompleted()
        {
            PlayCompleted?.Invoke(this, new System.EventArgs());
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public WaveFilePlayer()
        {
            // Initialize the stringbuilder with enough capacity.
            stringBuilder = new StringBuilder(128);

            // Create the timer.
            playBackTimer = new System.Windows.Forms.Timer();
            playBackTimer.Tick += new EventHandler(OnPlayBackTimerTick);
        }

        /// <summary>
        /// Gets the last result of the mciSendString.
        /// </summary>
        public uint MCIResult
        {
            get
            {
                return result;
            }
        }

        /// <summary>
        /// Gets the string description of MCI result
        /// </summary>
        public string MCIResultString
        {
            get
            {
                bool ok;

                // Reports on result, which polling through IsPlaying or the other status
                // properties may already have replaced.
                ok = mciGetErrorString((int)result, stringBuilder, stringBuilder.Capacity);
                // If successfull return, else return an empty string.
                if (ok == true)
                {
                    return stringBuilder.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the length of the audio.
        /// </summary>
        /// <remarks>Length will be 0 if 
        /// <see cref="Open">Open</see>
        /// has not been called or
        /// has failed.
        /// </remarks>
        public int Length
        {
            get
            {
                return length;
            }
        }

        /// <summary>
        /// Current position of playback in milliseconds.
        /// </summary>
        /// <remarks>Value will be 0 when playback is not in progress.
        /// </remarks>
        public int CurrentPosition
        {
            get
            {
                // Get the position from the wave file if it is playing.
                if (IsPlaying == true)
                {
                    // Position comes back as text. A failed status query returns an empty string,
                    // which gives 0.
                    return ConvertStringToInt(GetMciStatus("position"));
                }
                else
                {
                    // The current position is always 0 if the wave file is not playing.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns true if playback is in progress.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                // Create the Mci status command.
                string mciCommand = string.Format("status {0} mode", MciPlayAliasName);

                result = mciSendString(mciCommand, stringBuilder, stringBuilder.Capacity, IntPtr.Zero);

                // If result is successfull.
                if (result == 0)
                {
                    // The there is a playing status.
                    if ((stringBuilder.Length == 7) && (stringBuilder.ToString() == "playing"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true if playback is paused.
        /// </summary>
        public bool IsPaused
        {
            get
            {
                // Create the Mci status command.
                string mciCommand = string.Format("status {0} mode", MciPlayAliasName);

                result = mciSendString(mciCommand, stringBuilder, stringBuilder.Capacity, IntPtr.Zero);

                // If result is successfull.
                if (result == 0)
                {
                    // The there is a paused status.
                    if ((stringBuilder.Length == 6) && (stringBuilder.ToString() == "paused"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true if playback is stopped.
        /// </summary>
        public bool IsStopped
        {
            get
            {
                // Create the Mci status command.
                string mciCommand = string.Format("status {0} mode", MciPlayAliasName);

                result = mciSendString(mciCommand, stringBuilder, stringBuilder.Capacity, IntPtr.Zero);

                // If result is successfull.
                if (result == 0)
                {
                    // The there is a stopped status.
                    if ((stringBuilder.Length == 7) && (stringBuilder.ToString() == "stopped"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Shows if a wave file is open or not.
        /// </summary>
        /// <remarks><see cref="Open">Open</see> sets this property to the return result of the command.
        /// <see cref="Close">Close</see>sets this property to false.  If method succeeds it returns true and sets
        /// this property to true.
        /// </remarks>
        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
        }

        /// <summary>
        /// This is the play back timer event handler. This gets fired on each
        /// timer tick to see if we are playing or not.
        /// </summary>
        private void OnPlayBackTimerTick(object sender, EventArgs e)
        {
            // See if it is playing.
            if (IsPlaying == true)
            {
                // Update the played time.
                OnProgress(CurrentPosition);
            }
            else
            {
                // Stop the timer.
                playBackTimer.Enabled = false;

                //signal the event
                OnPlayCompleted(); 
            }
        }

        /// <summary>
        /// This method returns the length of the wave file.
        /// </summary>
        /// <returns>Int32 of the file length.</returns>
        private int GetLength()
        {
            return ConvertStringToInt(GetMciStatus("length"));
        }

        /// <summary>
        /// This methgod get the Mci status information.
        /// </summary>
        /// <param name="what">Information needed of the mci device.</param>
        private string GetMciStatus(string what)
        {
            string mciCommand = string.Format("status {0} {1} wait", MciPlayAliasName, what);

            result = mciSendString(mciCommand, stringBuilder, stringBuilder.Capacity, IntPtr.Zero);

            if (result == 0)
            {
                return stringBuilder.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This method creates a short path name from a long file name. The mciSendString
        /// command only accepts file names that are less like 8.3.
        /// </summary>
        /// <param name="longPath">The full file path name</param>
        /// <returns>Remaining file path in an 8.3 format.</returns>
        private string CreateShortPathFromLong(string longPath)
        {
            // The short path is limited to 128 characters, the builder capacity. A longer result
            // or a failed call leaves the builder content unreliable.
            uint size = Convert.ToUInt32(stringBuilder.Capacity);
            GetShortPathName(longPath, stringBuilder, size);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Converts a string to an integer, returning 0 if it cannot be parsed.
        /// </summary>
        private static int ConvertStringToInt(string input)
        {
            int returnValue = 0;
            // Try the parse.
            Int32.TryParse(input, out returnValue);
            return returnValue;
        }


        /// <summary>
        /// This method plays the file. This method must be called after a file has been opened. If the file is not open, playback will not start.
        /// </summary>
        /// <returns>True if the method was successfull.</returns>
        public bool Play()
        {
            // Construct the mci play command.
            string mciPlay = string.Format("play {0}", WaveFilePlayer.MciPlayAliasName);

            // Send the play command.
            result = mciSendString(mciPlay, null, 0, IntPtr.Zero);

            // Start the playback timer.
            playBackTimer.Enabled = true;

            //Signal the event
            OnPlayStarted();

            // Return the value.
            return (result == 0) ? true : false;
        }

        /// <summary>
        /// This method stops the file from playing. Audio from a file cannot be resumed once the file has been stopped.
        /// </summary>
        /// <returns>True if successfull.</returns>
        public bool Stop()
        {
            // Constrcut the Mci stop command.
            string mciStop = string.Format("stop {0}", WaveFilePlayer.MciPlayAliasName);

            // Send the stop command.
            result = mciSendString(mciStop, null, 0, IntPtr.Zero);

            // Stop the playback timer.
            playBackTimer.Enabled = false;

            //Signal the event
            OnPlayCompleted();

            // Return the result
            return (result == 0) ? true : false;
        }

        /// <summary>
        /// This method opens a file and prepares it for playback.
        /// </summary>
        /// <param name="fileName">Long path name to the file to open.</param>
        /// <param name="startFromMillisecond">Position in milliseconds to seek to after opening.</param>
        /// <returns>Returns true if the file was successfully opened.</returns>
        public bool Open(string fileName, int startFromMillisecond = 0)
        {
            // Construct the string with the Mci open command.
            string mciOpen = string.Format("open waveaudio!{0} alias {1} wait", CreateShortPathFromLong(fileName), WaveFilePlayer.MciPlayAliasName);

            // Send the command
            result = mciSendString(mciOpen, null, 0, IntPtr.Zero);

            if (result == 0)
            {
                //If the result is zero, the file has opened

                // Set the length of the file;
                length = GetLength();

                // The seek happens only when the start point falls strictly inside the file, so 0
                // or anything out of range plays from the beginning.
                if (startFromMillisecond > 0 && startFromMillisecond < length)
                {
                    Seek(startFromMillisecond);
                }

                // Set the isOpen to true.
                isOpen = true;
            }
            else
            {
                //File could not be open, so return false
                isOpen = false;
                length = 0;
            }

            // Return the value.
            return isOpen;
        }

        /// <summary>
        /// This method closes a wav file after its playback is stopped.
        /// </summary>
        public bool Close()
        {
            // Construct the string with the Mci close command.
            string mciClose = string.Format("close {0}", WaveFilePlayer.MciPlayAliasName);

            // Send the command
            result = mciSendString(mciClose, null, 0, IntPtr.Zero);

            // Set the global isOpen variable
            isOpen = false;

            // Return the result
            return (result == 0) ? true : false;
        }

        /// <summary>
        /// This method pauses the playback of audio.
        /// </summary>
        public bool Pause()
        {
            // Construct the string with the Mci pause command.
            string mciPause = string.Format("pause {0}", WaveFilePlayer.MciPlayAliasName);

            // Send the command
            result = mciSendString(mciPause, null, 0, IntPtr.Zero);

            // Stop the playback timer.
            playBackTimer.Enabled = false;

            // Return the result.
            return (result == 0) ? true : false;
        }

        /// <summary>
        /// This method will resume playback of a paused wave file from the paused location
        /// </summary>
        public bool Resume()
        {
            // Construct the mci resume command.
            string mciPlay = string.Format("play {0}", WaveFilePlayer.MciPlayAliasName);
       
            // Send the resume command.
            result = mciSendString(mciPlay, null, 0, IntPtr.Zero);

            // Start the playback timer.
            playBackTimer.Enabled = true;

            // Return the value.
            return (result == 0) ? true : false;
        }

        /// <summary>
        /// Moves the position without playing.
        /// </summary>
        public bool Seek(int millisecond)
        {
            // Construcut the string with the Mci seek command.
            string mciSeek = string.Format("seek {0} to {1}", WaveFilePlayer.MciPlayAliasName, millisecond);

            // Send the command
            result = mciSendString(mciSeek, null, 0, IntPtr.Zero);
            
            return (result == 0) ? true : false;
        }

        /// <summary>
        /// Starts playback at millisecond and restarts the timer, but PlayStarted is not raised.
        /// </summary>
        public bool PlayFrom(int millisecond)
        {
            string mciSeek = string.Format("play {0} from {1}", WaveFilePlayer.MciPlayAliasName, millisecond);

            result = mciSendString(mciSeek, null, 0, IntPtr.Zero);

            // Start the playback timer.
            playBackTimer.Enabled = true;

            return (result == 0) ? true : false;
        }
    }
}
