/*
 * Holds an editable name and password for a VTPUser and applies them as a command. Deletion
 * removes a stored user from the universe list, a new user is added, and an existing user is
 * passed to UpdateCoreCommand. A new seed and encrypted password are generated only for a new user
 * or after EncryptedPassword has been set.
 */
using System;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    [Serializable]
    public class UpdatableEtapUser : ICommand
    {
        #region Fields

        private bool mPasswordChanged;
        private bool mIsNew;
        private bool mIsDeleted;
        /// <summary>
        /// Starts as a new VTPUser, so both the parameterless constructor and a null argument leave
        /// a usable object.
        /// </summary>
        private VTPUser mEtapUser = new VTPUser();
        private string mSeed;
        protected string mName = string.Empty;
        private string mEncryptedPassword = string.Empty;

        #endregion Fields

		#region Properties
		public VTPUser EtapUser
		{
			get { return mEtapUser; }
		}

		public bool PasswordChanged
		{
			get { return mPasswordChanged; }
			set { mPasswordChanged = value; }
        }

        public bool IsNew
        {
            get { return mIsNew; }
        }
        public bool IsDeleted
        {
            get { return mIsDeleted; }
            set { mIsDeleted = true; }  // Set value to false makes no economical sense
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Any assignment marks the password as changed, even if the text is the same. The value
        /// set here is what Rebuild passes to GenerateEncryptedPassword together with a newly
        /// generated seed.
        /// </summary>
        public string EncryptedPassword
        {
            get { return mEncryptedPassword; }
            set 
            { 
                mEncryptedPassword = value;
                mPasswordChanged = true;
            }
        }

        public string Seed
        {
            get { return mSeed; }
            set { mSeed = value; }
        }
        #endregion Fields

		#region Constructors
        public UpdatableEtapUser()
        {
            mIsNew = true;
        }

        /// <summary>
        /// With a null etapUser the default new VTPUser is kept. For an existing user, the name,
        /// encrypted password and seed are copied in.
        /// </summary>
        public UpdatableEtapUser(VTPUser etapUser, bool isNewEtapUser)
        {
            mIsNew = isNewEtapUser;
            if(etapUser != null)
                mEtapUser = etapUser;
            if(!isNewEtapUser)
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
            mName = mEtapUser.Name;
            mEncryptedPassword = mEtapUser.EncryptedPassword;
            mSeed = mEtapUser.Seed;
        }

        /// <summary>
        /// Copies the temporary fields to the associated business object.
        /// </summary>
        private void Rebuild()
        {
            mEtapUser.Name = mName;
            // For an existing user with no password change, the user's Seed and EncryptedPassword
            // are left untouched.
            if (IsNew || PasswordChanged)
            {
                // The seed is generated first because the encrypted password is computed from it.
                mEtapUser.Seed = VTPUserListManager.GenerateSeed();
                mEtapUser.EncryptedPassword = VTPUserListManager.GenerateEncryptedPassword(mEncryptedPassword, mEtapUser.Seed);
            }
        }

        public void Execute()
        {
            if (mIsDeleted)
            {
                if (!mIsNew)
                {
                    // Deleting an unsaved user does nothing, because it was never added to
                    // VTPUsers.
                    Project.Universe.VTPUsers.Remove(mEtapUser);
                }
            }
            else
            {
                Rebuild();
                if(mIsNew)
                {
                    Project.Universe.VTPUsers.Add(mEtapUser);
                    // Cleared so that the next Execute updates the user instead of adding it
                    // again.
                    mIsNew = false;
                }
                else
                {
                    UpdateCoreCommand.Execute(mEtapUser, true);
                }
                // Reloading sets the encrypted value and seed back from the stored user;
                // PasswordChanged is cleared so the stored value is not encrypted again.
                PrepareForEditing();
                mPasswordChanged = false;
            }
        }

        #endregion CommandMembers

        public override string ToString()
        {
            return Name;
        }
    }
}
