using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;


namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// An updatable emergency message.
    /// </summary>
    [Serializable()]
    public class UpdatableEmergencyMessage : ICommand
    {
        /// <summary>Gets the emergency message.</summary>
        public EmergencyMessage EmergencyMessage { get { return mEmergencyMessage; } }

        /// <summary>Gets a value indicating whether this instance is new.</summary>
        public bool IsNew { get { return mIsNew; } }

        /// <summary>Gets a value indicating whether this instance is deleted.</summary>
        public bool IsDeleted { get { return mIsDeleted; } set { mIsDeleted = value; } }

        /// <summary>Gets or sets the name.</summary>
        public string Name { get { return mName; } set { mName = value; } }

        /// <summary>Gets or sets the world.</summary>
        public World World { get { return mWorld; } set { mWorld = value; } }

        /// <summary>Gets or sets the message id.</summary>
        public ushort MessageId { get { return mMessageId; } set { mMessageId = value; } }

        /// <summary>
        /// Gets the emergency message audio file list.
        /// </summary>
        public List<EmergencyMessageAudioFile> EmergencyMessageAudioFiles { get { return mEmergencyMessageAudioFiles; } set { mEmergencyMessageAudioFiles = value; } }

        /// <summary>Gets or sets a value indicating whether signage is enabled.</summary>
        public bool SignageEnabled { get { return mSignageEnabled; } set { mSignageEnabled = value; } }

        /// <summary>Gets or sets the signage text.</summary>
        public string SignageText { get { return mSignageText; } set { mSignageText = value; } }


        /// <summary>
        /// Constructor
        /// </summary>
        public UpdatableEmergencyMessage()
        {
            mIsNew = true;
            mEmergencyMessage = new EmergencyMessage();
            mEmergencyMessageAudioFiles = new List<EmergencyMessageAudioFile>();
        }

        /// <summary>
        /// Constructor that takes an EmergencyMessage
        /// </summary>
        /// <param name="emergencyMessage">The emergency message.</param>
        /// <param name="isNewMessage">if set to <c>true</c> [is new message].</param>
        public UpdatableEmergencyMessage(EmergencyMessage emergencyMessage, bool isNewMessage)
        {
            mIsNew = isNewMessage;
            mEmergencyMessage = emergencyMessage;

            PrepareForEditing();
        }

        /// <summary>
        /// Sets up member objects to reflect the EmergencyMessage object.
        /// </summary>
        private void PrepareForEditing()
        {
            mMessageId = mEmergencyMessage.MessageId;
            mName = mEmergencyMessage.Name;
            mWorld = mEmergencyMessage.World;
            mSignageEnabled = mEmergencyMessage.SignageEnabled;
            mSignageText = mEmergencyMessage.SignageText;

            // Takes a separate list copy so edits to the audio file list stay off the core message
            // until Rebuild or Execute.
            mEmergencyMessageAudioFiles = new List<EmergencyMessageAudioFile>(mEmergencyMessage.EmergencyMessageAudioFiles.ToArray());
        }

        /// <summary>
        /// Rebuilds this instance.
        /// </summary>
        private void Rebuild()
        {
            mEmergencyMessage.MessageId = mMessageId;
            mEmergencyMessage.Name = mName;
            mEmergencyMessage.World = mWorld;
            mEmergencyMessage.SignageEnabled = mSignageEnabled;
            mEmergencyMessage.SignageText = mSignageText;

            // Clears and refills rather than assigning, so the core message keeps its own list
            // instance.
            mEmergencyMessage.EmergencyMessageAudioFiles.Clear();
            mEmergencyMessage.EmergencyMessageAudioFiles.AddRange(mEmergencyMessageAudioFiles);
        }

        /// <summary>Rebuilds the child collections.</summary>
        private void RebuildChildCollections()
        {
            // The index advances only when an entry is kept; removing shifts the next item into
            // slot i, so incrementing then would skip it.
            for (int i = 0; i < mEmergencyMessage.EmergencyMessageAudioFiles.Count;)
            {
                EmergencyMessageAudioFile eafp = mEmergencyMessage.EmergencyMessageAudioFiles[i];
                if (mEmergencyMessageAudioFiles.Contains(eafp))
                {
                    // Entries already on the core message are removed from the working list, so
                    // afterwards the working list holds only additions.
                    mEmergencyMessageAudioFiles.Remove(eafp);
                    i++;
                }
                else
                {
                    mEmergencyMessage.EmergencyMessageAudioFiles.Remove(eafp);
                }
            }

            foreach (EmergencyMessageAudioFile eafp in mEmergencyMessageAudioFiles)
            {
                mEmergencyMessage.EmergencyMessageAudioFiles.Add(eafp);
            }

            // Every remaining audio file is pushed through UpdateCoreCommand, both the kept ones
            // and the newly added ones.
            foreach (EmergencyMessageAudioFile eafp in mEmergencyMessage.EmergencyMessageAudioFiles)
            {
                UpdateCoreCommand.Execute(eafp, true);
            }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // A deleted message that was never added needs no manager call; it is simply dropped.
            if (IsDeleted)
            {
                if (!IsNew)
                {
                    Manager.EmergencyMessage.Delete(mEmergencyMessage);
                }
            }
            else
            {
                // Core fields must be copied before the manager adds or updates the message, so it
                // sees the edited values.
                Rebuild();

                if (mIsNew)
                {
                    Manager.EmergencyMessage.AddEmergencyMessageToWorld(mEmergencyMessage);
                    // Cleared after the first add so a second Execute updates the message instead
                    // of adding it again.
                    mIsNew = false;
                }
                else
                {
                    Manager.EmergencyMessage.EmergencyMessageWasUpdated(mEmergencyMessage);
                }

                // RebuildChildCollections empties the working list as it goes, so
                // PrepareForEditing must follow to reload it from the core message.
                RebuildChildCollections();

                PrepareForEditing();
            }
        }

        /// <summary>
        /// Creates a copy of this message
        /// </summary>
        /// <returns>A copy</returns>
        public UpdatableEmergencyMessage CreateCopy(World targetWorld)
        {
            UpdatableEmergencyMessage newUpdatableEmergencyMessage;

            // MemberwiseClone shares reference fields, so the core message and the audio file list
            // are replaced below to keep the copy independent.
            newUpdatableEmergencyMessage = MemberwiseClone() as UpdatableEmergencyMessage;
            newUpdatableEmergencyMessage.mEmergencyMessage = new EmergencyMessage();
            newUpdatableEmergencyMessage.mEmergencyMessage.Name = mEmergencyMessage.Name;
            newUpdatableEmergencyMessage.mEmergencyMessage.SignageEnabled = mEmergencyMessage.SignageEnabled;
            newUpdatableEmergencyMessage.mEmergencyMessage.SignageText = mEmergencyMessage.SignageText;
            // MessageId is not copied onto the new core message; the copy and its mWorld field are
            // tied to targetWorld.
            newUpdatableEmergencyMessage.mEmergencyMessage.World = targetWorld;
            newUpdatableEmergencyMessage.mWorld = targetWorld;
            newUpdatableEmergencyMessage.mMessageId = newUpdatableEmergencyMessage.mEmergencyMessage.MessageId;

            newUpdatableEmergencyMessage.EmergencyMessageAudioFiles = new List<EmergencyMessageAudioFile>();
            foreach (EmergencyMessageAudioFile eafp in mEmergencyMessageAudioFiles)
            {
                EmergencyMessageAudioFile newEafp = new EmergencyMessageAudioFile();
                // Each audio file entry is recreated and pointed at the new core message, so both
                // copies never share entries.
                newEafp.EmergencyMessage = newUpdatableEmergencyMessage.mEmergencyMessage;
                newEafp.AudioFile = eafp.AudioFile;
                newEafp.Order = eafp.Order;
                newEafp.PauseDurationInSeconds = eafp.PauseDurationInSeconds;
                newUpdatableEmergencyMessage.mEmergencyMessageAudioFiles.Add(newEafp);
            }

            // Marked new so Execute adds the copy to its world rather than updating the source.
            newUpdatableEmergencyMessage.mIsNew = true;

            return newUpdatableEmergencyMessage;
        }

        /// <summary>
        /// Occurs when [deleted].
        /// </summary>
        public static event EventHandler Deleted;

        /// <summary>
        /// Raises the <see cref="E:Deleted"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Teltetia.Gui.Commands.UpdatableEmergencyMessageEventArgs"/> instance containing the event data.</param>
        public static void OnDeleted(object sender, UpdatableEmergencyMessageEventArgs e)
        {
            // Static event: every subscriber sees deletions raised for any instance.
            if (Deleted != null)
            {
                Deleted(sender, e);
            }
        }

        /// <summary>
        /// Returns the name of this instance.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Can be null when the wrapped EmergencyMessage has no name; mName keeps its empty
            // default only for the parameterless constructor path.
            return mName;
        }


        #region Private member variables
        EmergencyMessage mEmergencyMessage;
        bool mIsNew;
        bool mIsDeleted;
        World mWorld;
        protected string mName = String.Empty;
        ushort mMessageId;
        List<EmergencyMessageAudioFile> mEmergencyMessageAudioFiles;

        bool mSignageEnabled;
        string mSignageText;
        #endregion
    }
}
