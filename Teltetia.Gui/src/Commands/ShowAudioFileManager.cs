/*
 * Defines a secured command that opens the audio file manager as a modal dialog. Its name,
 * description, category, icon and Ctrl+A shortcut are set in the constructor. Execute calls the
 * base first and then opens the dialog only when CanExecuteAlert allows it.
 */
using System.Windows.Forms;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Command for showing the Audio file manager dialog.
    /// </summary>
    public class ShowAudioFileManager : SecureCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShowAudioFileManager()
        {
            Name = Resources.IdAudioFileManager;
            Description = Resources.IdAudioFileManagerDesc;
            Category = Resources.IdCommandsAudioFiles;

            // The bitmap may be missing, so transparency is applied only when it is found; white
            // pixels become transparent.
            Image = ImageService.GetBitmap("wavefile.bmp");
            if (Image != null)
            {
                Image.MakeTransparent(System.Drawing.Color.White);
            }
            ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
        }

        /// <summary>
        /// Enabled check.
        /// </summary>
        public override bool Enabled
        {
            get { return true; }
        }

        /// <summary>Executes this instance.</summary>
        public override void Execute()
        {
            base.Execute();
            // CanExecuteAlert is read after base.Execute has run. When it is false, no dialog is
            // created.
            if (!CanExecuteAlert)
            {
                return;
            }

            AudioFileManagerDialog dialog = new AudioFileManagerDialog();
            // ShowDialog blocks until the user closes the dialog, so its event handlers are
            // released only after it is closed.
            dialog.ShowDialog();
            dialog.ReleaseEventHandlers();
        }
    }
}
