/*
 * Keeps editable copies of a PinGroup's name, description, PIN code and group id, and applies them
 * when executed. A deleted stored group is removed, a new one is added to the universe, and any
 * other is updated. After an add or update, the fields are reloaded from the group.
 */
using System;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    [Serializable]
    public class UpdatablePinGroup : ICommand
    {
		#region Fields

		private bool _isNew;
		private bool _isDeleted;
        /// <summary>
        /// Defaults to a new PinGroup, which is kept when the constructor receives null.
        /// </summary>
        private PinGroup _pinGroup = new PinGroup();
        private string _name = string.Empty;
        private string _description = string.Empty;
        private string _pinCode = string.Empty;
        private ushort _groupId;
		#endregion Fields

		#region Properties
		public PinGroup PinGroup
		{
            get { return _pinGroup; }
		}

		public bool IsNew
		{
			get { return _isNew; }
		}
        public bool IsDeleted
		{
            get { return _isDeleted; }
            set { _isDeleted = true; } // Set value to false makes no economical sense
		}

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string PinCode
        {
            get { return _pinCode; }
            set { _pinCode = value; }
        }

        public ushort GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        #endregion Fields

        #region Constructors

        public UpdatablePinGroup()
		{
			_isNew = true;
		}

        /// <summary>
        /// Only an existing group is read into the edit fields. A new one keeps empty strings and a
        /// zero id until they are set.
        /// </summary>
        public UpdatablePinGroup(PinGroup pinGroup, bool isNew)
		{
			_isNew = isNew;
            if(pinGroup != null)
			    _pinGroup = pinGroup;
            if(!isNew)
                PrepareForEditing();
		}
       
        #endregion Constructors

        #region CommandMembers
        private void PrepareForEditing()
        {
            _name = _pinGroup.Name;
            _description = _pinGroup.Description;
            _pinCode = _pinGroup.PinCode;
            _groupId = _pinGroup.GroupId;
        }

        /// <summary>
        /// Copies the temporary fields to the associated business object.
        /// </summary>
        private void Rebuild()
        {
            _pinGroup.Name = _name;
            _pinGroup.Description = _description;
            _pinGroup.PinCode = _pinCode;
            _pinGroup.GroupId = _groupId;
        }

        public void Execute()
        {
            if (_isDeleted)
            {
                // A group marked deleted before it was ever added needs no manager call.
                if (!_isNew)
                {
                    PinGroupManager.Delete(_pinGroup);
                }
            }
            else
            {
                // Rebuild copies the edits onto the group before it is added or updated, so the
                // manager always receives the current values.
                Rebuild();
                if (_isNew)
                {
                    PinGroupManager.AddPinGroupToUniverse(_pinGroup);
                    // Cleared so that later executions update the group instead of adding it
                    // again.
                    _isNew = false;
                }
                else
                {
                    PinGroupManager.UpdatePinGroup(_pinGroup);
                }
                // Reading the fields back picks up any value the manager changed while adding or
                // updating.
                PrepareForEditing();
            }
        }
        #endregion CommandMembers

    
        public override string ToString()
        {
            return Name;
        }
    }
}
