using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that adds a <see cref="Teltetia.Core.TTS1"/> to a <see cref="World"/>.
    /// </summary>
    public class AddTTS1Command : PagingExplorerCommand
    {
        /// <summary>
        /// The model chooses both the menu text and the defaults given to a new device. It is fixed
        /// at construction.
        /// </summary>
        private readonly TTSModel model;

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="model">The model of the TTS device.</param>
        public AddTTS1Command(TTSModel model)
        {
            this.model = model;
            Initialise();
        }

        /// <summary>
        /// This method executes the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
            {
                return;
            }
            World world = PagingExplorerCommand.GetWorldOfSelectedEntity();
            // The limit is checked before Manager.TTS1.Add, so an over-limit world is never
            // changed. A warning is shown and the method returns.
            if (!CanAdd(true, world))
            {
                return;
            }
            TTS1 tts = Manager.TTS1.Add(world);
            // An Undefined model keeps whatever defaults Manager.TTS1.Add gives the device.
            if (model == TTSModel.TTS1e)
            {
                tts.Model = TTSModel.TTS1e;
                tts.Description = Resources.IdTTS1e;
                tts.Name = Resources.IdTTS1e;
            }
            else if (model == TTSModel.TTS2)
            {
                tts.Model = TTSModel.TTS2;
                tts.Description = Resources.IdTTS2;
                tts.Name = Resources.IdTTS2;
                // A MiniVivoka starts with nurse call and heartbeat turned off. Its default
                // nurse-call voice comes from the Vivoka voice set, not from the general default.
                tts.NurseCallEnabled = false;
                tts.HeartBeatEnabled = false;
                tts.DefaultNurseCallVoice = Project.Universe.TTSVoices.GetDefaultVivokaVoice();
            }
        }

        /// <summary>
        /// Checks if a new <see cref="Teltetia.Core.TTS1"/> can be added to the specified world.
        /// </summary>
        /// <param name="showMessage">True shows a message if  a TTS1 can't be added.</param>
        /// <param name="world">The World in which to check the limit.</param>
        /// <returns>True if a new TTS1 can be added.</returns>
        public static bool CanAdd(bool showMessage, Teltetia.Core.World world)
        {
            // The limit itself is checked by Manager.TTS1.CanAdd. SystemLimits.MaxTTS1s is used
            // only to fill in the warning text.
            bool canAdd = true;
            if (!Manager.TTS1.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Teltetia.Resource.Resources.IdTTSLimit, Teltetia.BusinessLayer.SystemLimits.MaxTTS1s));
                }
                canAdd = false;
            }
            return canAdd;
        }

        private void Initialise()
        {
            this.Image = ImageService.GetBitmap(DeviceType.TTS1);
            // Undefined and any unknown value fall through to the general Add TTS text.
            switch (model)
            {
                case TTSModel.TTS1e:
                    Name = Resources.IdAddTTS1e;
                    Description = Resources.IdAddTTS1eDesc;
                    break;
                case TTSModel.TTS2:
                    Name = Resources.IdAddTTS2;
                    Description = Resources.IdAddTTS2Desc;
                    break;
                case TTSModel.TTS1:
                default:
                    Name = Resources.IdAddTTS;
                    Description = Resources.IdAddTTSDesc;
                    break;
            }
        }

    }
}
