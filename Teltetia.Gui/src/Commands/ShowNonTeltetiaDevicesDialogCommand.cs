/*
 * Shows NonTeltetiaDevicesDialog modally and disposes it afterwards. When GetWorldOfSelectedEntity
 * returns a world, that world is passed to the dialog first.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public sealed class ShowNonTeltetiaDevicesDialogCommand : PagingExplorerCommand
    {
        public ShowNonTeltetiaDevicesDialogCommand()
        {
            Name = Resources.IdNonTeltetiaCobraNetDevices;
            Description = Resources.IdNonTeltetiaCobraNetDevices;
            Category = Resources.IdCommandsTools;
			ShortcutKeys = Keys.None;
        }

        /// <summary>
        /// The command is disabled when there is no universe or the universe has no worlds. It is
        /// also disabled when the universe itself is selected and holds two or more worlds, while a
        /// universe with exactly one world leaves it enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (Project.Universe == null || Project.Universe.Worlds.Count == 0)
                    return false;
                if(SelectedEntityIsUniverse() && Project.Universe.Worlds.Count > 1)
                    return false;
                
                return true;
            }
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert) return;

            NonTeltetiaDevicesDialog dialog = new NonTeltetiaDevicesDialog();
            World world = GetWorldOfSelectedEntity();
            
            // When no world is found, the dialog is shown without calling SetWorld.
            if(world != null)
            {
                dialog.SetWorld(world);
            }
            
            dialog.ShowDialog();
            dialog.Dispose();
        }
    }
}
