/*
 * Stages edits to one emergency zone. The constructors bind an EmergencyZone, and for an existing
 * zone PrepareForEditing copies its values into private fields that the UI edits through the
 * properties. Execute either deletes the zone, or runs Rebuild to write the fields back and then
 * adds or updates the zone through the business-layer commands, after which it re-reads the
 * fields. The static Deleted event lets listeners hear of deletions raised through OnDeleted.
 * CreateCopy stages a new zone, based on this one, for another world.
 */
using System;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    [Serializable]
    public class UpdatableEmergencyZone : ICommand, IUpdatableZone
    {
        #region Member Variables

        /// <summary>
        /// The zone object this instance edits; its values change only when Rebuild runs inside
        /// Execute.
        /// </summary>
        private EmergencyZone mEmergencyZone;
        private bool mIsNew;
        private bool mIsDeleted;

        // Zone attributes
        protected string mName = string.Empty;
        private World mWorld;
        private byte mId;
        private string mDescription = string.Empty;
        private ushort mPhasedEvacDelay;
        private EmergencyZoneStates mDefaultEmergencyState;
        /// <summary>
        /// The two message fields are held only through their properties; PrepareForEditing and
        /// Rebuild in this class neither fill them from the zone nor write them back.
        /// </summary>
        private UpdatableEmergencyMessage mAlertStateEmergencyMessage;
        private UpdatableEmergencyMessage mEvacuationStateEmergencyMessage;
        private UpdatableEmergencyZoneCategory mEmergencyZoneCategory;
        #endregion
        #region Public Properties

        public EmergencyZone EmergencyZone 
        {
            get { return mEmergencyZone; }
        }

        public bool IsNew
        {
            get { return mIsNew; }
        }

        public bool IsDeleted 
        {
            get { return mIsDeleted; }
            set { mIsDeleted = value; }
        }

        public string DisplayName
        {
            // Id is padded to three digits, so Id 7 with name "Lobby" gives "007 - Lobby".
            get { return String.Format("{0} - {1}", Id.ToString("000"), mName); }
        }

        public IUpdatableCategory Category
        {
            get { return mEmergencyZoneCategory; }
        }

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
        /// Gets or sets the Id attribute of the emergency zone
        /// </summary>
        public virtual byte Id
        {
            get { return mId; }
            set { mId = value; }
        }

        /// <summary>
        /// Gets or sets the Description attribute of the emergency zone
        /// </summary>
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        /// <summary>
        /// Gets or sets the PhasedEvacDelay attribute of the emergency zone
        /// </summary>
        public ushort PhasedEvacDelay
        {
            get { return mPhasedEvacDelay; }
            set { mPhasedEvacDelay = value; }
        }

        /// <summary>
        /// Gets or sets the DefaultEmergencyState attribute of the emergency zone
        /// </summary>
        public EmergencyZoneStates DefaultEmergencyState
        {
            get { return mDefaultEmergencyState; }
            set { mDefaultEmergencyState = value; }
        }

        public UpdatableEmergencyMessage AlertStateEmergencyMessage
        {
            get { return mAlertStateEmergencyMessage; }
            set { mAlertStateEmergencyMessage = value; }
        }

        public UpdatableEmergencyMessage EvacuationStateEmergencyMessage
        {
            get { return mEvacuationStateEmergencyMessage; }
            set { mEvacuationStateEmergencyMessage = value; }
        }

        public UpdatableEmergencyZoneCategory EmergencyZoneCategory
        {
            get { return mEmergencyZoneCategory; }
            set { mEmergencyZoneCategory = value; }
        }
        #endregion
        #region Public Events

        /// <summary>
        /// Static, so a handler added here hears the deletions raised through OnDeleted for every
        /// instance, not for one zone.
        /// </summary>
        public static event EventHandler Deleted;

        #endregion
        #region Constructor(s)

        /// <summary>
        /// Create a new UpdatableEmergencyZone object (new version)
        /// </summary>
        public UpdatableEmergencyZone()
        {
            mIsNew = true;
            // PrepareForEditing then loads the fields from this blank zone, including its World
            // and the category looked up for it.
            mEmergencyZone = new EmergencyZone();

            this.PrepareForEditing();
        }

        /// <summary>
        /// Create a new UpdatableEmergencyZone object
        /// </summary>
        /// <param name="emergencyZone"></param>
        public UpdatableEmergencyZone(EmergencyZone emergencyZone, bool isNewZone)
        {
            mIsNew = isNewZone;
            mEmergencyZone = emergencyZone;

            // For a new zone the fields keep their initializers and defaults, and Rebuild later
            // writes those over whatever the passed zone holds.
            if (!isNewZone)
            {
                this.PrepareForEditing();
            }
        }

        #endregion
        #region Public Methods

        private void PrepareForEditing()
        {
            mName = mEmergencyZone.Name;
            mWorld = mEmergencyZone.World;
            mId = mEmergencyZone.Id;
            mDescription = mEmergencyZone.Description;
            mPhasedEvacDelay = EmergencyZone.PhasedEvacDelay;
            mDefaultEmergencyState = mEmergencyZone.DefaultEmergencyState;
            // The category is resolved through WorldAdapter with mWorld, so mWorld must already be
            // loaded, as the earlier line does.
            mEmergencyZoneCategory = WorldAdapter.GetUpdatableEmergencyZoneCategory(mWorld, mEmergencyZone.Category);
        }

        private void Rebuild()
        {
            mEmergencyZone.Name = mName;
            mEmergencyZone.World = mWorld;
            mEmergencyZone.Id = mId;
            mEmergencyZone.Description = mDescription;
            mEmergencyZone.PhasedEvacDelay = mPhasedEvacDelay;
            mEmergencyZone.DefaultEmergencyState = mDefaultEmergencyState;
            // A null staged category leaves the zone's existing Category as it is rather than
            // clearing it.
            if (mEmergencyZoneCategory != null)
            {
                mEmergencyZone.Category = mEmergencyZoneCategory.EmergencyZoneCategory;
            }
        }

        /// <summary>
        /// Executes any changes made to this updatable emergency zone
        /// </summary>
        public void Execute()
        {
            if (IsDeleted)
            {
                // A zone that was never added needs no command, so deleting it only drops the
                // staged changes.
                if (!IsNew)
                {
                    DeleteEmergencyZoneCommand deleteEmergencyZoneCommand = new DeleteEmergencyZoneCommand(mWorld, mEmergencyZone);

                    deleteEmergencyZoneCommand.Execute();
                }
            }
            else
            {
                this.Rebuild();

                if (mIsNew)
                {
                    AddEmergencyZoneCommand addEmergencyZoneCommand = new AddEmergencyZoneCommand(mWorld, mEmergencyZone);
                    addEmergencyZoneCommand.Execute();
                    // Cleared so that a second Execute updates the zone instead of adding it
                    // again.
                    mIsNew = false;
                }
                else
                {
                    UpdateEmergencyZoneCommand.Execute(mEmergencyZone);
                }

                // Reloads the fields from the zone after the add or update, so the staged values
                // match what was written.
                this.PrepareForEditing();

            }
        }

        public UpdatableEmergencyZone CreateCopy(World targetWorld)
        {
            // The shallow clone shares the message and category objects with this instance and
            // keeps its own copies of the fields, mId and mDescription included, which Rebuild
            // writes into the new zone when the copy is executed.
            UpdatableEmergencyZone updatableEmergencyZone = this.MemberwiseClone() as UpdatableEmergencyZone;

            // Id and Description are not carried over; the copy is placed in targetWorld.
            EmergencyZone emergencyZoneCopy = new EmergencyZone();

            emergencyZoneCopy.Name = mEmergencyZone.Name;
            emergencyZoneCopy.World = targetWorld;
            emergencyZoneCopy.PhasedEvacDelay = mEmergencyZone.PhasedEvacDelay;
            emergencyZoneCopy.DefaultEmergencyState = mEmergencyZone.DefaultEmergencyState;
            emergencyZoneCopy.Category = mEmergencyZone.Category;

            updatableEmergencyZone.mEmergencyZone = emergencyZoneCopy;
            updatableEmergencyZone.mWorld = targetWorld;
            // Marked new so that the copy's Execute adds its zone rather than updating one.
            updatableEmergencyZone.mIsNew = true;

            return updatableEmergencyZone;
        }

        /// <summary>
        /// Raises the Deleted event for an updatable emergency zone
        /// </summary>
        public static void OnDeleted(object sender, UpdatableEmergencyZoneEventArgs e)
        {
            if (Deleted != null)
            {
                Deleted(sender, e);
            }
        }

        public override int GetHashCode()
        {
            // The hash is built from the text of mWorld and mId, so it changes whenever World or
            // Id is set; an instance should not have these changed while it sits in a hash-based
            // collection.
            return String.Format("{0}:{1}", mWorld, mId).GetHashCode();
        }
        #endregion

    }
}
