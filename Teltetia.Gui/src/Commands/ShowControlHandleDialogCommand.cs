/*
 * Opens the control handle configuration dialog for one world: the world given at construction or,
 * failing that, the world of the selected entity. When no world is found, an information message
 * asks for one to be selected.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public sealed class ShowControlHandleDialogCommand : PagingExplorerCommand
    {
        private World mWorld = null;
        
        public ShowControlHandleDialogCommand(World world)
            : this() 
        {
            mWorld = world;
        }

        public ShowControlHandleDialogCommand()
        {
            Name = Resources.IdShowControlHandles;
            Description = Resources.IdShowControlHandles;
            Category = Resources.IdCommandsTools;
            ShortcutKeys = Keys.None;
        }

        /// <summary>
        /// Disabled with no universe or no worlds, and when the universe is selected while it holds
        /// two or more worlds; with exactly one world, selecting the universe is allowed.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (Project.Universe == null || Project.Universe.Worlds.Count == 0)
                {
                    return false;
                }

                if (SelectedEntityIsUniverse() && Project.Universe.Worlds.Count > 1)
                {
                    return false;
                }

                return true;
            }
        }

        public override void Execute()
        {
            base.Execute();
            if(!CanExecuteAlert)
            {
                return;
            }

            // A world looked up from the selection is cleared at the end so the next run looks it
            // up afresh, while a constructor-supplied world is kept.
            bool cleanWorld = false;

            if (mWorld == null)
            {
                mWorld = GetWorldOfSelectedEntity();
                cleanWorld = true;
            }

            if (mWorld != null)
            {
                var retrieveControlHandleConfigurationDialog = new ControlHandleConfigurationDialog {World = mWorld};
                retrieveControlHandleConfigurationDialog.ShowDialog();
            }
            else
            {
                MessageBox.Show(Resources.IdShowControlHandleFailSelectWorld, Resources.IdShowControlHandlesFailCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            if ( cleanWorld == true)
            {
                mWorld = null;
            }
        }
    }
}
