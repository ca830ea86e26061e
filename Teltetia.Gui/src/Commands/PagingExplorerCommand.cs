/*
 * Abstract base for commands that act on the node selected in the main window's tree list. Every
 * helper reads MainTreeListController.SelectedNodeEntity at the moment it is called and casts it,
 * so results always follow the current selection. Enabled requires a selection that is not the
 * Universe node. GetWorldOfSelectedEntity maps a selected universe, world or hardware device to a
 * World.
 */
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Gui.Main;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public abstract class PagingExplorerCommand : SecureCommand
    {
        public PagingExplorerCommand()
        {
            Category = Resources.IdCommandsPagingExplorer;
        }

        public override bool Enabled
        {
            get { return MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity != null && SelectedEntityIsUniverse() == false; }
        }

        /// <summary>
        /// Resolves a World from the selection. A Universe gives its first World, a World gives
        /// itself, and a HardwareDevice gives its World. A Universe with no worlds, any other
        /// entity type, or no selection gives null.
        /// </summary>
        public static World GetWorldOfSelectedEntity()
        {
            UniverseEntity uniEntity = MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity;

            if (uniEntity != null)
            {
                // Check if the selected entity is a Universe.
                Universe universe = uniEntity as Universe;
                if (universe != null)
                {
                    if (universe.Worlds.Count > 0)
                    {
                        return universe.Worlds[0];
                    }
                }
                else
                {
                    // Check if the selected entity is a World
                    World world = uniEntity as World;
                    if (world != null)
                        return world;
                    else
                    {
                        HardwareDevice hardwareDevice = uniEntity as HardwareDevice;
                        if (hardwareDevice != null)
                            return hardwareDevice.World;
                    }
                }
            }

            return null;
        }

        protected static UniverseEntity GetParentOfSelectedEntity()
        {
            return MainWindowView.MainWindow.MainTreeListController.SelectedNodeParentEntity;
        }

        protected bool SelectedEntityIsWorld()
        {
            return GetSelectedEntity<World>() != null;
        }

        protected bool SelectedEntityIsUniverse()
        {
            return GetSelectedEntity<Universe>() != null;
        }

        protected static bool SelectedEntityIs<T>() where T : UniverseEntity
        {
            return GetSelectedEntity<T>() != null;
        }

        /// <summary>
        /// Uses 'as', so a selection of another type, or no selection, yields null instead of
        /// throwing. The SelectedEntityIs helpers rely on that null.
        /// </summary>
        protected static T GetSelectedEntity<T>() where T : UniverseEntity
        {
            return MainWindowView.MainWindow.MainTreeListController.SelectedNodeEntity as T;
        }
    }
}
