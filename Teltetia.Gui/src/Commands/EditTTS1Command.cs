using System.Drawing;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that opens the <see cref="DialogView"/> to edit a <see cref="Teltetia.Core.TTS1"/>.
    /// </summary>
    public class EditTTS1Command : PagingExplorerCommand
    {
        /// <summary>
        /// The model only changes the menu text and the image. Execute edits any selected TTS1,
        /// whatever its model.
        /// </summary>
        private readonly TTSModel model;

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="model">The model of the TTS device.</param>
        public EditTTS1Command(TTSModel model)
        {
            this.model = model;
            this.Initialise();
        }

        /// <summary>
        /// Gets if the command is available.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return PagingExplorerCommand.SelectedEntityIs<Teltetia.Core.TTS1>();
            }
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
            DialogController.ShowPropertyDialogFor(PagingExplorerCommand.GetSelectedEntity<Teltetia.Core.TTS1>());
        }

        void Initialise()
        {
            this.Image = ImageService.GetBitmap("Properties.bmp");
            // Undefined and any unknown value use the general Edit TTS text.
            switch (model)
            {
                case TTSModel.TTS1e:
                    this.Name = Resources.IdEditTTS1e;
                    this.Description = Resources.IdEditTTS1eDesc;
                    break;
                case TTSModel.TTS2:
                    this.Name = Resources.IdEditTTS2;
                    this.Description = Resources.IdEditTTS2Desc;
                    break;
                case TTSModel.TTS1:
                default:
                    this.Name = Resources.IdEditTTS;
                    this.Description = Resources.IdEditTTSDesc;
                    break;
            }
        }
    }
}
