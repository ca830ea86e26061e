/*
 * Holds an editable copy of one page code's settings, audio files and zones, so the interface can
 * change them without touching the core PageCode until Execute runs. PrepareForEditing loads the
 * fields from the core object. Execute writes them back through PrepareForSaving, adds, deletes or
 * updates the page code with business-layer commands, and synchronises the audio file and zone
 * lists. After a save, Execute reloads the fields so they match the core object again. CreateCopy
 * makes an unsaved duplicate that a later Execute adds as a new page code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    using Commands = global::Teltetia.BusinessLayer.Commands;

using Teltetia.BusinessLayer.Clipboard;

    [Serializable]
    public class UpdatablePageCode : ICommand
    {
        /// <summary>
        /// PrepareForEditing fills this with the same PageCodeAudioFile objects the core page code
        /// holds, and PrepareForSaving copies those references back.
        /// </summary>
        private List<PageCodeAudioFile> mPageCodeAudioFiles = new List<PageCodeAudioFile>();
        /// <summary>
        /// Each entry comes from WorldAdapter.GetUpdatableZone for one core zone, and
        /// SynchroniseZones matches entries to core zones by the Zone reference they wrap.
        /// </summary>
        private List<UpdatableZone> mZones = new List<UpdatableZone>();

        private PageCode mPageCode;
        private bool mIsNew;
        private bool mIsDeleted;
        private World mWorld;
        private ushort mPageCodeId;
        protected string mName = string.Empty;
        private string mDescription = string.Empty;
        private bool mPreambleFlag;
        private bool mRecordedAnnouncement;
        /// <summary>
        /// A page code built from scratch starts at priority 1, and PrepareForEditing replaces this
        /// with the core PagingPriority.
        /// </summary>
        private byte mPriorityId = 1;
        private bool mSignageEnabled;
        private string mSignageText;
        private UpdatablePageCodeCategory mPageCodeCategory;
        private AutoRepeat mAutoRepeat;
        private bool mDelayedRelease;
        private bool mStoreAndForward;
        private LivePageLengthType mLivePageLengthType;
        private int mCustomLivePageLength;
        private bool mEnabledStreamLiveToRemoteWorlds;

        public PageCode PageCode
        {
            get { return this.mPageCode; }
        }

        public List<PageCodeAudioFile> PageCodeAudioFiles
        {
            get { return this.mPageCodeAudioFiles; }
            set { this.mPageCodeAudioFiles = value; }
        }

        public List<UpdatableZone> Zones
        {
            get { return this.mZones; }
        }

        public bool IsNew
        {
            get { return this.mIsNew; }
        }

        public bool IsDeleted
        {
            get { return mIsDeleted; }
            set { mIsDeleted = true; }
        }


        public int HashCode
        {
            get { return this.GetHashCode(); }
        }

        public string Name
        {
            get { return this.mName; }
            set { this.mName = value; }
        }

        public World World
        {
            get { return this.mWorld; }
            set { this.mWorld = value; }
        }

        public ushort PageNo
        {
            get { return this.mPageCodeId; }
            set { this.mPageCodeId = value; }
        }

        public string Description
        {
            get { return this.mDescription; }
            set { this.mDescription = value; }
        }

        public bool PreambleFlag
        {
            get { return this.mPreambleFlag; }
            set { this.mPreambleFlag = value; }
        }

        public UpdatablePageCodeCategory PageCodeCategory
        {
            get { return this.mPageCodeCategory; }
            set { this.mPageCodeCategory = value; }
        }

        public bool RecordedAnnouncement
        {
            get { return mRecordedAnnouncement; }
            set { this.mRecordedAnnouncement = value; }
        }

        public byte PriorityId
        {
            get { return this.mPriorityId; }
            set { this.mPriorityId = value; }
        }

        public bool SignageEnabled
        {
            get { return this.mSignageEnabled; }
            set { this.mSignageEnabled = value; }
        }

        public string SignageText
        {
            get { return this.mSignageText; }
            set { this.mSignageText = value; }
        }

        public AutoRepeat AutoRepeat
        {
            get
            {
                return mAutoRepeat;
            }
            set
            {
                mAutoRepeat = value;
            }
        }

        public bool DelayedRelease
        {
            get { return mDelayedRelease; }
            set { mDelayedRelease = value; }
        }

        public bool StoreAndForward
        {
            get { return mStoreAndForward; }
            set { mStoreAndForward = value; }
        }

        public LivePageLengthType LivePageLengthType
        {
            get { return mLivePageLengthType; }
            set { mLivePageLengthType = value; }
        }

        public int CustomLivePageLength
        {
            get { return mCustomLivePageLength; }
            set { mCustomLivePageLength = value; }
        }
                
        public bool EnabledStreamLiveToRemoteWorlds
        {
            get { return mEnabledStreamLiveToRemoteWorlds; }
            set { mEnabledStreamLiveToRemoteWorlds = value; }
        }

        /// <summary>
        /// Starts a page code that is not yet in the core model, so Execute will add it with
        /// AddPageCodeCommand. Store-and-forward starts on, and the custom live page length starts
        /// at 120, the TotalSeconds of a 0 h 0 m 120 s TimeSpan.
        /// </summary>
        public UpdatablePageCode(World world)
        {
            mIsNew = true;
            mWorld = world;
            mPageCode = new PageCode();
            mRecordedAnnouncement = false;
            mPreambleFlag = false;
            mAutoRepeat = new AutoRepeat();
            mDelayedRelease = false;
            mStoreAndForward = true;
            mLivePageLengthType = LivePageLengthType.Universe;
            TimeSpan two_minutes = new TimeSpan(0, 0, 120);
            mCustomLivePageLength = (int)two_minutes.TotalSeconds;
        }

        /// <summary>
        /// When isNewPageCode is true, the passed page code is replaced by a fresh PageCode and
        /// none of its values are read. Otherwise PrepareForEditing loads them.
        /// </summary>
        public UpdatablePageCode(PageCode pageCode, bool isNewPageCode)
        {
            mIsNew = isNewPageCode;

            if (pageCode != null)
                mPageCode = pageCode;

            if (isNewPageCode)
            {
                mPageCode = new PageCode();
                mAutoRepeat = new AutoRepeat();
            }

            if (!isNewPageCode)
                PrepareForEditing();
        }

        /// <summary>
        /// Returns true as soon as one zone's World differs from this page code's World under the
        /// != operator. An empty zone list gives false.
        /// </summary>
        public bool IsInterworld()
        {
            foreach (UpdatableZone updatableZone in mZones)
            {
                if (updatableZone.World != this.World)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites every editable field and both child lists from mPageCode, so any unsaved
        /// edits are discarded.
        /// </summary>
        private void PrepareForEditing()
        {
            mName = mPageCode.Name;
            mWorld = mPageCode.World;
            mPageCodeId = mPageCode.PageNo;
            mDescription = mPageCode.Description;
            mPreambleFlag = mPageCode.PlayPreamble;
            mRecordedAnnouncement = mPageCode.IsRecordedAnnouncement;
            mPriorityId = mPageCode.PagingPriority;
            mSignageEnabled = mPageCode.SignageEnabled;
            mSignageText = mPageCode.SignageText;
            mDelayedRelease = mPageCode.DelayedRelease;
            mStoreAndForward = mPageCode.StoreAndForward;
            mLivePageLengthType = mPageCode.LivePageLengthType;
            // In the case that this is an old version of the file with no page length, we will just default it to two minutes
            mCustomLivePageLength = mPageCode.CustomPageLength == 0 ? (int)new TimeSpan(0, 0, 120).TotalSeconds : mPageCode.CustomPageLength;
            mEnabledStreamLiveToRemoteWorlds = mPageCode.StreamLiveToRemoteWorlds;

            // A copy is taken so that edits to the auto-repeat settings leave the core object
            // alone until PrepareForSaving assigns it back.
            CopyAutoRepeat copyAutoRepeat = new CopyAutoRepeat();
            mAutoRepeat = copyAutoRepeat.Copy(mPageCode.AutoRepeat);

            // The category is matched by name against WorldAdapter's list for this world, and Find
            // gives null when no name matches. A null core category leaves the field at its
            // earlier value.
            if (mPageCode.PageCodeCategory != null)
            {
                mPageCodeCategory = WorldAdapter.GetPageCodeCategories(mWorld).Find(
                    delegate(UpdatablePageCodeCategory target)
                    {
                        return mPageCode.PageCodeCategory.Name == target.PageCodeCategory.Name;
                    });
            }

            mPageCodeAudioFiles.Clear();
            foreach (PageCodeAudioFile item in this.mPageCode.PageCodeAudioFiles)
            {
                mPageCodeAudioFiles.Add(item);
            }

            mZones.Clear();
            // Each core zone is swapped for its updatable wrapper, keyed by the zone's own world
            // and Id.
            foreach (Zone zone in this.mPageCode.Zones)
            {
                UpdatableZone updatedZone = WorldAdapter.GetUpdatableZone(mWorld, zone.World, zone.Id);
                mZones.Add(updatedZone);
            }
        }

        /// <summary>
        /// Copies the editable fields into mPageCode. AutoRepeat is assigned as the same object,
        /// not copied.
        /// </summary>
        private void PrepareForSaving()
        {
            mPageCode.Name = this.mName;
            mPageCode.World = this.mWorld;
            mPageCode.PageNo = this.mPageCodeId;
            mPageCode.Description = this.mDescription;
            mPageCode.PlayPreamble = this.mPreambleFlag;
            mPageCode.IsRecordedAnnouncement = this.mRecordedAnnouncement;
            mPageCode.PagingPriority = this.mPriorityId;
            mPageCode.SignageEnabled = this.mSignageEnabled;
            mPageCode.SignageText = this.mSignageText;
            mPageCode.AutoRepeat = this.mAutoRepeat;
            mPageCode.DelayedRelease = this.mDelayedRelease;
            mPageCode.StoreAndForward = this.mStoreAndForward;
            mPageCode.LivePageLengthType = this.mLivePageLengthType;
            mPageCode.CustomPageLength = this.mCustomLivePageLength;
            // Streaming to remote worlds is stored only for live pages. For example, enabled true
            // with recorded announcement true is stored as false.
            mPageCode.StreamLiveToRemoteWorlds = mEnabledStreamLiveToRemoteWorlds && !mRecordedAnnouncement;

            mPageCode.PageCodeAudioFiles.Clear();
            mPageCode.PageCodeAudioFiles.AddRange(mPageCodeAudioFiles);

            // A null editable category leaves the core category as it was.
            if (this.mPageCodeCategory != null)
                mPageCode.PageCodeCategory = this.mPageCodeCategory.PageCodeCategory;
        }

        private void RebuildChildCollections()
        {
            SynchroniseAudioFiles();
            SynchroniseZones();
        }

        /// <summary>
        /// Keeps core entries that are also in the editable list, removes the rest, appends
        /// editable entries the core list lacks, then updates every core entry. Because
        /// PrepareForSaving has just copied the list, each core entry is normally found, and the
        /// loop only empties the editable list.
        /// </summary>
        private void SynchroniseAudioFiles()
        {
            // The index advances only when an entry is kept, because RemoveAt shifts the next
            // entry into position n.
            for (int n = 0; n < this.mPageCode.PageCodeAudioFiles.Count; )
            {
                if (this.mPageCodeAudioFiles.Contains(this.mPageCode.PageCodeAudioFiles[n]))
                {
                    this.mPageCodeAudioFiles.Remove(this.mPageCode.PageCodeAudioFiles[n]);
                    n++;
                    continue;
                }
                this.mPageCode.PageCodeAudioFiles.RemoveAt(n);
            }

            foreach (PageCodeAudioFile item in mPageCodeAudioFiles)
            {
                this.mPageCode.PageCodeAudioFiles.Add(item);
            }

            foreach (PageCodeAudioFile item in mPageCode.PageCodeAudioFiles)
            {
                Commands.UpdateCoreCommand.Execute(item, true);
            }
        }

        private void SynchroniseZones()
        {
            // After a delete the index is not advanced, so the loop depends on
            // DeletePageCodeZoneCommand removing that entry from mPageCode.Zones.
            for (int n = 0; n < this.mPageCode.Zones.Count; )
            {
                // A core zone matches an editable zone only when both refer to the same Zone
                // object.
                UpdatableZone updatableZone = mZones.Find(delegate(UpdatableZone match) { return match.Zone == this.mPageCode.Zones[n]; });

                if (updatableZone != null)
                {
                    if (updatableZone.IsDeleted)
                    {
                        mZones.Remove(updatableZone);

                        Commands.DeletePageCodeZoneCommand.Execute(
                            this.mPageCode, 
                            this.mPageCode.Zones[n]);
                    }
                    else
                    {
                        mZones.Remove(updatableZone);
                        n++;
                    }
                }
                else
                {
                    Commands.DeletePageCodeZoneCommand.Execute(
                        this.mPageCode, 
                        this.mPageCode.Zones[n]);
                }
            }

            // Zones still listed here had no core counterpart, so they were added while editing.
            // Those marked deleted are skipped.
            foreach (UpdatableZone updatableZone in mZones)
            {
                if (!updatableZone.IsDeleted)
                {
                    this.mPageCode.Zones.Add(updatableZone.Zone);
                }
            }
        }

        /// <summary>
        /// A deleted page code that was never saved needs no core change. Otherwise the fields are
        /// written first so AddPageCodeCommand receives a filled-in page code.
        /// </summary>
        public void Execute()
        {
            if (mIsDeleted)
            {
                if (!mIsNew)
                {
                    Commands.DeletePageCodeCommand command = new Commands.DeletePageCodeCommand(mWorld, mPageCode);
                    command.Execute();
                }
            }
            else
            {
                PrepareForSaving();

                if (mIsNew)
                {
                    Commands.AddPageCodeCommand command = new Commands.AddPageCodeCommand(mWorld, mPageCode);
                    command.Execute();

                    mIsNew = false;
                }

                // The child lists are synchronised only after the add, so the page code already
                // exists in the core model.
                RebuildChildCollections();

                // The add above has already cleared mIsNew, so a newly added page code is also
                // passed to UpdatePageCodeCommand.
                if (!mIsNew)
                {
                    Commands.UpdatePageCodeCommand.Execute(mWorld, mPageCode);
                }

                // This reloads the fields and rebuilds both lists, which SynchroniseAudioFiles and
                // SynchroniseZones had emptied.
                PrepareForEditing();
            }
        }

        /// <summary>
        /// MemberwiseClone shares the reference fields such as World and category. The core page
        /// code, page number, auto-repeat and audio files are then replaced, and the copy is marked
        /// new so that Execute adds it.
        /// </summary>
        public UpdatablePageCode CreateCopy()
        {
            UpdatablePageCode updatablePageCode = this.MemberwiseClone() as UpdatablePageCode;
            updatablePageCode.mPageCode = new PageCode();
            updatablePageCode.mPageCodeId = 0;
            // The list is new, but it holds the same UpdatableZone objects as this instance.
            updatablePageCode.mZones = new List<UpdatableZone>(this.mZones.ToArray());

            updatablePageCode.mAutoRepeat = new AutoRepeat()
            {
                Enabled = mAutoRepeat.Enabled,
                IsInfinitePlayback = mAutoRepeat.IsInfinitePlayback,
                RepetitionCount = mAutoRepeat.RepetitionCount,
                MinimumRepetitionCount = mAutoRepeat.MinimumRepetitionCount,
                MaximumRepetitionCount = mAutoRepeat.MaximumRepetitionCount,
                RepetitionInterval = mAutoRepeat.RepetitionInterval,
                MinimumRepetitionInterval = mAutoRepeat.MinimumRepetitionInterval,
                MaximumRepetitionInterval = mAutoRepeat.MaximumRepetitionInterval,
                AllowInfinitePlayback = mAutoRepeat.AllowInfinitePlayback,
                CanModifyRepetitionCount = mAutoRepeat.CanModifyRepetitionCount,
                CanModifyRepetitionInterval = mAutoRepeat.CanModifyRepetitionInterval,
                IsRepetitionIntervalSecondBased = mAutoRepeat.IsRepetitionIntervalSecondBased,
            };

            // Each audio file entry is rebuilt from its Name, AudioFile and Order, so the copy
            // never shares entry objects with the original.
            updatablePageCode.mPageCodeAudioFiles = new List<PageCodeAudioFile>();
            foreach (PageCodeAudioFile item in mPageCodeAudioFiles)
            {
                PageCodeAudioFile pageCodeAudioFileItem = new PageCodeAudioFile();
                pageCodeAudioFileItem.Name = item.Name;
                pageCodeAudioFileItem.AudioFile = item.AudioFile;
                pageCodeAudioFileItem.Order = item.Order;
                updatablePageCode.mPageCodeAudioFiles.Add(pageCodeAudioFileItem);
            }

            updatablePageCode.mIsNew = true;
            updatablePageCode.mIsDeleted = false;
            return updatablePageCode;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
