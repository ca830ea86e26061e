using System;
using System.Diagnostics;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Opens the web page of the selected text-to-speech unit in the default browser; the caption
    /// depends on the TTS model given.
    /// </summary>
    public class OpenTTS1WebInterface : PagingExplorerCommand
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenTTS1WebInterface"/> class.
        /// </summary>
        public OpenTTS1WebInterface(TTSModel model)
        {
            this.model = model;
            Initialise();
        }

        private readonly TTSModel model;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets a value indicating whether the command is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public override bool Enabled
        {
            get
            {
                var tts = GetSelectedEntity<TTS1>();

                return tts != null && tts.PrimaryIPAddress != null
                    && !tts.PrimaryIPAddress.Equals(System.Net.IPAddress.Any);
            }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var tts = GetSelectedEntity<TTS1>();
            string url = "http://" + tts.PrimaryIPAddress + "/";
            // Mono on Linux hands a URL to no opener itself, so there it goes to xdg-open.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(url);
            else
                Process.Start("xdg-open", url);
        }

        private void Initialise()
        {
            switch (model)
            {
                // TTS1 shares the default branch, so any model without its own case gets the TTS1
                // captions.
                case TTSModel.TTS1:
                default:
                    Name = Resource.Resources.IdOpenTTS1WebInterface;
                    Description = Resource.Resources.IdOpenTTS1WebInterfaceDesc;
                    break;
                case TTSModel.TTS1e:
                    Name = Resource.Resources.IdOpenTTS1eWebInterface;
                    Description = Resource.Resources.IdOpenTTS1eWebInterfaceDesc;
                    break;
                case TTSModel.TTS2:
                    Name = Resource.Resources.IdOpenTTS2WebInterface;
                    Description = Resource.Resources.IdOpenTTS2WebInterfaceDesc;
                    break;
            }
        }
        #endregion
    }
}
