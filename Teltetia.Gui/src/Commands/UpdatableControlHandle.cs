/*
 * Holds editable copies of a ControlHandle's fields and applies them when executed as a command. A
 * deleted entry removes an existing handle through the manager. A new entry gets an id and is
 * added to its world, and an existing one is written back and updated. After each save the fields
 * are reloaded from the handle so they match what was stored. CreateCopy makes a new, unsaved
 * entry whose handle carries the same settings.
 */
using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    [Serializable]
    public class UpdatableControlHandle : ICommand
    {
        #region Fields
        
        private ControlHandle mControlHandle;
        protected string mName = string.Empty;
        private bool mIsNew;
        private bool mIsDeleted;
        private World mWorld;
        private uint mHandleId;
        /// <summary>
        /// New entries default to ControlInput until another input source is chosen.
        /// </summary>
        private ControlHandleInputSource mInputSource = ControlHandleInputSource.ControlInput;
        private ControlOutputType mControlOutputType;
        private uint mInitialValue;
        private bool mDefaultState;
        private string mDescription = string.Empty;
        #endregion Fields

        #region Properties

        public ControlHandle ControlHandle
        {
            get { return mControlHandle; }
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

        public uint HandleId
        {
            get { return mHandleId; }
            set { mHandleId = value; }
        }

        public ControlHandleInputSource InputSource
        {
            get { return mInputSource; }
            set { mInputSource = value; }
        }

        public ControlOutputType ControlHandleOutputType
        {
            get { return mControlOutputType; }
            set { mControlOutputType = value; }
        }

        public uint InitialValue
        {
            get { return mInitialValue; }
            set { mInitialValue = value; }
        }

        public bool DefaultState
        {
            get { return mDefaultState; }
            set { mDefaultState = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates an entry for a handle that has not been added anywhere yet. Its edit fields
        /// start at their defaults, and its world is the one given.
        /// </summary>
        public UpdatableControlHandle(World world)
        {
            mIsNew = true;
            mControlHandle = new ControlHandle();
            mWorld = world;
        }

        /// <summary>
        /// Only when isNewZone is false are the fields filled from the handle. Otherwise they keep
        /// their defaults, including an empty name and a null World.
        /// </summary>
        public UpdatableControlHandle(ControlHandle controlHandle, bool isNewZone)
        {
            mIsNew = isNewZone;
            mControlHandle = controlHandle;
            if (!isNewZone)
                PrepareForEditing();
        }
        #endregion Constructors

        #region CommandMembers

        /// <summary>
        /// Prepares the control for editing, copying values from the associated
        /// business object.
        /// </summary>
        private void PrepareForEditing()
        {
            mName = mControlHandle.Name;
            mWorld = mControlHandle.World;
            mDescription = mControlHandle.Description;
            mHandleId = mControlHandle.HandleId;
            mInputSource = mControlHandle.InputSource;
            mControlOutputType = mControlHandle.ControlHandleOutputType;
            mInitialValue = mControlHandle.InitialValue;
            mDefaultState = mControlHandle.DefaultState;
        }

        /// <summary>
        /// Copies the temporary fields to the associated business object.
        /// </summary>
        private void Rebuild()
        {
            mControlHandle.Name = mName;
            mControlHandle.World = mWorld;
            mControlHandle.Description = mDescription;
            mControlHandle.HandleId = mHandleId;
            mControlHandle.ControlHandleOutputType = mControlOutputType;
            mControlHandle.InitialValue = mInitialValue;
            mControlHandle.DefaultState = mDefaultState;
            // The input source is applied through the manager, unlike every other field, which is
            // set directly on the handle.
            Manager.ControlHandle.ChangeControlHandleInputSource(mControlHandle, mInputSource);
        }

        public void Execute()
        {
            // Deleting an entry that was never added does nothing, because there is no stored
            // handle to remove.
            if (IsDeleted)
            {
                if (!IsNew)
                {
                    Manager.ControlHandle.DeleteControlHandle(mControlHandle);
                }
            }
            else
            {
                // Rebuild runs before both the add and the update, so the handle already holds the
                // edited values when the manager receives it.
                Rebuild();
                if (mIsNew)
                {
                    mControlHandle.World = mWorld;
                    // The id is assigned before AddControlHandleToWorld, so the handle enters its
                    // world already numbered. mIsNew is then cleared so that a second Execute
                    // updates instead of adding again.
                    IdManager.AssignNextAvailableId(mControlHandle);
                    Manager.ControlHandle.AddControlHandleToWorld(mWorld, mControlHandle);
                    mIsNew = false;
                } else
                {
                    UpdateControlHandleCommand.Execute(mControlHandle);  
                }
                // Reloading the fields means later edits start from the stored values, including
                // any id that IdManager assigned in place of mHandleId.
                PrepareForEditing();
            }
        }

        /// <summary>
        /// Clones this entry field by field, then gives the clone its own new ControlHandle
        /// carrying the name, description, input source, output type, initial value and default
        /// state. The clone is marked new so that its Execute adds it. The clone's edit fields,
        /// including World and HandleId, are those copied from this entry.
        /// </summary>
        public UpdatableControlHandle CreateCopy(World targetWorld)
        {
            UpdatableControlHandle copiedHandle = (UpdatableControlHandle)MemberwiseClone();
            ControlHandle freshControlHandle = new ControlHandle();
            freshControlHandle.Name = mControlHandle.Name;
            freshControlHandle.Description = mControlHandle.Description;
            freshControlHandle.Description = mControlHandle.Description;
            freshControlHandle.InputSource = mControlHandle.InputSource;
            freshControlHandle.ControlHandleOutputType = mControlHandle.ControlHandleOutputType;
            freshControlHandle.InitialValue = mControlHandle.InitialValue;
            freshControlHandle.DefaultState = mControlHandle.DefaultState;

            // Without this assignment both entries would share one handle, because MemberwiseClone
            // copies the reference.
            copiedHandle.mControlHandle = freshControlHandle;
            copiedHandle.mIsNew = true;
            return copiedHandle;
        }

        #endregion CommandMembers

        /// <summary>
        /// Returns the edited name rather than the handle's stored name, so an unsaved rename shows
        /// at once.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }
}
