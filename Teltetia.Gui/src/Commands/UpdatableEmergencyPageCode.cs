using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Staged copy of an emergency page code, with its list of zone wrappers. Execute applies the
    /// edits and then brings the page code's zone list in line with that staged list.
    /// </summary>
    [Serializable]
    public class UpdatableEmergencyPageCode : ICommand
    {
        #region Member Variables

        private EmergencyPageCode mEmergencyPageCode;
        private bool mIsNew;
        private bool mIsDeleted;

        private List<UpdatableEmergencyZone> mEmergencyZones = new List<UpdatableEmergencyZone>();

        // Page code attributes
        protected string mName = string.Empty;
        private World mWorld;
        private ushort mPageCode;
        private string mDescription = string.Empty;
        private bool mPlayPreamble;
        private bool mDelayedRelease;
        private byte mPagingPriority = 5;
        private bool mSignageEnabled;
        private string mSignageText;

        private UpdatableEmergencyPageCodeCategory mEmergencyPageCodeCategory;

        private LivePageLengthType mEmergencyPageLengthType;
        private int mCustomPageLength;

        private bool mStoreAndForward;

        #endregion
        #region Public Properties

        public EmergencyPageCode EmergencyPageCode
        {
            get { return mEmergencyPageCode; }
        }

        public List<UpdatableEmergencyZone> EmergencyZones
        {
            get { return mEmergencyZones; }
        }

        public bool IsNew
        {
            get { return mIsNew; }
        }

        public bool IsDeleted
        {
            get { return mIsDeleted; }
            // The setter ignores value, so a deletion can never be undone through this property.
            set { mIsDeleted = true; }
        }

        /// <summary>
        /// Gets or sets the Name attribute of the page code
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public World World
        {
            get { return mWorld; }
            set { mWorld = value; }
        }

        /// <summary>
        /// Gets or sets the PageCode attribute of the page code
        /// </summary>
        public ushort PageCode
        {
            get { return mPageCode; }
            set { mPageCode = value; }
        }

        /// <summary>
        /// Gets or sets the Description attribute of the page code
        /// </summary>
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        /// <summary>
        /// Gets or sets the PlayPreamble attribute of the page code
        /// </summary>
        public bool PlayPreamble
        {
            get { return mPlayPreamble; }
            set { mPlayPreamble = value; }
        }

        public UpdatableEmergencyPageCodeCategory EmergencyPageCodeCategory
        {
            get { return mEmergencyPageCodeCategory; }
            set { mEmergencyPageCodeCategory = value; }
        }

        /// <summary>
        /// Gets or sets the DelayedRelease attribute of the page code
        /// </summary>
        public bool DelayedRelease
        {
            get { return mDelayedRelease; }
            set { mDelayedRelease = value; }
        }

        /// <summary>
        /// Gets or sets the PagingPriority attribute of the page code
        /// </summary>
        public byte PagingPriority
        {
            get { return mPagingPriority; }
            set { mPagingPriority = value; }
        }

        /// <summary>
        /// Gets or sets the SignageEnabled attribute of the page code
        /// </summary>
        public bool SignageEnabled
        {
            get { return mSignageEnabled; }
            set { mSignageEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the SignageText attribute of the page code
        /// </summary>
        public string SignageText
        {
            get { return mSignageText; }
            set { mSignageText = value; }
        }

        /// <summary>
        /// Gets or sets the EmergencyPageLengthType attribute of the page code
        /// </summary>
        public LivePageLengthType EmergencyPageLengthType
        {
            get { return mEmergencyPageLengthType; }
            set { mEmergencyPageLengthType = value; }
        }

        /// <summary>
        /// Gets or sets the CustomPageLength attribute of the page code
        /// </summary>
        public int CustomPageLength
        {
            get { return mCustomPageLength; }
            set { mCustomPageLength = value; }
        }

        public bool StoreAndForward
        {
            get { return mStoreAndForward; }
            set { mStoreAndForward = value; }
        }
        #endregion
        #region Constructor(s)

        /// <summary>
        /// Create a new UpdatableEmergencyPageCode object (new version)
        /// </summary>
        public UpdatableEmergencyPageCode(World world)
        {
            mIsNew = true;
            mWorld = world;
            mEmergencyPageCode = new EmergencyPageCode();
            mPlayPreamble = false;
            mDelayedRelease = false;
            mEmergencyPageLengthType = LivePageLengthType.Custom;
            // Default custom page length of 120 seconds.
            mCustomPageLength = (int)new TimeSpan(0, 0, 120).TotalSeconds;
            mStoreAndForward = true;
            // New page codes start at the emergency priority threshold, not at the field's initial
            // value of 5.
            mPagingPriority = Project.Universe.EmergencyPriorityThreshold;
        }

        /// <summary>
        /// Create a new UpdatableEmergencyPageCode object
        /// </summary>
        public UpdatableEmergencyPageCode(EmergencyPageCode emergencyPageCode, bool isNewPageCode)
        {
            mIsNew = isNewPageCode;

            if (emergencyPageCode != null)
            {
                mEmergencyPageCode = emergencyPageCode;
            }
            // A new page code always gets a fresh object, so any code passed in is dropped.
            if (isNewPageCode)
            {
                mEmergencyPageCode = new EmergencyPageCode();
            }

            if (!isNewPageCode)
            {
                this.PrepareForEditing();
            }
        }
        #endregion
        #region Member Methods

        private void PrepareForEditing()
        {
            mName = mEmergencyPageCode.Name;
            mWorld = mEmergencyPageCode.World;
            mPageCode = mEmergencyPageCode.PageNo;
            mDescription = mEmergencyPageCode.Description;
            mPlayPreamble = mEmergencyPageCode.PlayPreamble;
            mDelayedRelease = mEmergencyPageCode.DelayedRelease;
            mPagingPriority = mEmergencyPageCode.PagingPriority;
            mSignageEnabled = mEmergencyPageCode.SignageEnabled;
            mSignageText = mEmergencyPageCode.SignageText;
            mEmergencyPageLengthType = mEmergencyPageCode.EmergencyPageLengthType;
            // A stored length of 0 is shown as the 120 second default.
            mCustomPageLength = mEmergencyPageCode.CustomPageLength == 0 ? (int)new TimeSpan(0, 0, 120).TotalSeconds : mEmergencyPageCode.CustomPageLength;
            mStoreAndForward = mEmergencyPageCode.StoreAndForward;

            if (mEmergencyPageCode.EmergencyPageCodeCategory != null)
            {
                // The category is matched by name. If two categories share a name, the first one
                // found is used; if none matches, the field keeps its earlier value.
                mEmergencyPageCodeCategory = WorldAdapter.GetUpdatableEmergencyPageCodeCategoryList(mWorld).Find(target => mEmergencyPageCode.EmergencyPageCodeCategory.Name == target.EmergencyPageCodeCategory.Name);
            }

            this.mEmergencyZones.Clear();

            foreach (EmergencyZone emergencyZone in mEmergencyPageCode.EmergencyZones)
            {
                // Zones are looked up by Id so the list holds the same wrapper instances as the
                // world's zone list. SynchroniseZones relies on that when it calls Contains.
                UpdatableEmergencyZone updatableEmergencyZone = WorldAdapter.GetUpdatableEmergencyZone(mWorld, emergencyZone.Id);
                this.mEmergencyZones.Add(updatableEmergencyZone);
            }
        }

        private void Rebuild()
        {
            mEmergencyPageCode.Name = mName;
            mEmergencyPageCode.World = mWorld;
            mEmergencyPageCode.PageNo = mPageCode;
            mEmergencyPageCode.Description = mDescription;
            mEmergencyPageCode.PlayPreamble = mPlayPreamble;
            mEmergencyPageCode.DelayedRelease = mDelayedRelease;
            mEmergencyPageCode.PagingPriority = mPagingPriority;
            mEmergencyPageCode.SignageEnabled = mSignageEnabled;
            mEmergencyPageCode.SignageText = mSignageText;
            mEmergencyPageCode.EmergencyPageLengthType = mEmergencyPageLengthType;
            mEmergencyPageCode.CustomPageLength = mCustomPageLength;
            mEmergencyPageCode.StoreAndForward = mStoreAndForward;

            if (mEmergencyPageCodeCategory != null)
            {
                mEmergencyPageCode.EmergencyPageCodeCategory = mEmergencyPageCodeCategory.EmergencyPageCodeCategory;
            }
        }

        /// <summary>
        /// Writes the changes made to all the children lists into the page code itself
        /// </summary>
        private void RebuildChildCollections()
        {
            SynchroniseAudioFiles();
            SynchroniseZones();
        }

        public void SynchroniseAudioFiles()
        {
        }

        /// <summary>
        /// Uses up mEmergencyZones. Zones in both lists are struck from the staged list, and what
        /// remains is added. This must only run just before PrepareForEditing rebuilds the list.
        /// </summary>
        public void SynchroniseZones()
        {
            int i = 0;

            while (i < mEmergencyPageCode.EmergencyZones.Count)
            {
                UpdatableEmergencyZone updatableEmergencyZone = WorldAdapter.GetUpdatableEmergencyZone(mWorld, mEmergencyPageCode.EmergencyZones[i].Id);

                if (mEmergencyZones.Contains(updatableEmergencyZone))
                {
                    if (updatableEmergencyZone.IsDeleted)
                    {
                        // Remove this updatable zone and corresponding zone from the page code
                        // It's not really needed, but try to keep the lists identical
                        this.mEmergencyZones.Remove(updatableEmergencyZone);
                        this.mEmergencyPageCode.EmergencyZones.RemoveAt(i);

                        // i is not advanced, because RemoveAt has shifted the next zone into
                        // position i.
                        continue;
                    }

                    // Remove this updatable zone as it is unmodified, we don't need to spend time deal with it
                    this.mEmergencyZones.Remove(updatableEmergencyZone);
                    i++;

                    continue;
                }

                // The updatable zone no longer exists - remove this zone from the page
                this.mEmergencyPageCode.EmergencyZones.RemoveAt(i);
            }

            // When we get here, the mEmergencyZones only has new zones that have been added to it
            foreach (UpdatableEmergencyZone updatableEmergencyZone in mEmergencyZones)
            {
                if (!updatableEmergencyZone.IsDeleted)
                {
                    // Skipped when deleted, so a zone that was added and then deleted in the same
                    // edit is never linked.
                    this.mEmergencyPageCode.EmergencyZones.Add(updatableEmergencyZone.EmergencyZone);
                }
            }
        }

        /// <summary>
        /// Executes any changes made to this updatable page code
        /// </summary>
        public void Execute()
        {
            if (mIsDeleted)
            {
                if (!IsNew)
                {
                    Manager.EmergencyPageCode.Delete(mEmergencyPageCode);
                }
            }
            else
            {
                this.Rebuild();

                if (mIsNew)
                {
                    // Adds the page code before the zone sync, so its zones are filled in on a
                    // page code that is already in the world.
                    Manager.EmergencyPageCode.AddEmergencyPageCodeToWorld(mEmergencyPageCode);
                    mIsNew = false;
                }

                this.RebuildChildCollections();

                // After an add, mIsNew is false as well, so the update also runs for a new page
                // code once its zones are in place.
                if (!mIsNew)      // Do the update seperately, so it doesn't trigger twice
                {
                    UpdateEmergencyPageCodeCommand.Execute(mWorld, mEmergencyPageCode);
                }

                // Rebuilds the staged zone list, which SynchroniseZones emptied.
                this.PrepareForEditing();
            }
        }

        public UpdatableEmergencyPageCode CreateCopy()
        {
            UpdatableEmergencyPageCode updatableEmergencyPageCode = (UpdatableEmergencyPageCode)this.MemberwiseClone();

            // The copy starts with a blank page code. Rebuild fills it from the cloned fields when
            // the copy is executed.
            updatableEmergencyPageCode.mEmergencyPageCode = new EmergencyPageCode();
            // A new list object, but it holds the same zone wrappers as the source.
            updatableEmergencyPageCode.mEmergencyZones = new List<UpdatableEmergencyZone>(mEmergencyZones.ToArray());

            updatableEmergencyPageCode.mIsNew = true;
            updatableEmergencyPageCode.mIsDeleted = false;

            return updatableEmergencyPageCode;
        }
        
        public void ReorderWaveFiles()
        {
        }

        #endregion
        #region Public Overrides
        /// <summary>
        /// Returns the name of the current object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Name;
        }
        #endregion
    }
}
