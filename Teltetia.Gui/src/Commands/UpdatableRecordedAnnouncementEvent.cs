namespace Teltetia.Gui.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;

    using Teltetia.Resource;
    using Teltetia.BusinessLayer.Commands;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
   using Teltetia.Devices;

    /// <summary>
    /// Container class for a recorded announcement. Can be used for both creating a new and updating an existing announcement.
    /// </summary>
    /// <remarks>\sa UpdatableRecordedAnnouncementEventDialog</remarks>
   [DebuggerDisplay("{DebugDisplay}")]
   public class UpdatableRecordedAnnouncementEvent : UpdatableScheduleEvent
   {
        #region Fields

        /// <summary>
        /// List of zones affected by this announcement
        /// </summary>
        private List<UpdatableRecordedAnnouncementEventZone> mZoneList = new List<UpdatableRecordedAnnouncementEventZone>();

        /// <summary>
        /// List of audio files played by this announcement
        /// </summary>
        private List<Teltetia.Core.RecordedAnnouncementAudioFile> mAudioFileList = new List<Teltetia.Core.RecordedAnnouncementAudioFile>();

        /// <summary>
        /// The repeat mode of this announcement
        /// </summary>
        private Teltetia.Devices.ScheduleEventRepeatMode mRepeatMode;

        /// <summary>
        /// The repetition rate of this announcement
        /// </summary>
        private int mRepetitionRate;

        /// <summary>
        /// The priority of this event
        /// </summary>
        private byte mPriority = 1;

        /// <summary>
        /// The flag to enable or disable the preamble
        /// </summary>
        private bool mPreambleFlag;

        /// <summary>
        /// Toggle signage independently from the other outputs
        /// </summary>
        private bool mSignageEnabled;

        /// <summary>
        /// Store the signage text for the scroll board
        /// </summary>
        private string mSignageText;

        #endregion
        #region Properties 

        /// <summary>
        /// The core recorded announcement
        /// </summary>
        private RecordedAnnouncementEvent RecordedAnnouncementEvent
        {
            get
            {
                return mScheduleEvent as RecordedAnnouncementEvent;
            }
        }

        /// <summary>
        /// The zoned affected by this announcement
        /// </summary>
        public List<UpdatableRecordedAnnouncementEventZone> ZoneList
        {
            get
            {
                return mZoneList;
            }
            set
            {
                mZoneList = value;
            }
        }

        /// <summary>
        /// The audio files played by this announcement
        /// </summary>
        public List<Teltetia.Core.RecordedAnnouncementAudioFile> AudioFileList
        {
            get
            {
                return mAudioFileList;
            }
            set
            {
                this.mAudioFileList = value;
            }
        }

        /// <summary>
        /// Indicate if the announcement has enabled the use of signage or not
        /// </summary>
        public bool SignageEnabled
        {
            get
            {
                return mSignageEnabled;
            }
            set
            {
                mSignageEnabled = value;
            }
        }

        /// <summary>
        /// The text to appear in the signage
        /// </summary>
        public string SignageText
        {
            get
            {
                return mSignageText;
            }
            set
            {
                mSignageText = value;
            }
        }

        /// <summary>
        /// The repeat mode of this announcement
        /// </summary>
        public Teltetia.Devices.ScheduleEventRepeatMode RepeatMode
        {
            get
            {
                return mRepeatMode;
            }
            set
            {
                mRepeatMode = value;
            }
        }

        /// <summary>
        /// The repetition rate of this announcement
        /// </summary>
        public int RepetitionRate
        {
            get
            {
                return mRepetitionRate;
            }
            set
            {
                mRepetitionRate = value;
            }
        }

        /// <summary>
        /// The priority of this event
        /// </summary>
        public byte Priority
        {
            get
            {
                return mPriority;
            }
            set
            {
                mPriority = value;
            }
        }

        /// <summary>
        /// Indicate if the preamble is enabled or disabled
        /// </summary>
        public bool PreambleFlag
        {
            get
            {
                return mPreambleFlag;
            }
            set
            {
                mPreambleFlag = value;
            }
        }
 
        #endregion
        #region Constructors

        /// <summary>
        /// Deserialization constructor for RecordedAnnouncementEvent 1.6
        /// </summary>
        /// <param name="world">The existing world the RecordedAnnouncementEvent belongs to</param>
        /// <param name="xml">The xml proxy of RecordedAnnouncementEvent 1.6</param>
        public UpdatableRecordedAnnouncementEvent(World world, RecordedAnnouncementEventXmlProxy1Point6 xml)
            : base(world, xml)
        {
            this.mScheduleEvent = new RecordedAnnouncementEvent();
            this.mPreambleFlag = xml.PreambleFlag;
            this.mPriority = xml.Priority;
            this.mRepeatMode = xml.RepeatMode;
            this.mRepetitionRate = xml.RepetitionRate;

            // Audio Files \\
            foreach (RecordedAnnouncementAudioFileXMLProxy raaf in xml.AudioFileList)
            {
                // The file is looked up by name and relative path; a file that cannot be found is
                // passed on as whatever the lookup returns. The order value is taken from the xml
                // as is.
                this.mAudioFileList.Add(new Teltetia.Core.RecordedAnnouncementAudioFile(AudioFileManager.FindAudioFileByFilenameAndRelativePath(raaf.FilenameAndRelativePath), raaf.Order));
            }

            // Zones \\
            foreach (RecordedAnnouncementEventZoneXmlProxy raez in xml.ZoneList)
            {
                // Zones from the xml are wrapped without a core zone, so RebuildCollections treats
                // all of them as new.
                ZoneList.Add(new UpdatableRecordedAnnouncementEventZone(WorldAdapter.GetUpdatableZone(world, world, raez.Zone)));
            }
        }

        /// <summary>
        /// Constructor for creating a new recorded announcement for a specific world
        /// </summary>
        /// <param name="world">The world the new recorded announcement will belong to</param>
        public UpdatableRecordedAnnouncementEvent(World world)
            : base(world)
        {
            this.mScheduleEvent = new RecordedAnnouncementEvent();
            this.mDescription = Resources.IdRecordedAnnouncementEvent;
            this.mEventType = ScheduleEventType.RecordedAnnouncement;
        }

        /// <summary>
        /// Constructor for updating an existing recorded announcement
        /// </summary>
        /// <param name="world">The existing world the recorded announcement belongs to</param>
        /// <param name="recordedAnnouncementEvent">The recorded announcement to update</param>
        public UpdatableRecordedAnnouncementEvent(World world, RecordedAnnouncementEvent recordedAnnouncementEvent)
            : base(world, recordedAnnouncementEvent)
        {
            this.PrepareForEditing();
        }

        /// <summary>
        /// Constructor for copying an existing recorded announcement
        /// </summary>
        /// <param name="world">The existing world the new announcement belongs to</param>
        /// <param name="recordedAnnouncementEvent">The original announcement</param>
        /// <param name="copiedRecordedAnnouncementEvent">The copied announcement</param>
        public UpdatableRecordedAnnouncementEvent(World world, RecordedAnnouncementEvent recordedAnnouncementEvent, UpdatableRecordedAnnouncementEvent copiedRecordedAnnouncementEvent)
            : base(world, recordedAnnouncementEvent)
        {            
        }
#endregion

        #region Interface Methods

        /// <summary>
        /// Execute all changes needed to update the underlying announcement.
        /// This also rebuilds the underlying object with the current data and reloads
        /// the values of the updatable object. 
        /// </summary>
        public override void Execute()
        {
            if (this.mIsDeleted)
            {
                if (this.mIsNew == false)
                {
                    // Zones and audio files are detached from the event before it is removed from
                    // the world.
                    this.RecordedAnnouncementEvent.ZoneList.Clear();
                    this.RecordedAnnouncementEvent.AnnouncementList.Clear();
                    
                    this.mWorld.ScheduleEvents.Remove(this.RecordedAnnouncementEvent);
                }
            }
            else
            {
                // Update the local copy of the data model to the values entered by the user.
                this.Rebuild();

                if (mIsNew)
                {
                    //Transfers the element in the mScheduleEvents list so that is becomes a core element
                    mWorld.ScheduleEvents.Add(RecordedAnnouncementEvent);
                    mIsNew = false;
                }
                else
                {
                    UpdateCoreCommand.Execute(RecordedAnnouncementEvent, false);
                }                                

                RebuildCollections();
                // Reload the local copy of the data model with the values from the underlying data model.
                this.PrepareForEditing();
            }
        }

        /// <summary>
        /// Updatable objects work on copies of the underlying data model. This method is called to
        /// load the data from the underlying RecordedAnnouncementEvent instance into the copy of the data model.
        /// </summary>
        protected override void PrepareForEditing()
        {
            base.PrepareForEditing();

            this.mRepeatMode = this.RecordedAnnouncementEvent.RepeatMode;
            this.mRepetitionRate = this.RecordedAnnouncementEvent.RepetitionRate;
            this.mPriority = this.RecordedAnnouncementEvent.Priority;
            this.mPreambleFlag = this.RecordedAnnouncementEvent.PreambleFlag;
            this.mSignageEnabled = this.RecordedAnnouncementEvent.SignageEnabled;
            this.mSignageText = this.RecordedAnnouncementEvent.SignageText;

            this.mZoneList.Clear();
            foreach (RecordedAnnouncementEventZone raez in this.RecordedAnnouncementEvent.ZoneList)
            {                
                // Each core zone gets a fresh wrapper, so wrappers held before the reload are no
                // longer in the list.
                this.mZoneList.Add(new UpdatableRecordedAnnouncementEventZone(this.mWorld, raez));                
            }

            this.mAudioFileList.Clear();
            foreach (Teltetia.Core.RecordedAnnouncementAudioFile raaf in this.RecordedAnnouncementEvent.AnnouncementList)
            {
                this.mAudioFileList.Add(raaf);
            }
        }

        /// <summary>
        /// When the changes are accepted, this method copies the values from the updatable data model back to
        /// the underlying World announcement.
        /// </summary>
        protected override void Rebuild()
        {
            base.Rebuild();

            this.RecordedAnnouncementEvent.RepeatMode = this.mRepeatMode;
            this.RecordedAnnouncementEvent.RepetitionRate = this.mRepetitionRate;
            this.RecordedAnnouncementEvent.Priority = this.mPriority;
            this.RecordedAnnouncementEvent.PreambleFlag = this.mPreambleFlag;
            this.RecordedAnnouncementEvent.SignageEnabled = this.mSignageEnabled;
            this.RecordedAnnouncementEvent.SignageText = this.mSignageText;
        }

        /// <summary>
        /// Synchronize collections with the entity
        /// </summary>
        protected void RebuildCollections()
        {
            int index = 0;
            while (index < this.RecordedAnnouncementEvent.ZoneList.Count)
            {
                // Matching is by reference to the core zone held by each wrapper; wrappers that
                // have never been executed hold no core zone and so never match.
                UpdatableRecordedAnnouncementEventZone desc = ContainsZone(this.RecordedAnnouncementEvent.ZoneList[index]);

                if (desc != null)
                {
                    // Matched wrappers leave the local list, so the loop below executes and adds
                    // only new zones. Example: core {Z1,Z2}, wrappers for Z2 and a new zone: Z1 is
                    // removed, Z2 kept, and the new zone is executed and appended.
                    this.mZoneList.Remove(desc);
                    index++;
                }
                else
                {
                    this.RecordedAnnouncementEvent.ZoneList.RemoveAt(index);
                }
            }

            foreach (UpdatableRecordedAnnouncementEventZone raez in this.mZoneList)
            {
                // Execute on the zone wrapper must run before its RecordedAnnouncementEventZone is
                // read, since that call is what sets it.
                raez.Execute();
                this.RecordedAnnouncementEvent.ZoneList.Add(raez.RecordedAnnouncementEventZone);
            }

            index = 0;
            while (index < this.RecordedAnnouncementEvent.AnnouncementList.Count)
            {
                Teltetia.Core.RecordedAnnouncementAudioFile raaf = this.RecordedAnnouncementEvent.AnnouncementList[index];

                // Audio files are matched through Contains, so the comparison is whatever equality
                // RecordedAnnouncementAudioFile defines; removing matches leaves only new files to
                // append.
                if (this.mAudioFileList.Contains(raaf))
                {
                    this.mAudioFileList.Remove(raaf);
                    index++;
                }
                else
                {
                    // The index stays put after RemoveAt because later items shift down into this
                    // slot.
                    this.RecordedAnnouncementEvent.AnnouncementList.RemoveAt(index);
                }
            }

            foreach (Teltetia.Core.RecordedAnnouncementAudioFile raaf in this.mAudioFileList)
            {
                    this.RecordedAnnouncementEvent.AnnouncementList.Add(raaf);
            }
        }

        /// <summary>
        /// Check if a RecordedAnnouncementEventZone is contained in one of the updatables
        /// </summary>
        /// <param name="raez">The zone to look for</param>
        /// <returns>The updatable holding the zone, or null if none does</returns>
        private UpdatableRecordedAnnouncementEventZone ContainsZone(RecordedAnnouncementEventZone raez)
        {
            foreach (UpdatableRecordedAnnouncementEventZone updatableRecordedAnnouncementEventZone in this.mZoneList)
            {
                if (updatableRecordedAnnouncementEventZone.RecordedAnnouncementEventZone != null)
                {
                    if (updatableRecordedAnnouncementEventZone.RecordedAnnouncementEventZone == raez)
                    {
                        return updatableRecordedAnnouncementEventZone;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Create a copy of the UpdatableRecordedAnnouncementEvent
        /// </summary>
        /// <returns>The UpdatableRecordedAnnouncementEvent copy</returns>
        public UpdatableRecordedAnnouncementEvent CreateCopy()
        {
            // Memberwise clone should do the job as long as references stay intact
            UpdatableRecordedAnnouncementEvent result = this.MemberwiseClone() as UpdatableRecordedAnnouncementEvent;

            // Reset existing instances to the RecordedAnnouncementEvent and its collections
            result.mScheduleEvent = new RecordedAnnouncementEvent();
            result.mZoneList = new List<UpdatableRecordedAnnouncementEventZone>();
            
            // Create copy
            foreach (UpdatableRecordedAnnouncementEventZone raez in this.mZoneList)
            {
                // Zone wrappers are copied so the copy creates its own core zones when executed.
                result.mZoneList.Add(raez.CreateCopy());
            }

            result.mAudioFileList = new List<Teltetia.Core.RecordedAnnouncementAudioFile>();
            
            // Create copy
            foreach (Teltetia.Core.RecordedAnnouncementAudioFile raaf in this.mAudioFileList)
            {
                Teltetia.Core.RecordedAnnouncementAudioFile resultRecordedAnnouncementAudioFile = new Teltetia.Core.RecordedAnnouncementAudioFile();
                resultRecordedAnnouncementAudioFile.Name = raaf.Name;
                resultRecordedAnnouncementAudioFile.AudioFile = raaf.AudioFile;
                resultRecordedAnnouncementAudioFile.Order = raaf.Order;
                // The copied file still points at the source's event and shares its AudioFile,
                // until the copy is executed and the file is added to the new event's list.
                resultRecordedAnnouncementAudioFile.RecordedAnnouncementEvent = raaf.RecordedAnnouncementEvent;

                result.mAudioFileList.Add(resultRecordedAnnouncementAudioFile);
            }

            // Both flags are reset so the copy is added to the world on Execute even if the source
            // was marked deleted.
            result.mIsNew = true;
            result.mIsDeleted = false;

            return result;
        }
        #endregion
        #region Object Methods

        /// <summary>
        /// Provide a debug display string
        /// </summary>
        /// <returns>Debug display string</returns>
        public string DebugDisplay
        {
            get
            {
                // Includes the hash code so that separate instances with the same description can
                // be told apart in the debugger.
                return String.Format("<{0}> Name: {1}; Hash {2};", GetType().Name, Description, GetHashCode());
            }
        }

        #endregion
    }
}
