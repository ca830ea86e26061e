namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.IO.Ports;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Resource;

    /// <summary>
    /// Manages TTS1 text-to-speech units; the overloads taking isEVariant decide whether serial
    /// nurse-call starts enabled on the new unit.
    /// </summary>
    public class TTS1Manager : DeviceManager<TTS1>, IEVariantDeviceManager<TTS1>
    {
        #region Public Member Definitions

        /// <summary>
        /// Rauland field width setting of 5
        /// </summary>
        public const int RaulandPagerFieldWidth = 5;

        protected override int SystemLimit
        {
            get 
            { 
                return SystemLimits.MaxTTS1s; 
            }
        }

        /// <summary>
        /// Adds a newly created TTS1 device to the World.  If you have already created one and want to add it to the
        /// world, use <see cref="BaseManager.AddExistingDeviceToWorld(World, IdEntity)"/>
        /// </summary>
        /// <param name="world">the world to which this device should be added</param>
        public override TTS1 Add(World world)
        {
            return Add(world, false);
        }

        /// <summary>
        /// Create a standalone TTS 1 device, that is not added to a world.  Please use <see cref="AddExistingDeviceToWorld(World, IdEntity)"/>
        /// to add it to the world.
        /// </summary>
        public override TTS1 Create()
        {
            return this.Create(false);
        }

        /// <summary>
        /// Creates a new TTS1, sets its world and assigns an ID.
        /// </summary>
        /// <param name="world">the world this TTS1 is assigned to</param>
        /// <returns>A TTS1 assigned to the world</returns>
        public override TTS1 CreateAndAssignId(World world)
        {
            return this.CreateAndAssignId(world, false);
        }

        /// <summary>
        /// A method that indicates whether or not the requesting station can add a TTS1 to the world
        /// </summary>
        /// <param name="world">the world to add this TTS1 to</param>
        /// <returns>true, if the limit has not been exceeded</returns>
        public override bool CanAdd( World world ) 
        {
            // A world already holding MaxTTS1s units returns false, so the count is a strict upper
            // bound.
            return world.TTS1s.Count < SystemLimits.MaxTTS1s;
        }

        /// <summary>
        /// Adds the TTS1 to the World
        /// </summary>
        /// <param name="world">the World to which to add this TTS1</param>
        /// <param name="tts1">the TTS1 to add</param>
        protected override void AddDeviceToWorld(World world, TTS1 tts1)
        {
            world.TTS1s.Add(tts1);
            OnEntityAdded(this, tts1);
        }

        public TTS1 Add(World world, bool isEVariant)
        {
            // The ID is assigned before the device joins the world, so the numbered name is in
            // place by the time OnEntityAdded reports the device.
            TTS1 tts1 = this.CreateAndAssignId( world, isEVariant );
            this.AddExistingDeviceToWorld(world, tts1);
            return tts1;
        }

        public TTS1 Create(bool isEVariant)
        {
            // Create it
            TTS1 tts1 = new TTS1();
            tts1.Name = Resources.IdTTS1;
            tts1.Description = Resources.IdTTS1;

            // Model is still at its initial value here, so the heartbeat and voice choice depend
            // on that value rather than on any TTS2 request.
            this.AssignDefaultNurseCallSettings(tts1, isEVariant);

            // return it
            return tts1;
        }

        public TTS1 Create(bool isEVariant, TTSModel model)
        {
            // Create it
            TTS1 tts1 = new TTS1();
            // Any unlisted model falls into the TTS1 naming through the shared default label.
            switch (model)
            {
                case TTSModel.TTS1:
                default:
                    {
                        tts1.Name = Resources.IdTTS1;
                        tts1.Description = Resources.IdTTS1;
                        break;
                    }

                case TTSModel.TTS1e:
                    {
                        tts1.Name = Resources.IdTTS1e;
                        tts1.Description = Resources.IdTTS1e;
                        break;
                    }

                case TTSModel.TTS2:
                    {
                        tts1.Name = Resources.IdTTS2;
                        tts1.Description = Resources.IdTTS2;
                        break;
                    }
            }

            // Model must be set before the nurse-call defaults, because those read it to pick
            // heartbeat and the default voice.
            tts1.Model = model;

            this.AssignDefaultNurseCallSettings(tts1, isEVariant);

            // return it
            return tts1;
        }

        public TTS1 CreateAndAssignId(World world, bool isEVariant)
        {
            // Created through the parameterless Create, so the defaults run once there with
            // isEVariant false and run again below with the real flag; the second call sets the
            // final NurseCallEnabled.
            TTS1 tts1 = this.Create();
            tts1.World = world;

            IdManager.AssignNextAvailableId( tts1 );
            // The name always uses the TTS1 label plus the ID, for example ID 3 gives "TTS1 (3)"
            // when IdTTS1 is "TTS1".
            tts1.Name = string.Format("{0} ({1})", Resources.IdTTS1, tts1.Id);

            this.AssignDefaultNurseCallSettings(tts1, isEVariant);
            return tts1;
        }

        public override bool Delete(TTS1 tts1)
        {
            // Returns false with no event when the unit is not in its world's list, so deleting
            // twice raises only one deleted event.
            bool fWasRemoved = tts1.World.TTS1s.Remove(tts1);
            
            if (fWasRemoved)
            {
                OnEntityDeleted(this, tts1);
                return true;
            }
            
            return false;
        }

        private void AssignDefaultNurseCallSettings(TTS1 tts1, bool isEVariant)
        {
            // Serial Communications Settings
            tts1.NurseCallCommunicationsSettings.BaudRate = BaudRate.Baud9600;
            tts1.NurseCallCommunicationsSettings.StopBits = StopBits.One;
            tts1.NurseCallCommunicationsSettings.Parity = Parity.None;
            tts1.NurseCallCommunicationsSettings.DataBits = DataBits.Eight;
            tts1.NurseCallCommunicationsSettings.RtsEnable = true;
            tts1.NurseCallCommunicationsSettings.DtrEnable = true;
            tts1.NurseCallCommunicationsSettings.FlowControl = Handshake.RequestToSend;
            tts1.NurseCallCommunicationsSettings.NurseCallProtocol = NurseCallProtocol.RaulandResponder;
            // The Rauland area field width defaults to the class constant, 5.
            tts1.NurseCallCommunicationsSettings.RaulandAreaFieldWidth = RaulandPagerFieldWidth;
            tts1.NurseCallCommunicationsSettings.RaulandLegacyMode = false;
            tts1.NurseCallCommunicationsSettings.PassiveModeEnable = false;

            // Nurse-call is on only for the E variant; the serial settings above are filled in
            // either way so they are ready if it is enabled later.
            tts1.NurseCallEnabled = isEVariant;

            // Vivoka doesn't have heartbeat, so it is only enabled for the other models
            if (tts1.Model != TTSModel.TTS2)
            {
                tts1.HeartBeatEnabled = true;
            }

            // The voice is left unset when no Universe is loaded, so a device created then has no
            // default nurse-call voice.
            if (Project.Universe != null)
            {
                if (tts1.Model == TTSModel.TTS2)
                {
                    tts1.DefaultNurseCallVoice = Project.Universe.TTSVoices.GetDefaultVivokaVoice();
                }
                else
                {
                    tts1.DefaultNurseCallVoice = Project.Universe.TTSVoices.Find( "Jill", "en-US" );
                }
            }
        }
        #endregion
    }
}
