using System;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Command-related event arguments for adding and updating an emergency message
    /// </summary>
    public class UpdatableEmergencyMessageEventArgs : EventArgs
    {
        /// <summary>Gets or sets the updatable emergency message.</summary>
        public UpdatableEmergencyMessage UpdatableEmergencyMessage { get { return mUpdatableEmergencyMessage; } set { mUpdatableEmergencyMessage = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="updatableEmergencyMessage"></param>
        public UpdatableEmergencyMessageEventArgs(UpdatableEmergencyMessage updatableEmergencyMessage)
        {
            // Stores the reference only; handlers see later changes made to the same instance.
            mUpdatableEmergencyMessage = updatableEmergencyMessage;
        }

        #region Private member variables
        UpdatableEmergencyMessage mUpdatableEmergencyMessage;
        #endregion
    }
}
