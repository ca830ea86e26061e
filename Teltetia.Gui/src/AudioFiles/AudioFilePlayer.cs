/*
 * Plays a list of audio entries in order. Each entry either plays a wave file through one reused
 * WaveFilePlayer or waits out a silence on a background worker. StartPlayback begins at entry 0.
 * Both the end of a wave file and the end of a silence lead to OnWavefilePlayerPlaybackCompleted,
 * which closes the player, raises the per-entry event and advances to the next entry. At the last
 * entry it raises PlaybackComplete instead. The paused, wavefilePlayerIsPaused and
 * pauseWorkerRunning flags are shared between PausePlayback, ResumePlayback and the completion
 * handlers, and they decide how a resume continues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Teltetia.Gui.Controls;

using Teltetia.AudioFiles;
using Teltetia.RIFF;

namespace Teltetia.Gui.AudioFiles
{
    public class AudioFilePlayer : IDisposable 
    {
        #region Member Variables
        bool disposed = false;
        /// <summary>
        /// Index into audioFilesToPlay of the entry in progress. It stays on the last entry after
        /// PlaybackComplete.
        /// </summary>
        int indexOfFileBeingPlayed = 0;
        AudioFileElement currentlyBeingPlayed;
        List<AudioFileElement> audioFilesToPlay = new List<AudioFileElement>();

        bool paused = false;
        /// <summary>
        /// True only when WaveFilePlayer.Pause succeeded, so Resume is called only on a player that
        /// really paused.
        /// </summary>
        bool wavefilePlayerIsPaused = false;
        /// <summary>
        /// True from starting a silence worker until its completion handler runs. ResumePlayback
        /// uses it to let the worker advance the list itself.
        /// </summary>
        bool pauseWorkerRunning = false;
        #endregion

        #region WaveFile Member Variables
        WaveFilePlayer wavefilePlayer;
        #endregion

        #region Playback Event
        public event EventHandler PlaybackStarted;
        public event EventHandler PlaybackPaused;
        public event EventHandler PlaybackResumed;
        public event EventHandler PlaybackComplete;
        public event EventHandler PlaybackError;
        public event EventHandler PlaybackOfCurrentFileCompleted;
        #endregion

        #region Properties
        public AudioFileElement AudioFileCurrentlyBeingPlayed
        {
            get { return currentlyBeingPlayed; }
        }
        public int IndexOfFileCurrentlyBeingPlayed
        {
            get { return indexOfFileBeingPlayed; }
        }
        public bool Paused
        {
            get { return paused; }
        }
        #endregion

        #region Constructor

        public AudioFilePlayer(List<AudioFileElement> audioFilesToPlay)
        {
            // The caller's list is kept by reference, not copied, so later changes to it affect
            // playback.
            this.audioFilesToPlay = audioFilesToPlay;

            wavefilePlayer = new WaveFilePlayer();
            // File completion is what advances the list, so playback of later entries is driven by
            // this handler.
            wavefilePlayer.PlayCompleted += new EventHandler(OnWavefilePlayerPlaybackCompleted);
            // Used only to raise PlaybackStarted when the first entry's file begins.
            wavefilePlayer.PlayStarted += new EventHandler(OnWavefilePlayerPlaybackStarted);
        }

        #endregion

        #region Playback Control

        /// <summary>
        /// Returns false for an empty list. Otherwise it returns whether entry 0 could be started.
        /// </summary>
        public bool StartPlayback()
        {
            bool open = false;

            if (audioFilesToPlay.Count > 0)
            {
                indexOfFileBeingPlayed = 0;
                currentlyBeingPlayed = audioFilesToPlay[indexOfFileBeingPlayed];
                return PlayCurrentFile();
            }

            return open;
        }

        private bool PlayCurrentFile()
        {
            string wavefileName = null;
            int pauseDuration = 0;

            // A file status takes precedence over a pause duration. A negative duration fails the
            // > 0 test below, so that entry starts nothing and returns false.
            if (currentlyBeingPlayed.AudioFileStatus != null)
                wavefileName = currentlyBeingPlayed.AudioFileStatus.FullPath;
            else if (currentlyBeingPlayed.PauseDuration != 0)
                pauseDuration = currentlyBeingPlayed.PauseDuration;

            if (pauseDuration > 0)
            {
                BackgroundWorker pause = new BackgroundWorker();
                pause.DoWork += new DoWorkEventHandler(PlayPause);
                pause.RunWorkerCompleted += new RunWorkerCompletedEventHandler(PlayPauseCompleted);
                pauseWorkerRunning = true;
                // The argument is in seconds: a PauseDuration of 3 sleeps 3000 ms on the worker
                // thread. The method returns true at once.
                pause.RunWorkerAsync(pauseDuration);

                return true;
            }
            else 
            {
                
                if (wavefileName != null)
                {
                    // The single player is reused, so any file still open is closed before the
                    // next one is opened.
                    if (wavefilePlayer.IsOpen)
                        wavefilePlayer.Close();

                    // If the file fails to open, execution falls through and the method returns
                    // false.
                    if (wavefilePlayer.Open(wavefileName, 0))
                    {
                        wavefilePlayer.Play();
                        return true;
                    }
                }
            }

            return false;
        }

        private void PlayPause(object sender, DoWorkEventArgs args)
        {
            Thread.Sleep((int)args.Argument * 1000);

            // If the player gets paused while it is sleeping, make sure we don't
            // proceed
            while (paused)
                Thread.Sleep(100);
        }

        private void PlayPauseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared first so a later resume does not wait on a worker that has ended.
            pauseWorkerRunning = false;

            if (e.Error != null)
                throw new Exception("Error during Wavefile Playback", e.Error);

            // Ending a silence reuses the same path as ending a wave file, so both entry types
            // advance identically.
            OnWavefilePlayerPlaybackCompleted(sender, EventArgs.Empty);
        }

        private void OnWavefilePlayerPlaybackCompleted(object sender, EventArgs e)
        {
            wavefilePlayer.Close();
            OnPlaybackOfCurrentFileCompleted();

            PlayNextFileInList();
        }

        private bool PlayNextFileInList()
        {
            // With 3 entries the index runs 0, 1, 2. At 2, PlaybackComplete is raised and nothing
            // advances.
            if (indexOfFileBeingPlayed == audioFilesToPlay.Count - 1)
            {
                OnPlaybackComplete();
            }
            else if (!paused)
            {
                // If paused, the index is left as it is. ResumePlayback later calls this method
                // again to move on.
                indexOfFileBeingPlayed++;
                currentlyBeingPlayed = audioFilesToPlay[indexOfFileBeingPlayed];
                // If the next entry cannot start, PlaybackError is raised and the chain stops,
                // since no completion event will follow.
                if (!PlayCurrentFile())
                    OnPlaybackError();
                else
                    return true;
            }

            return false;
        }

        private void OnPlaybackOfCurrentFileCompleted()
        {
            if (PlaybackOfCurrentFileCompleted != null)
                PlaybackOfCurrentFileCompleted(this, EventArgs.Empty);
        }

        private void OnWavefilePlayerPlaybackStarted(object sender, EventArgs e)
        {
            // This is a reference comparison. If entry 0 is a silence, no later file start matches
            // it, so PlaybackStarted is not raised from here.
            if ((object)currentlyBeingPlayed == audioFilesToPlay[0])
            {
                OnPlaybackStarted();
            }
        }

        public void PausePlayback()
        {
            // During a silence the player is not playing, so only the paused flag takes effect and
            // the worker's wait loop holds.
            if (wavefilePlayer.IsPlaying)
            {
                try
                {
                    wavefilePlayer.Pause();
                    wavefilePlayerIsPaused = true;
                }
                catch (InvalidOperationException)
                {
                    // A failed pause is treated as not paused. A resume then advances to the next
                    // entry instead of calling Resume.
                    wavefilePlayerIsPaused = false;
                }
            }

            paused = true;
            OnPlaybackPaused();
        }

        public void ResumePlayback()
        {
            // Calling this without a prior pause does nothing.
            if (paused)
            {
                paused = false;

                // A wave file that was really paused resumes where it stopped. A running pause
                // entry finishes and advances the list itself. Otherwise playback moves on to the
                // next entry, and PlaybackResumed is raised only if that entry starts.
                if (wavefilePlayerIsPaused)
                {
                    wavefilePlayer.Resume();
                    wavefilePlayerIsPaused = false;

                    OnPlaybackResumed();
                }
                else
                {
                    if (pauseWorkerRunning)
                        OnPlaybackResumed();
                    else if (PlayNextFileInList())
                        OnPlaybackResumed();
                }
            }
        }

        private void OnPlaybackStarted()
        {
            if (PlaybackStarted != null)
                PlaybackStarted(this, EventArgs.Empty);
        }

        private void OnPlaybackPaused()
        {
            if (PlaybackPaused != null)
                PlaybackPaused(this, EventArgs.Empty);
        }

        private void OnPlaybackResumed()
        {
            if (PlaybackResumed != null)
                PlaybackResumed(this, EventArgs.Empty);
        }

        private void OnPlaybackComplete()
        {
            if (PlaybackComplete != null)
                PlaybackComplete(this, EventArgs.Empty);
        }

        private void OnPlaybackError()
        {
            if (PlaybackError != null)
                PlaybackError(this, EventArgs.Empty);
        }
        
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing.
            if (disposed)
                return;

            if (disposing)
            {
                // Subscribers are dropped so no playback events reach them after disposal.
                PlaybackStarted = null;
                PlaybackPaused = null;
                PlaybackResumed = null;
                PlaybackComplete = null;
                PlaybackError = null;
                PlaybackOfCurrentFileCompleted = null;

                wavefilePlayer.Close();
            }

            disposed = true;
        }
        #endregion
    }
}
