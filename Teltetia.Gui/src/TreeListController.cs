using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using System.Timers;
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Gui.Controls;
using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Gui.Models;
using DevExpress.XtraEditors;
using Teltetia.Resource;

namespace Teltetia.Gui
{
    /// <summary>
    /// Base class for the tree-table family of controllers.
    /// </summary>
    public class TreeListController : Controller
    {
        /// <summary>
        /// Returns this controller's view, typed to a TreeList.
        /// This is only used internally by subclasses for convenient typed access.
        /// </summary>
        protected TreeList TreeList
        {
            // Returns null if view was replaced by something that is not a TreeList.
            get { return view as TreeList; }
            set { view = value; }
        }

        //
        // Construction
        //

        /// <summary>
        /// Initializes a TreeListController with the specified tree list.
        /// </summary>
        public TreeListController(TreeList treeList)
            : base(treeList)
        {
            // Refreshes for this tree list are throttled to 50 ms.
            viewUpdateManager = new TreeListUpdateManager(treeList, 50);
        }

        //
        // UI Events
        //

        /// <summary>
        /// Activate the UI in this controller.
        /// </summary>
        protected override void Activate()
        {
            // Kept as an override so subclasses can call base.Activate through this level.
            base.Activate();
        }

        /// <summary>
        /// Deactivate the UI in this controller.
        /// </summary>
        protected override void Deactivate()
        {
            base.Deactivate();
        }
    }
}
