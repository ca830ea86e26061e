/*
 * Collects the metadata of one audio file list: configuration version, source machine and
 * timestamps, plus four lists of RemoteAudioFile entries for preambles, recorded announcements,
 * VoIP prompts and emergency announcements. The full constructor stores the given list references
 * as they are. Each list getter creates an empty list on first read when none is held, so callers
 * can add entries without a null check. A static helper computes a CRC32 over the whole of a local
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.AudioFiles
{
    public class MS1AudioFileList
    {
        /// <summary>
        /// Leaves every field at its default; the four lists still read as empty through their
        /// getters.
        /// </summary>
        public MS1AudioFileList()
        {
        }

        /// <summary>
        /// GUIVersionNumber and WasCreatedInAReleaseVersion are not parameters, so they stay 0 and
        /// false until set.
        /// </summary>
        public MS1AudioFileList(uint configVersionNumber, uint sourceMachine, DateTime projectCompilationTime, DateTime projectCreationTime, DateTime dateOfGeneration, List<RemoteAudioFile> preambles, List<RemoteAudioFile> recordedAnnouncements, List<RemoteAudioFile> voipPrompts, List<RemoteAudioFile> emergencyMessages)
        {
            ConfigVersionNumber = configVersionNumber;
            SourceMachine = sourceMachine;
            ProjectCompilationTime = projectCompilationTime;
            ProjectCreationTime = projectCreationTime;
            DateOfGeneration = dateOfGeneration;

            // The lists are stored by reference, so later changes the caller makes to them show
            // through this object; null is accepted because the getters replace it with an empty
            // list.
            Preambles = preambles;
            RecordedAnnouncements = recordedAnnouncements;
            VOIPPrompts = voipPrompts;
            EmergencyAnnouncements = emergencyMessages;
        }

        #region Properties

        public uint ConfigVersionNumber
        {
            get { return _configVersionNumber; }
            set { _configVersionNumber = value; }
        }

        public uint SourceMachine
        {
            get { return _sourceMachine; }
            set { _sourceMachine = value; }
        }

        public DateTime ProjectCompilationTime
        {
            get { return _projectCompilationTime; }
            set { _projectCompilationTime = value; }
        }

        public DateTime ProjectCreationTime
        {
            get { return _projectCreationTime; }
            set { _projectCreationTime = value; }
        }

        public uint GUIVersionNumber
        {
            get { return _guiVersionNumber; }
            set { _guiVersionNumber = value; }
        }

        public bool WasCreatedInAReleaseVersion
        {
            get { return _wasCreatedInAReleaseVersion; }
            set { _wasCreatedInAReleaseVersion = value; }
        }

        public DateTime DateOfGeneration
        {
            get { return _dateOfGeneration; }
            set { _dateOfGeneration = value; }
        }

        public List<RemoteAudioFile> EmergencyAnnouncements
        {
            get
            {
                // Lazy creation means this getter and the three below never return null; assigning
                // null through a setter just makes the next read create a fresh empty list.
                if (_emergencyMessages == null)
                {
                    _emergencyMessages = new List<RemoteAudioFile>();
                }
                return _emergencyMessages;
            }
            set { _emergencyMessages = value; }
        }

        public List<RemoteAudioFile> VOIPPrompts
        {
            get
            {
                if (_voipPrompts == null)
                {
                    _voipPrompts = new List<RemoteAudioFile>();
                }
                return _voipPrompts;
            }
            set { _voipPrompts = value; }
        }

        public List<RemoteAudioFile> RecordedAnnouncements
        {
            get
            {
                if (_recordedAnnouncements == null)
                {
                    _recordedAnnouncements = new List<RemoteAudioFile>();
                }
                return _recordedAnnouncements;
            }
            set { _recordedAnnouncements = value; }
        }

        public List<RemoteAudioFile> Preambles
        {
            get
            {
                if (_preambles == null)
                {
                    _preambles = new List<RemoteAudioFile>();
                }
                return _preambles;
            }
            set { _preambles = value; }
        }
        #endregion

        #region Members

        /// <summary>
        /// Returns 0 whenever the CRC cannot be computed: the file does not exist, the single Read
        /// returns fewer bytes than the file length, or one of the listed exceptions is thrown. A
        /// real CRC of 0 therefore looks the same as a failure.
        /// </summary>
        public static uint ComputeAudioFileCRC(string fullFilenameAndPath)
        {
            uint crc = 0;
            FileStream stream = null;
            byte[] binaryData = null;
            try
            {
                FileInfo info = new FileInfo(fullFilenameAndPath);
                if (info.Exists)
                {
                    stream = info.OpenRead();
                    // The whole file is read into one buffer sized from FileInfo.Length, so memory
                    // use grows with file size.
                    binaryData = new byte[info.Length];
                    // Only one Read call is made; if it returns fewer bytes than the length, crc
                    // stays 0 and the read is not retried.
                    if (stream.Read(binaryData, 0, (int)info.Length) == (int)info.Length)
                    {
                        crc = CRC32.ComputeCRC(binaryData, false);
                    }
                }
            }
            // Ignore any errors.
            catch (System.UnauthorizedAccessException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (System.ArgumentNullException)
            {
            }
            catch (System.IO.PathTooLongException)
            {
            }
            catch (System.NotSupportedException)
            {
            }
            catch (System.ArgumentOutOfRangeException)
            {
            }
            catch (System.ArgumentException)
            {
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            finally
            {
                // Closing here releases the file handle on success and on every caught failure.
                if (stream != null)
                {
                    stream.Close();
                }
                binaryData = null;
            }

            return crc;
        }

        #endregion

        private List<RemoteAudioFile> _preambles;
        private List<RemoteAudioFile> _recordedAnnouncements;
        private List<RemoteAudioFile> _voipPrompts;
        private List<RemoteAudioFile> _emergencyMessages;
        private uint _configVersionNumber;
        private DateTime _projectCreationTime;
        private DateTime _projectCompilationTime;
        private uint _sourceMachine;
        private bool _wasCreatedInAReleaseVersion;
        private uint _guiVersionNumber;
        private DateTime _dateOfGeneration;
    }
}
