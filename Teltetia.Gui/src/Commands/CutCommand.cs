/*
 * Cuts the selected world or hardware device in the main tree. Enabled rejects folders and an
 * empty selection. It also rejects the secondary device of a chassis failover pair and any entity
 * whose property dialog is open, then leaves the final answer to CutManager.CanCut. Execute reruns
 * the base security check and dispatches on the selected entity's type to CutWorld or CutDevice.
 * It then refreshes the tool strip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Implements <see cref="ICommand"/> to Cut an item
    /// </summary>
    public class CutCommand : SecureCommand
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="CutCommand"/>.
        /// </summary>
        public CutCommand()
        {
            Name        = Resource.Resources.IdCut;
            Description = Resource.Resources.IdCutDesc;
            Category    = Resource.Resources.IdCommandsEdit;
            Image       = Services.ImageService.GetBitmap("cut.bmp");
            
            ShortcutKeys = Keys.X | Keys.Control;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// The command is enabled when an entity that can be cut is selected
        /// and no property dialog is open for it.
        /// </summary>
        public override bool Enabled
        {
            get 
            {
                // A folder is never cuttable, whatever CutManager would answer.
                if (MainWindow.MainTreeListController.SelectedEntityAdapter is Teltetia.Gui.Models.FolderEntityAdapter)
                    return false;

                UniverseEntity entity = MainWindow.MainTreeListController.SelectedNodeEntity;
                if (entity == null) 
                    return false;

                // Cannot Cut the secondary device of a chassis failover pair
                if (entity is NetworkedAmplifierProcessor && NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover((NetworkedAmplifierProcessor)entity))
                {
                    // Only the secondary of a failover pair is blocked. The primary, and devices
                    // not set up for chassis failover, fall through to the later checks.
                    if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover((NetworkedAmplifierProcessor)entity)) 
                        return false;
                }
            
                // An entity with its property dialog open can't be cut.
                if (Dialogs.DialogController.IsPropertyDialogOpenFor(entity))
                    return false;
            
                return CutManager.CanCut(entity); 
            }
        }
        
        #endregion

        #region ICommand Members

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;

            Models.MainTreeEntityAdapter entityAdapter = MainWindow.MainTreeListController.SelectedEntityAdapter;
            if (entityAdapter == null) 
                return;

            // World is tested before HardwareDevice. A selection that is neither does nothing, but
            // it still refreshes the tool strip.
            World world = entityAdapter.UniverseEntity as World;
            if (world != null)
            {
                CutManager.CutWorld(world);
            }
            else
            {
                HardwareDevice device = entityAdapter.UniverseEntity as HardwareDevice;
                if (device != null)
                {
                    CutManager.CutDevice(device);
                }
            }
            MainWindow.RefreshToolStrip(null, EventArgs.Empty);
        }

        #endregion
    }
}
