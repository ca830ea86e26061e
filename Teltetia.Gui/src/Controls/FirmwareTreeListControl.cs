/*
 * Hosts a DevExpress TreeList, docked to fill the control, whose seven columns and three cell
 * editors are built by InitializeComponent in the designer part of this class. The constructor
 * builds that layout first, then LayoutControl applies resource strings to the control and adds
 * one more, bare editor to the tree list. The properties hand out the tree list, its columns and
 * its editors so outside code can work with them directly. All of these properties except
 * ItemColumnVisible are hidden from the designer's property grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using Teltetia.Gui.Services;
using DevExpress.XtraTreeList;

namespace Teltetia.Gui.Controls
{
    public partial class FirmwareTreeListControl : UserControl
    {
        #region Members
        /// <summary>
        /// Bare editor created in LayoutControl; it stays null until the constructor has run.
        /// </summary>
        private RepositoryItem emptyEditor;
        #endregion

        #region Instanciation
        public FirmwareTreeListControl()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it adds to treeList, which only exists
            // once InitializeComponent has created it.
            this.LayoutControl();
        }
        #endregion

        #region  Properties
        [Browsable(false)]
        public TreeList TreeList
        {
            get
            {
                return this.treeList;
            }
        }

        [Browsable(false)]
        public TreeListColumn ItemColumn
        {
            get
            {
                return this.itemColumn;
            }
        }

        [Browsable(false)]
        public TreeListColumn IdColumn
        {
            get
            {
                return this.idColumn;
            }
        }

        [Browsable(false)]
        public TreeListColumn DeviceTypeColumn
        {
            get
            {
                return this.deviceTypeColumn;
            }
        }

        [Browsable(false)]
        public TreeListColumn ConfigurationStatusColumn
        {
            get
            {
                return this.configurationStatusColumn;
            }
        }

        [Browsable(false)]
        public TreeListColumn FirmwareVersionColumn
        {
            get
            {
                return this.firmwareVersionColumn;
            }
        }

        [Browsable(false)]
        public TreeListColumn SelectedFirmwareVersionColumn
        {
            get
            {
                return this.selectedFirmwareVersionColumn;
            }
        }

        [Browsable(false)]
        public TreeListColumn ProgressColumn
        {
            get
            {
                return this.progressColumn;
            }
        }

        /// <summary>
        /// The only editor here that is not created by the designer code.
        /// </summary>
        [Browsable(false)]
        public RepositoryItem EmptyEditor
        {
            get
            {
                return this.emptyEditor;
            }
        }

        /// <summary>
        /// No designer column uses this read-only text editor, unlike firmwareComboBox, which is
        /// the editor of the selected-firmware column.
        /// </summary>
        [Browsable(false)]
        public RepositoryItemTextEdit ProgressTextEdit
        {
            get
            {
                return this.repositoryItemTextEdit;
            }
        }

        [Browsable(false)]
        public RepositoryItemProgressBar ProgressBar
        {
            get
            {
                return this.progressBar;
            }
        }

        [Browsable(false)]
        public RepositoryItemComboBox FirmwareComboBox
        {
            get
            {
                return this.firmwareComboBox;
            }
        }

        /// <summary>
        /// Left browsable so it shows in the designer's property grid; it reads and writes
        /// itemColumn.Visible directly.
        /// </summary>
        public bool ItemColumnVisible
        {
            get
            {
                return this.itemColumn.Visible;
            }
            set
            {
                this.itemColumn.Visible = value;
            }
        }
        #endregion

        #region Private methodes
        private void LayoutControl()
        {
            ResourceService.SetResourceStrings(this);
            // Added to the tree list's own repository, next to the progress bar, combo box and
            // text editor.
            this.emptyEditor = new RepositoryItem();
            this.treeList.RepositoryItems.Add(this.emptyEditor);
        }
        #endregion
    }
}
