/*
 * Keeps one VTP session per MS1 in the world and reports their combined connection state. Connect
 * adds sessions for newly seen MS1s using the first VTP user's credentials, then connects
 * unconnected sessions on a BackgroundWorker and raises ConnectionAttemptComplete when that pass
 * ends. Connected sessions are queried for active auto-repeat messages, which are wrapped with the
 * MS1 they came from. Announcements can be cancelled one at a time or across all connected
 * sessions.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.Core;
using Teltetia.Network.VTP;

namespace Teltetia.BusinessLayer.Managers {
   public class AutoRepeatMessageManager {
      public enum ConnectionStatus {
         NotConnected,
         PartiallyConnected,
         Connected,
      }

      /// <summary>
      /// Counts connected sessions. All of them (with at least one session) gives Connected, some
      /// but not all gives PartiallyConnected, and none or an empty dictionary gives NotConnected;
      /// for example, 2 of 3 connected is PartiallyConnected.
      /// </summary>
      public ConnectionStatus IsConnected {
         get {
            var connected = 0;
            var count = _sessions.Count;
            foreach (var session in _sessions.Values) {
               if (session.IsConnected) {
                  connected += 1;
               }
            }
            if (connected == count && count > 0) {
               return ConnectionStatus.Connected;
            }
            else if (connected > 0 && connected < count) {
               return ConnectionStatus.PartiallyConnected;
            }
            return ConnectionStatus.NotConnected;
         }
      }

      /// <summary>
      /// Auto-repeat message tagged with the MS1 that reported it, so a caller can cancel it
      /// through the matching session.
      /// </summary>
      public class AutoRepeatMessageEx : AutoRepeatMessage {
         private MS1 ms1;

         public MS1 MS1 {
            get {
               return ms1;
            }
            set {
               ms1 = value;
            }
         }

         public string MS1Id {
            get {
               return ms1.GetDeviceTypeId().DeviceIdToHexString();
            }
         }
      }

      public event System.EventHandler ConnectionAttemptComplete;

      private const int VTPPort = 8020;
      private World world;
      /// <summary>
      /// Keyed by MS1 and locked both when Connect adds entries and when the worker copies it.
      /// </summary>
      private Dictionary<MS1, VTPSession> _sessions = new Dictionary<MS1, VTPSession>();
      BackgroundWorker connectWorker = new BackgroundWorker();

      public AutoRepeatMessageManager(World world) {
         this.world = world;
         connectWorker.DoWork += connectWorker_DoWork;
         connectWorker.RunWorkerCompleted += connectWorker_RunWorkerCompleted;
      }

      public void Connect() {
         // Does nothing unless the world has MS1s and at least one VTP user exists, because each
         // session uses VTPUsers[0].
         if (world.MS1s.Count > 0 && Project.Universe.VTPUsers.Count > 0) {
            foreach (var ms1 in world.MS1s) {
               // Add a session for each MS1.
               if (!_sessions.ContainsKey(ms1)) {
                  // We've got a new MS1, so initiate a session for it.
                  lock (_sessions) {
                     _sessions[ms1] = new VTPSession(ms1.ControlIPAddress, VTPPort, Project.Universe.VTPUsers[0].Name, Project.Universe.VTPUsers[0].EncryptedPassword);
                  }
               }
            }
            // A pass that is already running is not restarted. Sessions added meanwhile are
            // connected by the next pass started through Connect.
            if (!connectWorker.IsBusy) {
               connectWorker.RunWorkerAsync();
            }
         }
      }

      void connectWorker_DoWork(object sender, DoWorkEventArgs e) {
         List<KeyValuePair<MS1, VTPSession>> snapshot;
         lock (_sessions) {
            // The dictionary is copied under the lock so the Connect calls below run without
            // holding it, and other threads can keep adding sessions.
            snapshot = new List<KeyValuePair<MS1, VTPSession>>(_sessions);
         }
         foreach (var session in snapshot) {
            if (!session.Value.IsConnected) {
               session.Value.Connect(true);
            }
         }
      }

      /// <summary>
      /// Forwards the worker's completion to ConnectionAttemptComplete listeners, with the worker
      /// as sender.
      /// </summary>
      void connectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
         if (ConnectionAttemptComplete != null) {
            ConnectionAttemptComplete(sender, e);
         }
      }

      public void Disconnect() {
         foreach (var session in _sessions) {
            session.Value.Disconnect();
         }
      }

      public List<AutoRepeatMessageEx> GetAutoRepeatMessages() {
         var ret = new List<AutoRepeatMessageEx>();
         foreach (var kvp in _sessions) {
            var session = kvp.Value;
            // Unconnected sessions and null query results are skipped, so the list holds messages
            // from connected sessions only.
            if (session.IsConnected) {
               var result = session.QueryActiveAutoRepeatMessageList();
               if (result != null) {
                  ret.AddRange(WrapMessages(kvp.Key, result.AutoRepeatMessages));
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Builds new wrapper objects rather than reusing the query results, and records on each one
      /// the MS1 it came from.
      /// </summary>
      private List<AutoRepeatMessageEx> WrapMessages(MS1 ms1, List<AutoRepeatMessage> messages) {
         var ret = new List<AutoRepeatMessageEx>();
         foreach (var message in messages) {
            var m = new AutoRepeatMessageEx();
            m.Id = message.Id;
            m.RepeatCount = message.RepeatCount;
            m.RepeatInterval = message.RepeatInterval;
            m.PlaybackCount = message.PlaybackCount;
            m.MS1 = ms1;
            ret.Add(m);
         }
         return ret;
      }

      public bool CancelRepeatingAnnouncement(MS1 ms1, uint id) {
         // Throws KeyNotFoundException if no session exists for this MS1.
         return _sessions[ms1].CancelRepeatingAnnouncement(id);
      }

      public bool CancelAllRepeatingAnnouncements() {
         var success = true;
         foreach (var session in _sessions) {
            // Unconnected sessions are skipped and do not count as failures. Any connected session
            // that fails makes the result false, but the loop still tries the rest.
            if (_sessions[session.Key].IsConnected && !_sessions[session.Key].CancelAllRepeatingAnnouncements()) {
               success = false;
            }
         }
         return success;
      }
   }
}
