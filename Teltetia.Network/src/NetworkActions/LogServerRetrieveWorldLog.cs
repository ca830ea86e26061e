/*
 * Holds a world number and the FTP connections for that world. It also exposes a list of retrieved
 * log file entries, which is created on the first read if none has been stored. The state machine
 * runs over _state, which starts at WaitingToExecute because that is the enum's default value.
 */
using System.Collections.Generic;
using Teltetia.Network.FTP;
using Teltetia.Network.Logging;

namespace Teltetia.Network.NetworkActions
{
    public class LogServerRetrieveWorldLog : NetworkAction
    {
        enum LogServerRetrieveWorldLogState
        {
            WaitingToExecute,
            RetrievingLogs,
            Done
        }

        /// <summary>
        /// The list passed to the constructor, kept by reference rather than copied.
        /// </summary>
        private List<FTPConnection> _mb1sInWorld;
        private List<LogFileEntry> _retrievedLogFileEntries;
        private LogServerRetrieveWorldLogState _state;

        public LogServerRetrieveWorldLog(byte world, List<FTPConnection> mb1sInWorld)
        {
            World = world;
            // The caller's list object itself is stored, so later changes the caller makes to that
            // list are seen through MB1sInWorld.
            MB1sInWorld = mb1sInWorld;
   
        }

        #region Public Properties
        /// <summary>
        /// Returns the stored list, creating an empty one on first read if none was set.
        /// </summary>
        public List<LogFileEntry> RetrievedLogFileEntries
        {
            get
            {
                // Create an empty list only when none has been stored yet.
                _retrievedLogFileEntries = _retrievedLogFileEntries ?? new List<LogFileEntry>();
                return _retrievedLogFileEntries;
            }
            // Storing null is allowed; the next read of the property replaces it with a new empty
            // list.
            set { _retrievedLogFileEntries = value; }
        }
        public List<FTPConnection> MB1sInWorld
        {
            get { return _mb1sInWorld; }
            set { _mb1sInWorld = value; }
        }
        #endregion

        protected override void RunNetworkActionStateMachine()
        {
            while (_state != LogServerRetrieveWorldLogState.Done)
            {
                switch (_state)
                {
                    case LogServerRetrieveWorldLogState.WaitingToExecute:
                        break;

                    case LogServerRetrieveWorldLogState.RetrievingLogs:
                        break;

                    case LogServerRetrieveWorldLogState.Done:
                        break;
                }
            }
        }

        private void ChangeLogServerRetrieveWorldLogState(LogServerRetrieveWorldLogState newState)
        {
            _state = newState;
        }
    }
}
