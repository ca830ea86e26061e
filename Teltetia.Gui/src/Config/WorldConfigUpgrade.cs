/*
 * Tracks, for one world, the progress of sending configuration to its MS1 and TTS1 devices. The
 * constructor wraps each device in a transfer record in the WaitingToTry state and sorts the MS1
 * records with MS1TransferComparer. Callers then take the next waiting record, attempt the
 * transfer and mark it Finished or Error, until the next-record method returns null. The Mark
 * methods change state under Lock, while the lookup and next-record methods read without it. Lock
 * is public, so a caller can hold it across a read and a mark.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Network.AudioFiles;
using Teltetia.Network.Config;


namespace Teltetia.Gui.Config
{
    public class WorldConfigUpgrade
    {
        /// <summary>
        /// Shared monitor used by all Mark methods and exposed through the Lock property.
        /// </summary>
        object _lock = new object();
        World _world;
        MS1ConfigVersionInfo _ms1ConfigVersionInfo;
        List<MS1Transfer> _ms1s;
        List<TTS1Transfer> _tts1s;
        Dictionary<string, AudioFileDescription> _preambles;
        Dictionary<string, AudioFileDescription> _recordedAnnouncements;
        Dictionary<string, AudioFileDescription> _voipPrompts;
        Dictionary<string, AudioFileDescription> _emergencyAnnouncements;
        /// <summary>
        /// A plain flag behind a public setter; nothing else in this class reads or sets it.
        /// </summary>
        bool _voipPromptsRequireUpdate;


        #region Public Properties

        public object Lock
        {
            get { return _lock; }
        }

        public Teltetia.Core.World World
        {
            get { return _world; }
            private set { _world = value; }
        }

        public MS1ConfigVersionInfo MS1ConfigVersionInfo
        {
            get { return _ms1ConfigVersionInfo; }
            set { _ms1ConfigVersionInfo = value; }
        }

        /// <summary>
        /// The getter swaps a null list for an empty one, so callers never receive null.
        /// </summary>
        public List<MS1Transfer> MS1s
        {
            get
            {
                if (_ms1s == null)
                {
                    _ms1s = new List<MS1Transfer>();
                }
                return _ms1s;
            }
            private set { _ms1s = value; }
        }

        public List<TTS1Transfer> TTS1s
        {
            get
            {
                if (_tts1s == null)
                {
                    _tts1s = new List<TTS1Transfer>();
                }
                return _tts1s;
            }
            private set { _tts1s = value; }
        }

        public bool VOIPPromptsRequireUpdate
        {
            get { return _voipPromptsRequireUpdate; }
            set { _voipPromptsRequireUpdate = value; }
        }

        /// <summary>
        /// This dictionary and the three like it below are created empty on first access, so
        /// reading them never yields null. This class never adds entries to them.
        /// </summary>
        public Dictionary<string, AudioFileDescription> Preambles
        {
            get
            {
                if (_preambles == null)
                {
                    _preambles = new Dictionary<string, AudioFileDescription>();
                }
                return _preambles;
            }
        }

        public Dictionary<string, AudioFileDescription> RecordedAnnouncements
        {
            get
            {
                if (_recordedAnnouncements == null)
                {
                    _recordedAnnouncements = new Dictionary<string, AudioFileDescription>();
                }
                return _recordedAnnouncements;
            }
        }

        public Dictionary<string, AudioFileDescription> VOIPPrompts
        {
            get
            {
                if (_voipPrompts == null)
                {
                    _voipPrompts = new Dictionary<string, AudioFileDescription>();
                }
                return _voipPrompts;
            }
        }

        public Dictionary<string, AudioFileDescription> EmergencyAnnouncements
        {
            get
            {
                if (_emergencyAnnouncements == null)
                {
                    _emergencyAnnouncements = new Dictionary<string, AudioFileDescription>();
                }
                return _emergencyAnnouncements;
            }
        }

        #endregion Public Properties


        #region Constructors

        /// <summary>
        /// world must not be null, since its device counts are read at once. MS1 records are sorted
        /// so that GetNextMS1ToTransferWith follows the comparer's order, while TTS1 records keep
        /// the world's enumeration order.
        /// </summary>
        public WorldConfigUpgrade(Teltetia.Core.World world, MS1ConfigVersionInfo ms1ConfigVersionInfo)
        {
            World = world;

            MS1s = new List<MS1Transfer>(world.MS1s.Count);
            foreach (MS1 ms1 in world.MS1s)
            {
                MS1s.Add(new MS1Transfer(ms1, MS1Transfer.TransferState.WaitingToTry));
            }
            MS1s.Sort(new MS1TransferComparer());

            TTS1s = new List<TTS1Transfer>(world.TTS1s.Count);
            foreach (TTS1 tts1 in world.TTS1s)
            {
                TTS1s.Add(new TTS1Transfer(tts1, TTS1Transfer.TransferState.WaitingToTry));
            }

            MS1ConfigVersionInfo = ms1ConfigVersionInfo;
        }

        #endregion Constructors


        #region MS1 Transfer Methods

        /// <summary>
        /// Linear search by DeviceTypeId equality. An unknown id throws System.Exception naming the
        /// device id in hex and the world Id, whereas the Mark methods quietly do nothing in that
        /// case.
        /// </summary>
        public MS1Transfer GetMS1Transfer(Teltetia.Devices.DeviceTypeId ms1)
        {
            foreach (MS1Transfer ms1Transfer in MS1s)
            {
                if (ms1Transfer.MS1.GetDeviceTypeId() == ms1)
                {
                    return ms1Transfer;
                }
            }

            throw new System.Exception("MS1 " + ms1.DeviceIdToHexString() + " not found in World Config Upgrade for World: " + World.Id.ToString());
        }

        /// <summary>
        /// Stops at the first match; an id that is not in the list leaves every state unchanged and
        /// raises no error.
        /// </summary>
        public void MarkMS1TransferComplete(Teltetia.Devices.DeviceTypeId ms1)
        {
            lock (Lock)
            {
                foreach (MS1Transfer ms1Transfer in MS1s)
                {
                    if (ms1Transfer.MS1.GetDeviceTypeId() == ms1)
                    {
                        ms1Transfer.State = MS1Transfer.TransferState.Finished;
                        return;
                    }
                }
            }
        }

        public void MarkMS1TransferFailed(Teltetia.Devices.DeviceTypeId ms1)
        {
            lock (Lock)
            {
                foreach (MS1Transfer ms1Transfer in MS1s)
                {
                    if (ms1Transfer.MS1.GetDeviceTypeId() == ms1)
                    {
                        ms1Transfer.State = MS1Transfer.TransferState.Error;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first WaitingToTry record in sorted order, skipping records marked Finished
        /// or Error. It does not change the record's state, so two calls without a Mark in between
        /// return the same record. Null means no record is still waiting.
        /// </summary>
        public MS1Transfer GetNextMS1ToTransferWith()
        {
            foreach (MS1Transfer ms1Transfer in MS1s)
            {
                if (ms1Transfer.State == MS1Transfer.TransferState.WaitingToTry)
                {
                    return ms1Transfer;
                }
            }
            return null;
        }

        #endregion MS1 Transfer Methods


        #region TTS1 Transfer Methods

        /// <summary>
        /// Same search and exception behaviour as GetMS1Transfer, applied to the TTS1 list.
        /// </summary>
        public TTS1Transfer GetTTS1Transfer(Teltetia.Devices.DeviceTypeId tts1)
        {
            foreach (TTS1Transfer tts1Transfer in TTS1s)
            {
                if (tts1Transfer.TTS1.GetDeviceTypeId() == tts1)
                {
                    return tts1Transfer;
                }
            }

            throw new System.Exception("TTS1 " + tts1.DeviceIdToHexString() + " not found in World Config Upgrade for World: " + World.Id.ToString());
        }

        /// <summary>
        /// Takes the record itself rather than an id, so no lookup runs and the record is not
        /// checked against TTS1s.
        /// </summary>
        public void MarkTTS1TransferComplete(TTS1Transfer tts1Transfer)
        {
            lock (Lock)
            {
                tts1Transfer.State = TTS1Transfer.TransferState.Finished;
            }
        }

        public void MarkTTS1TransferFailed(TTS1Transfer tts1Transfer)
        {
            lock (Lock)
            {
                tts1Transfer.State = TTS1Transfer.TransferState.Error;
            }
        }

        /// <summary>
        /// Picks records in the world's TTS1 order, because this list is not sorted; null means
        /// none is still waiting.
        /// </summary>
        public TTS1Transfer GetNextTTS1ToTransferWith()
        {
            foreach (TTS1Transfer tts1Transfer in TTS1s)
            {
                if (tts1Transfer.State == TTS1Transfer.TransferState.WaitingToTry)
                {
                    return tts1Transfer;
                }
            }
            return null;
        }

        #endregion TTS1 Transfer Methods
    }
}
