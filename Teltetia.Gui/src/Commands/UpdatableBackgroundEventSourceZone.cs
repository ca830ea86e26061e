namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Container class for a BackgroundEventSourceZone. Can be used for both creating a new and updating an existing background event source zone. 
    /// </summary>
    /// <remarks>\sa UpdatableBackgroundEventSourceZoneDialog</remarks>
    public class UpdatableBackgroundEventSourceZone : ICommand
    {
        #region Fields

        /// <summary>
        /// Reference to world
        /// </summary>
        private Core.World mWorld;

        private Teltetia.Core.BackgroundEventSourceZone mBackgroundEventSourceZone;

        private UpdatableZone mZone;

        private Teltetia.Core.IAudioInputChannel mBackgroundSourceChannel;

        private bool mIsNew;

        private bool mIsDeleted;

        #endregion

        #region Properties

        /// <summary>
        /// The underlying background event source zone
        /// </summary>
        public Core.BackgroundEventSourceZone BackgroundEventSourceZone
        {
            get
            {
                return mBackgroundEventSourceZone;
            }
        }

        /// <summary>
        /// The zone affected by the background source channel
        /// </summary>
        public UpdatableZone Zone
        {
            get
            {
                return mZone;
            }            
        }

        /// <summary>
        /// The background event source channel
        /// </summary>
        public Teltetia.Core.IAudioInputChannel BackgroundSourceChannel
        {
            get
            {
                return mBackgroundSourceChannel;
            }            
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor for creating a new BackgroundEventZone
        /// </summary>
        /// <param name="world">The world the new background event source zone will belong to</param>
        /// <param name="zone">The zone affected by the background source channel</param>
        /// <param name="backgroundSourceChannel">The background event source channel</param>        
        public UpdatableBackgroundEventSourceZone(Teltetia.Core.World world, UpdatableZone zone, Teltetia.Core.IAudioInputChannel backgroundSourceChannel)
        {
            mWorld = world;
            mZone = zone;
            mBackgroundSourceChannel = backgroundSourceChannel;

            mIsNew = true; // A new background event source zone has just been created
        }


        /// <summary>
        /// Constructor for editing an existing BackgroundEventSourceZone
        /// </summary>
        /// <param name="world">The existing world the selected background event source zone belongs to</param>
        /// <param name="besz">The BackgroundEventSourceZone that will be updated</param>        
        public UpdatableBackgroundEventSourceZone(Core.World world, Core.BackgroundEventSourceZone besz)
        {
            mWorld = world;

            // Must be set before PrepareForEditing, which reads the zone and channel from this
            // entity.
            mBackgroundEventSourceZone = besz;
            
            // Wrap the zone into an updatable zone 
            mZone = WorldAdapter.GetUpdatableZone(mWorld, mWorld, besz.Zone);
            
            // Retrieve information from the underlying background event source zone, and display it in editable mode
            PrepareForEditing();
        }
        #endregion

        #region Interface Methods

        /// <summary>
        /// Create the underlying background event source zone from the values of the updatable object.
        /// </summary>
        public void Execute()
        {
            // Only a not-yet-executed, not-deleted object builds a core entity here; an existing
            // entity is left untouched, since edits to zone or channel are not written back by
            // this method.
            if (!mIsDeleted)
            {
                if (mIsNew)
                {
                    Teltetia.Core.IAudioInputChannel channel = mBackgroundSourceChannel;
                    // A CobraNet bundle channel held as an UpdatableCobraNetAudioInputBundleChannel
                    // wrapper is unwrapped, so the core entity is built on the wrapped InputChannel;
                    // a core bundle channel, as an edited existing zone holds, is used as it is.
                    if (channel is UpdatableCobraNetAudioInputBundleChannel)
                    {
                        channel = (mBackgroundSourceChannel as UpdatableCobraNetAudioInputBundleChannel).InputChannel;
                    }

                    // Create a new background event source zone
                    mBackgroundEventSourceZone = new Teltetia.Core.BackgroundEventSourceZone(mZone.Zone, channel);

                    
                    // Cleared so that a second Execute on the same object does not create a second
                    // core entity.
                    mIsNew = false;
                }
            }
            else
            {
                if (mIsNew)
                {
                    // A deleted but new object still gets a core entity, built from the channel as
                    // given without unwrapping a bundle channel, and it is never added to the
                    // world here.
                    mBackgroundEventSourceZone = new Core.BackgroundEventSourceZone(mZone.Zone, mBackgroundSourceChannel);
                }
            }
                        
        }
        /// <summary>
        /// Updatable objects work on copies of the underlying data model. This method is called to
        /// load the data from the underlying BackgroundEventSourceZone instance into the copy of the data model.
        /// </summary>
        private void PrepareForEditing()
        {

            // Rewraps the zone already wrapped in the constructor, so mZone is replaced by a fresh
            // wrapper.
            mZone = WorldAdapter.GetUpdatableZone(mWorld, mWorld, mBackgroundEventSourceZone.Zone);
            mBackgroundSourceChannel = mBackgroundEventSourceZone.BackgroundSourceChannel;
            
        }

        /// <summary>
        /// Create a copy of the UpdatableBackgroundEventSourceZone
        /// </summary>
        /// <returns>The UpdatableBackgroundEventSourceZone copy</returns>
        public UpdatableBackgroundEventSourceZone CreateCopy()
        {
            // Memberwise clone should do the job as long as references stay intact
            UpdatableBackgroundEventSourceZone result = this.MemberwiseClone() as UpdatableBackgroundEventSourceZone;

            // Reset existing instances to the BackgroundEventSourceZone and its collections
            result.mBackgroundEventSourceZone = null;
            // The copy starts as a new object with no core entity, so its Execute creates one.
            // Zone and channel stay shared references with the source.
            result.mIsDeleted = false;
            result.mIsNew = true;

            return result;
        }

        #endregion

        #region Object Methods

        /// <summary>
        /// Define a display string
        /// </summary>
        /// <returns>Human readable display string</returns>
        public override string ToString()
        {
            // Uses the ToString of the zone wrapper and of the channel; a null channel formats as
            // an empty string.
            return string.Format("Background Zone - Source: {0} - {1}", mZone, mBackgroundSourceChannel);
        }
        #endregion
    }
}
