using System;
using System.Windows.Forms;
using System.Drawing;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements <see cref="ICommand"/> to Copy an item
    /// </summary>
    public class CopyCommand : SecureCommand
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="CopyCommand"/>.
        /// </summary>
        public CopyCommand()
        {
            Name        = Resource.Resources.IdCopy;
            Description = Resource.Resources.IdCopyDesc;
            Category    = Resource.Resources.IdCommandsEdit;
            Image       = Services.ImageService.GetBitmap("copy.bmp");
            
            ShortcutKeys = Keys.C | Keys.Control;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// The command is enabled when an entity that can be copied is selected
        /// and the selection is not a folder.
        /// </summary>
        public override bool Enabled
        {
            get 
            {
                // Folders are excluded here because CanCopy is handed the node entity, not the
                // adapter.
                if (MainWindow.MainTreeListController.SelectedEntityAdapter is Teltetia.Gui.Models.FolderEntityAdapter)
                    return false;

                return CopyManager.CanCopy(MainWindow.MainTreeListController.SelectedNodeEntity);
            }
        }
        
        #endregion

        #region ICommand Members

        public override void Execute()
        {
            // If CanExecuteAlert is false after the base call, the copy is abandoned.
            base.Execute();
            if (!CanExecuteAlert)
                return;

            // Devices are tried before worlds, the reverse of the order in the cut command; other
            // entity types copy nothing.
            HardwareDevice device = MainWindow.MainTreeListController.SelectedNodeEntity as HardwareDevice;
            if (device != null)
            {   
                CopyManager.Copy(device);
            }
            else
            {
                World world = MainWindow.MainTreeListController.SelectedNodeEntity as World;
                if (world != null)
                {   
                    CopyManager.Copy(world);
                }
            }
            // The tool strip is refreshed so commands that depend on clipboard contents update
            // their state.
            MainWindow.RefreshToolStrip(null, EventArgs.Empty);
        }

        #endregion
    }
}
