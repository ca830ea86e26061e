/*
 * Drives a WaveFilePlayer from the buttons and track bar of an AudioFilePlayerControl and mirrors
 * the player's state back into that control. The constructor loads images and tooltips, then wires
 * control events (clicks, track-bar mouse and value changes, AudioFileStatus changes) and player
 * events (start, progress, completion). Two flags carry state between handlers. The first,
 * scrolling, is true between mouse down and mouse up on the track bar, so progress updates do not
 * move the thumb while it is being dragged. The second, restartFromTrackbarLocation, tells a play
 * from the stopped state to open at the thumb position instead of at zero. After actions that
 * change the player, SetControlState updates the play/pause image and the enabled state of the
 * stop and seek buttons from IsPlaying and IsPaused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Teltetia.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class AudioFilePlayerController
    {
        private AudioFilePlayerControl audioFilePlayerControl;
        private WaveFilePlayer waveFilePlayer;
        /// <summary>
        /// True only between MouseDown and MouseUp on the track bar.
        /// </summary>
        private bool scrolling;
        /// <summary>
        /// Set when the thumb was positioned while not playing; read only by the open-and-play
        /// branch of OnPlayButtonClick.
        /// </summary>
        private bool restartFromTrackbarLocation;
        private Bitmap pauseBitmap;
        private Bitmap playBitmap;
        private Bitmap stopBitmap;

        public AudioFilePlayerController(AudioFilePlayerControl audioFilePlayerControl)
        {
            this.audioFilePlayerControl = audioFilePlayerControl;
            waveFilePlayer = new WaveFilePlayer();
            LayoutControl();
            AttachEventHandlers();
        }

        public WaveFilePlayer WaveFilePlayer
        {
            get { return waveFilePlayer; }
        }

        /// <summary>
        /// Runs once from the constructor, before any file is opened, so SetControlState takes its
        /// stopped branch and the label reads 00:00:000 for both times.
        /// </summary>
        private void LayoutControl()
        {
            this.playBitmap = ImageService.GetBitmap("Next_16x16.png");
            this.pauseBitmap = ImageService.GetBitmap("Pause_16x16.png");
            this.stopBitmap = ImageService.GetBitmap("Stop_16x16.png");

            this.audioFilePlayerControl.SeekStartButton.Image = ImageService.GetBitmap("First_16x16.png");
            this.audioFilePlayerControl.SeekEndButton.Image = ImageService.GetBitmap("Last_16x16.png");

            this.audioFilePlayerControl.TrackBar.ToolTip = Resources.IdSeek;
            
            this.audioFilePlayerControl.StopButton.ToolTip = Resources.IdStop;           
            this.audioFilePlayerControl.StopButton.Image = ImageService.GetBitmap("Stop_16x16.png");

            this.SetPlayBackTimeText(0,0);
            this.SetControlState();
            this.audioFilePlayerControl.SeekStartButton.Visible = false;
            this.audioFilePlayerControl.SeekEndButton.Visible = false;
        }

        private void AttachEventHandlers()
        {
            this.audioFilePlayerControl.PropertyChanged += OnAudioFilePlayerPropertyChanged;
            this.audioFilePlayerControl.PlayButton.Click += OnPlayButtonClick;
            this.audioFilePlayerControl.StopButton.Click += OnStopButtonClick;
            this.audioFilePlayerControl.SeekStartButton.Click += OnSeekStartButtonClick;
            this.audioFilePlayerControl.SeekEndButton.Click += OnSeekEndButtonClick;
            this.audioFilePlayerControl.TrackBar.EditValueChanging += OnTrackBaEditValueChanging;
            this.audioFilePlayerControl.TrackBar.MouseDown += OnTrackBarMouseDown;
            this.audioFilePlayerControl.TrackBar.MouseUp += OnTrackBarMouseUp;

            this.waveFilePlayer.PlayStarted += OnPlayStarted;
            this.waveFilePlayer.PlayCompleted += OnPlayCompleted;
            this.waveFilePlayer.PlayProgress += OnPlayProgress;
        }

        private void OnPlayProgress(object sender, ProgressChangedEventArgs e)
        {
            // Skips updates while the user drags, so the thumb stays under the mouse and the label
            // keeps showing the drag preview.
            if ((scrolling == false) && (this.waveFilePlayer.IsPlaying == true))
            {
                // Track bar values are milliseconds, because its Maximum is set to the file's
                // LengthInMilliseconds.
                this.audioFilePlayerControl.TrackBar.Value = this.waveFilePlayer.CurrentPosition;
                SetPlayBackTimeText(this.waveFilePlayer.CurrentPosition, this.waveFilePlayer.Length);
            }
        }

        /// <summary>
        /// Three states: playing shows the pause image and disables seeking. Paused and stopped
        /// both show the play image and enable seeking, and they differ only in whether Stop is
        /// enabled.
        /// </summary>
        private void SetControlState()
        {
            if (this.waveFilePlayer.IsPlaying == true)
            {
                this.audioFilePlayerControl.PlayButton.Image = this.pauseBitmap;
                this.audioFilePlayerControl.PlayButton.ToolTip = Resources.IdPause;
                this.audioFilePlayerControl.StopButton.Enabled = true;
                this.audioFilePlayerControl.SeekStartButton.Enabled = false;
                this.audioFilePlayerControl.SeekEndButton.Enabled = false;
            }
            else if (this.waveFilePlayer.IsPaused == true)
            {
                this.audioFilePlayerControl.PlayButton.Image = this.playBitmap;
                this.audioFilePlayerControl.PlayButton.ToolTip = Resources.IdPlay;
                this.audioFilePlayerControl.StopButton.Enabled = true;
                this.audioFilePlayerControl.SeekStartButton.Enabled = true;
                this.audioFilePlayerControl.SeekEndButton.Enabled = true;
            }
            else
            {
                this.audioFilePlayerControl.PlayButton.Image = this.playBitmap;
                this.audioFilePlayerControl.PlayButton.ToolTip = Resources.IdPlay;
                this.audioFilePlayerControl.SeekStartButton.Enabled = true;
                this.audioFilePlayerControl.SeekEndButton.Enabled = true;
                this.audioFilePlayerControl.StopButton.Enabled = false;
            }
        }

        /// <summary>
        /// Example: 83456 ms shows as 01:23:456. The format has no hours part, so 3,725,000 ms (1 h
        /// 2 min 5 s) shows as 02:05:000.
        /// </summary>
        private void SetPlayBackTimeText(int currentMillisecond, int totalMillisecond)
        {
            this.audioFilePlayerControl.TimeLabel.Text =
                string.Format("{0:mm\\:ss\\:fff} / {1:mm\\:ss\\:fff}", TimeSpan.FromMilliseconds(currentMillisecond), TimeSpan.FromMilliseconds(totalMillisecond));
        }

        private void OnAudioFilePlayerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AudioFileStatus")
            {
                // Stops any playback of the previous file before the track bar is rescaled for the
                // new one.
                if ((this.waveFilePlayer.IsPlaying == true) || (this.waveFilePlayer.IsPaused == true))
                    this.waveFilePlayer.Stop();

                this.audioFilePlayerControl.TrackBar.Value = 0;

                // A null status leaves Maximum as it was and shows 00:00:000 for both times.
                if (this.audioFilePlayerControl.AudioFileStatus != null)
                {
                    this.audioFilePlayerControl.TrackBar.Properties.Maximum = this.audioFilePlayerControl.AudioFileStatus.LengthInMilliseconds;
                    this.SetPlayBackTimeText(0, this.audioFilePlayerControl.AudioFileStatus.LengthInMilliseconds);
                }
                else
                    this.SetPlayBackTimeText(0, 0);                
            }
        }

        #region Button Event Handlers
        /// <summary>
        /// Paused resumes, playing pauses, and otherwise the selected file is opened and played.
        /// Nothing is opened when there is no status or its relative path is blank.
        /// </summary>
        private void OnPlayButtonClick(object sender, EventArgs e)
        {
            if (this.waveFilePlayer.IsPaused == true)
                this.waveFilePlayer.Resume();
            else if (this.waveFilePlayer.IsPlaying == true)
            {
                this.waveFilePlayer.Pause();
                // Resume continues from the player's own position, so a pending track-bar start is
                // dropped.
                this.restartFromTrackbarLocation = false;
            }
            else if (this.audioFilePlayerControl.AudioFileStatus != null &&
                string.IsNullOrWhiteSpace(this.audioFilePlayerControl.AudioFileStatus.FilenameAndRelativePath) == false)
            {
                if (this.waveFilePlayer.IsOpen == true)
                    this.waveFilePlayer.Close();

                // The path is built by plain string concatenation, so any separator between the
                // two parts must already be in one of them.
                string fileName = AudioFileService.RepositoryPath + this.audioFilePlayerControl.AudioFileStatus.FilenameAndRelativePath;

                if (this.restartFromTrackbarLocation == true)
                {
                    // The flag is cleared only after a successful Open, so if Open fails the next
                    // click tries the same position again.
                    if (this.waveFilePlayer.Open(fileName, this.audioFilePlayerControl.TrackBar.Value) == true)
                    {
                        this.waveFilePlayer.Play();
                        this.restartFromTrackbarLocation = false;
                    }
                }
                else if (this.waveFilePlayer.Open(fileName, 0) == true)
                    this.waveFilePlayer.Play();
            }

            this.SetControlState();
        }

        private void OnSeekStartButtonClick(object sender, EventArgs e)
        {
            // The thumb is reset before Seek so that both the player and the next open-and-play
            // start from zero.
            this.audioFilePlayerControl.TrackBar.Value = 0;
            this.waveFilePlayer.Seek(this.audioFilePlayerControl.TrackBar.Value);
            this.restartFromTrackbarLocation = true;
        }

        private void OnSeekEndButtonClick(object sender, EventArgs e)
        {
            // Only the thumb moves here; the player is not asked to seek, so the position takes
            // effect when the next play opens the file at the track bar value.
            this.audioFilePlayerControl.TrackBar.Value = this.audioFilePlayerControl.AudioFileStatus.LengthInMilliseconds;
            this.restartFromTrackbarLocation = true;
        }

        private void OnStopButtonClick(object sender, EventArgs e)
        {
            // Clearing the flag makes the next play after Stop start from zero, not from the
            // thumb.
            this.restartFromTrackbarLocation = false;
            if ((this.waveFilePlayer.IsPlaying == true) || (this.waveFilePlayer.IsPaused == true))
                this.waveFilePlayer.Stop();

            SetControlState();
        }

        private void OnTrackBaEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // While dragging, the label previews the thumb position against the player's Length;
            // outside a drag, value changes come from OnPlayProgress, which updates the label
            // itself.
            if (scrolling == true)
                SetPlayBackTimeText((int)e.NewValue, this.waveFilePlayer.Length);
        }

        private void OnPlayStarted(object sender, EventArgs e)
        {
            SetControlState();
        }

        private void OnPlayCompleted(object sender, EventArgs e)
        {
            // On completion the file is closed, so the next play click goes through the
            // open-and-play branch from zero.
            this.waveFilePlayer.Close();
            SetControlState();
            this.audioFilePlayerControl.TrackBar.Value = 0;
            // Shows 0 against the full length of the current status.
            SetPlayBackTimeText(0, this.audioFilePlayerControl.AudioFileStatus.LengthInMilliseconds);
        }

        /// <summary>
        /// Ends a drag. While playing, PlayFrom jumps at once; while paused, a successful Seek sets
        /// the flag; while stopped, the flag is set so the next play opens at the thumb.
        /// </summary>
        private void OnTrackBarMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.scrolling = false;
            this.restartFromTrackbarLocation = false;

            if (this.waveFilePlayer.IsPlaying == true)
                this.waveFilePlayer.PlayFrom(this.audioFilePlayerControl.TrackBar.Value);
            else if (this.waveFilePlayer.IsPaused == true)
            {
                if (this.waveFilePlayer.Seek(this.audioFilePlayerControl.TrackBar.Value) == true)
                    this.restartFromTrackbarLocation = true;
            }
            else
                this.restartFromTrackbarLocation = true;
        }

        private void OnTrackBarMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.scrolling = true;
        }
        #endregion
    }
}
