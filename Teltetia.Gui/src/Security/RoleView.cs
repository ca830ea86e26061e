/*
 * Lists the workgroup's roles and hosts New, Edit and Delete toolbar buttons. The constructor
 * builds the controls, then CreateWindow binds each button to a command object that is handed this
 * view, and sets the list up as a single full-width details column. LoadRoles refills the list
 * from BusinessLayer.Workgroup.Roles while keeping the selection by position. Activating an item
 * runs the same open command as the Edit button.
 */
using System;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Security
{
    public partial class RoleView : BaseWindowView
    {
        private ToolStrip toolStrip1;
        private Teltetia.Gui.Menu.ToolStripButtonEx btnNew;
        private Teltetia.Gui.Menu.ToolStripButtonEx btnOpen;
        private Teltetia.Gui.Menu.ToolStripButtonEx btnDelete;
        private ListView lvRoles;

        internal ListView ListView { get { return lvRoles; } }

        public RoleView()
        {
            InitializeComponent();
            CreateWindow();
        }

        /// <summary>
        /// Remembers the index of the first selected item (0 when none), refills the list, then
        /// clamps the index. For example, with index 4 selected and a refill of 4 items, the index
        /// becomes 3 and item 3 is selected. An empty list selects nothing.
        /// </summary>
        public void LoadRoles()
        {
            int selectedIndex = 0;
            if (lvRoles.SelectedItems != null && lvRoles.SelectedItems.Count > 0) selectedIndex = lvRoles.SelectedItems[0].Index;

            lvRoles.Items.Clear();

            foreach (Role role in BusinessLayer.Workgroup.Roles)
            {
                lvRoles.Items.Add(new RoleItem(role));
            }

            if (lvRoles.Items.Count > 0 && selectedIndex >= lvRoles.Items.Count) selectedIndex = lvRoles.Items.Count - 1;

            if (lvRoles.Items.Count > 0 && lvRoles.Items.Count >= selectedIndex)
                lvRoles.Items[selectedIndex].Selected = true;

            // Assigning the 16x16 image list is what lets each RoleItem's ImageIndex show an icon.
            lvRoles.SmallImageList = ImageService.ImageList16x16;
        }

        /// <summary>
        /// For each button, the tool tip takes the Text the button has after AssignCommand, and
        /// only then is Text replaced with the Resources string, so the order of these steps
        /// matters.
        /// </summary>
        private void CreateWindow()
        {
            AddSecurityRoleCommand newRoleCommand = new AddSecurityRoleCommand();
            newRoleCommand.RoleView = this;
            ToolStripService.AssignCommand(btnNew, newRoleCommand);
            btnNew.ToolTipText = btnNew.Text;
            btnNew.Text = Resources.IdNew;

            OpenSecurityRoleCommand openRoleCommand = new OpenSecurityRoleCommand();
            openRoleCommand.RoleView = this;
            ToolStripService.AssignCommand(btnOpen, openRoleCommand);
            btnOpen.ToolTipText = btnOpen.Text;
            btnOpen.Text = Resources.IdEdit;

            DeleteSecurityRoleCommand deleteRoleCommand = new DeleteSecurityRoleCommand();
            deleteRoleCommand.RoleView = this;
            ToolStripService.AssignCommand(btnDelete, deleteRoleCommand);
            btnDelete.ToolTipText = btnDelete.Text;
            btnDelete.Text = Resources.IdDelete;

            lvRoles.Columns.Add(Resources.IdRoles);
            lvRoles.View = View.Details;
            lvRoles.FullRowSelect = true;
            lvRoles.Dock = DockStyle.Fill;
            lvRoles.SizeChanged += new EventHandler(OnListViewSizeChanged);
            OnListViewSizeChanged(null, null);  // Call to size the column, this is a hack because the SizeChange event handler is not being called when initializing
        }

        /// <summary>
        /// Sizes the single column to the list width minus the vertical scroll bar and an 8-pixel
        /// left margin. For example, a 453-pixel list with a 17-pixel scroll bar gives a 428-pixel
        /// column.
        /// </summary>
        private void OnListViewSizeChanged(object sender, EventArgs e)
        {
            const int leftBorderOfListVeiw = 8; // This is approximately how much space is allocated on the left hand side of our list view, when we make our column width, we need to account for that.
            lvRoles.Columns[0].Width = lvRoles.Width
                                     - SystemInformation.VerticalScrollBarWidth
                                     - leftBorderOfListVeiw;
        }

        /// <summary>
        /// A new command is created on each activation. RoleView is set and Execute runs only when
        /// CanExecuteAlert allows it.
        /// </summary>
        private void lvRoles_ItemActivate(object sender, EventArgs e)
        {
            OpenSecurityRoleCommand cmd = new OpenSecurityRoleCommand();
            if (cmd.CanExecuteAlert)
            {
                cmd.RoleView = this;
                cmd.Execute();
            }
        }
    }
}
