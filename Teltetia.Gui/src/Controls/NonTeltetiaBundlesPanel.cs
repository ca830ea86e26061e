/*
 * Edits a working list of non-Teltetia bundles for one World: copies of the world's bundles are
 * loaded into a grid, and the world is changed only when ApplyChanges is called. Bundle numbers
 * come from two pools, multicast and unicast/multiunicast, built in the constructor from
 * BundleAllocation. Each pool has a parallel list of in-use flags at the same indices, and adding,
 * duplicating, deleting or retyping a bundle claims or frees entries there. The toolbar button
 * states are derived from those flags and the grid's focus and selection, and each edit raises
 * Changing. ApplyChanges does not validate, so validated data needs PerformValidation to be called
 * first.
 */
namespace Teltetia.Gui.Controls
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Teltetia.BusinessLayer;
    using Teltetia.BusinessLayer.Clipboard;
    using Teltetia.BusinessLayer.Commands;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Gui.Services;
    using Teltetia.Network;
    using Teltetia.Resource;

    /// <summary>
    /// A control that offers access to the <see cref="NonTeltetiaBundle"/> objects in the system.
    /// </summary>
    public class NonTeltetiaBundlesPanel : UserControl
    {
        #region Private Member Variables...

        /// <summary>
        /// The World whose bundles are edited, either assigned through the World property or
        /// defaulted in OnLoad to the first world of the universe.
        /// </summary>
        private World world;
        /// <summary>
        /// Working copies of the bundles, bound directly to the grid. ApplyChanges hands these same
        /// objects to the world.
        /// </summary>
        private List<NonTeltetiaBundle> dataSource;
        /// <summary>
        /// Cloner used both when loading the world's bundles and when duplicating selected rows.
        /// </summary>
        private CopyNonTeltetiaBundle copyBundle;
        /// <summary>
        /// Enum/description pairs for CobraNetBundleTypes, filled in OnLoad and used by the type
        /// combo handlers to map display text back to enum values. Unlike the combo's items, it
        /// still contains Default.
        /// </summary>
        private IList bundleTypeTypeEnumList;
        /// <summary>
        /// In-use flag for each unicast pool number: the flag at index i belongs to the number at
        /// index i of unicastBundleNumbers, so both lists must keep the same length and order.
        /// </summary>
        private List<bool> isUnicastBundleNumberInUse;
        /// <summary>
        /// In-use flag for each multicast pool number, indexed in step with multicastBundleNumbers.
        /// </summary>
        private List<bool> isMulticastBundleNumberInUse;
        /// <summary>
        /// Bundle numbers that unicast and multiunicast bundles may take. This pool is shared by
        /// both types.
        /// </summary>
        private List<ushort> unicastBundleNumbers;
        /// <summary>
        /// Bundle numbers that multicast bundles may take, in the order produced by
        /// BundleAllocation's next-number walk.
        /// </summary>
        private List<ushort> multicastBundleNumbers;

        private MenuStrip menuStrip;
        private ToolStripLabel bundlesLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton newMulticastButton;
        private ToolStripButton deleteBundleButton;
        private ToolStripButton duplicateBundleButton;
        private GridControl bundleGrid;
        private GridView bundleGridView;
        private GridColumn bundleNumberColumn;
        private GridColumn channelCountColumn;
        private GridColumn bundleTypeColumn;
        private RepositoryItemComboBox bundleTypeComboBox;
        private RepositoryItemSpinEdit bundleNumberSpinEdit;
        private RepositoryItemComboBox channelCountComboBox;
        private ToolStripButton newUnicastButton;
        private GridColumn nameColumn;
        private RepositoryItemTextEdit nameTextEdit;
        private GridColumn descriptionColumn;
        private RepositoryItemTextEdit descriptionTextEdit;
        private IContainer components;

        #endregion

        #region NonTeltetiaBundlesPanel()

        /// <summary>
        /// Constructor
        /// </summary>
        public NonTeltetiaBundlesPanel()
        {
            // Must run first, because the grid and editors it creates are used by the following
            // lines.
            this.InitializeComponent();

            this.dataSource = new List<NonTeltetiaBundle>();
            // The grid binds to the List itself. List<T> raises no change notifications, so each
            // add, sort or clamp below is followed by RefreshDataSource.
            this.bundleGrid.DataSource = this.dataSource;

            this.copyBundle = new CopyNonTeltetiaBundle();

            // The pools are built here rather than in OnLoad so the Can* properties always have
            // lists to inspect, even before the control is loaded.
            this.GenerateBundleNumbersForUseInDialog();
        }

        #endregion

        #region EVENTS...

        /// <summary>
        /// Occurs when the <see cref="NonTeltetiaBundlesPanel"/> is changing
        /// </summary>
        public event EventHandler Changing;

        #endregion

        #region PROPERTIES...

        #region World

        /// <summary>
        /// Gets and sets the <see cref="World"/>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return this.world; }
            set
            {
                // A null assignment is ignored and the previous world is kept, so once set the
                // world can be replaced but not cleared.
                if (value != null)
                {
                    this.world = value;
                }
            }
        }

        #endregion

        #region CanAddUnicastBundle

        /// <summary>
        /// Gets whether a new <see cref="NonTeltetiaBundle"/> is allowed to be added.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddUnicastBundle
        {
            get
            {
                // True while at least one unicast number is still free. An empty pool gives
                // IndexOf of -1 and so false.
                if (this.isUnicastBundleNumberInUse.IndexOf(false) > -1)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region CanAddMulticastBundle

        /// <summary>
        /// Gets whether a new <see cref="NonTeltetiaBundle"/> is allowed to be added.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAddMulticastBundle
        {
            get
            {
                // True while at least one multicast number is still free, using the same test as
                // the unicast pool.
                if (this.isMulticastBundleNumberInUse.IndexOf(false) > -1)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region CanDeleteBundle

        /// <summary>
        /// Gets whether a <see cref="NonTeltetiaBundle"/> is allowed to be deleted.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteBundle
        {
            // Data rows have non-negative handles, so a negative focused handle means there is no
            // row to delete.
            get { return this.bundleGridView.FocusedRowHandle >= 0; }
        }

        #endregion

        #region CanDuplicateBundle

        /// <summary>
        /// Gets whether a <see cref="NonTeltetiaBundle"/> is allowed to be duplicated.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDuplicateBundle
        {
            get
            {
                // This only asks whether either pool has a free number. The duplicate handler
                // checks each selected row against its own type's pool.
                return (this.CanAddUnicastBundle || this.CanAddMulticastBundle) && this.bundleGridView.SelectedRowsCount > 0;
            }
        }

        #endregion

        #endregion

        #region PUBLIC METHODS...

        #region OnLoad(EventArgs e)

        /// <summary>
        /// Called after the control has been fully loaded.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/>that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipped at design time, so the designer never reaches Project.Universe, the image
            // service or the bundle data.
            if (!this.DesignMode)
            {
                // Each pair holds an enum value and its display text.
                this.bundleTypeTypeEnumList = EnumHelper.ToList(typeof(CobraNetBundleTypes));

                this.bundleTypeComboBox.Items.Clear();

                foreach (KeyValuePair<Enum, string> keyValuePair in this.bundleTypeTypeEnumList)
                {
                    // Default is kept out of the drop-down so it cannot be picked, but it stays in
                    // the pair list for mapping and display.
                    if ((CobraNetBundleTypes)keyValuePair.Key != CobraNetBundleTypes.Default)
                    {
                        this.bundleTypeComboBox.Items.Add(keyValuePair.Value);
                    }
                }

                this.channelCountComboBox.Items.Clear();

                // Eight drop-down rows show all eight channel counts without scrolling.
                this.channelCountComboBox.DropDownRows = 8;

                // Offers channel counts 1 through 8 as byte items.
                for (byte i = 1; i <= 8; ++i)
                {
                    this.channelCountComboBox.Items.Add(i);
                }

                this.newUnicastButton.Image = (Bitmap)ImageService.GetBitmap("new.bmp");
                this.newMulticastButton.Image = (Bitmap)ImageService.GetBitmap("new.bmp");
                this.deleteBundleButton.Image = (Bitmap)ImageService.GetBitmap("delete.bmp");
                this.duplicateBundleButton.Image = (Bitmap)ImageService.GetBitmap("copy.bmp");

                // Falls back to the first world when none was assigned. If the universe has no
                // worlds, world stays null and the grid stays empty.
                if (this.world == null)
                {
                    if (Project.Universe.Worlds.Count > 0)
                    {
                        this.world = Project.Universe.Worlds[0];
                    }
                }

                if (this.world != null)
                {
                    foreach (NonTeltetiaBundle nonTeltetiaBundle in this.world.NonTeltetiaBundles)
                    {
                        // Edits are made on copies, so the world's own bundles stay unchanged
                        // until ApplyChanges.
                        NonTeltetiaBundle copiedNonTeltetiaBundle = this.copyBundle.Copy(nonTeltetiaBundle);
                        copiedNonTeltetiaBundle.World = this.world;
                        this.dataSource.Add(copiedNonTeltetiaBundle);

                        // Marks each loaded number as taken in its pool. Any type other than
                        // Multicast, Default included, counts against the unicast pool.
                        if (nonTeltetiaBundle.Type == CobraNetBundleTypes.Multicast)
                        {
                            int index = this.multicastBundleNumbers.IndexOf(nonTeltetiaBundle.BundleNumber);

                            // A number that is not in the pool is left unmarked, but its bundle is
                            // still listed.
                            if (index > -1 && this.isMulticastBundleNumberInUse.Count > index)
                            {
                                this.isMulticastBundleNumberInUse[index] = true;
                            }
                        }
                        else
                        {
                            int index = this.unicastBundleNumbers.IndexOf(nonTeltetiaBundle.BundleNumber);

                            if (index > -1 && this.isUnicastBundleNumberInUse.Count > index)
                            {
                                this.isUnicastBundleNumberInUse[index] = true;
                            }
                        }
                    }

                    if (this.dataSource.Count > 0)
                    {
                        // Sorts ascending by bundle number. For example, numbers 300, 12 and 40
                        // are shown as 12, 40, 300.
                        this.dataSource.Sort((x, y) => x.BundleNumber.CompareTo(y.BundleNumber));
                        this.bundleGrid.RefreshDataSource();
                    }
                }
            }
        }

        #endregion

        #region FocusGridView()

        /// <summary>
        /// Focus the grid view
        /// </summary>
        public void FocusGridView()
        {
            // Moves focus to the first row and selects it.
            this.bundleGridView.Focus();
            this.bundleGridView.FocusedRowHandle = 0;
            this.bundleGridView.SelectRow(this.bundleGridView.FocusedRowHandle);
            // OnLoad does not set the buttons' enabled states, so this call gives them their first
            // values after loading.
            this.SetToolStripButtonStates();
        }

        #endregion

        #region ApplyChanges()

        /// <summary>
        /// Applies changes to the current <see cref="World"/>.
        /// </summary>
        public void ApplyChanges()
        {
            // The world receives the panel's own objects, not further copies, so the rows now
            // shown are the world's bundles.
            this.world.NonTeltetiaBundles.Clear();
            this.world.NonTeltetiaBundles.AddRange(this.dataSource);

            // The world's list is replaced before the config server is notified and the update
            // command runs, so both see the new bundles.
            Teltetia.Network.Services.ConfigServerService.ConfigChangeMade();

            var updateCoreCommand = new UpdateCoreCommand((UniverseEntity)null, true);

            updateCoreCommand.Execute();
        }

        #endregion

        #region PerformValidation()

        /// <summary>
        /// Performs validation on all <see cref="NonTeltetiaBundle"/> in the system.
        /// </summary>
        /// <returns>A <see cref="string"/> containing the error message found while performing validation on the <see cref="NonTeltetiaBundle"/>, <see cref="string.Empty"/> otherwise.</returns>
        public string PerformValidation()
        {
            // Commits any cell still being edited, so a just-typed name or number is included in
            // the checks.
            this.bundleGridView.CloseEditor();
            // Stays empty when every bundle passes or the list is empty.
            string returnValue = string.Empty;
            var bundles = new List<ushort>();

            foreach (NonTeltetiaBundle bundle in this.dataSource)
            {
                // Stops at the first problem, so only one message is returned even when several
                // bundles are faulty.
                if (string.IsNullOrEmpty(bundle.Name))
                {
                    returnValue = Resources.IdNonTeltetiaBundleNameMustNotBeBlank;
                    break;
                }

                // Uniqueness is checked across all types together. For example, numbers 12, 40, 12
                // report 12 when the third bundle is reached.
                if (bundles.Contains(bundle.BundleNumber))
                {
                    returnValue = string.Format(Resources.IdNonTeltetiaBundleMustBeUnique, bundle.BundleNumber);
                    break;
                }

                bundles.Add(bundle.BundleNumber);
            }

            return returnValue;
        }

        #endregion

        #region Dispose(bool disposing)

        /// <summary>
        /// Implements the Dispose method
        /// </summary>
        /// <param name="disposing">A <see cref="bool"/> flag specifing whether the object should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container exists only when designer components were added to it, so a
            // null check is needed.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region PRIVATE METHODS...

        #region SetToolStripButtonStates()

        /// <summary>
        /// Sets the state of the tool strip buttons based on the status of the current instance.
        /// </summary>
        private void SetToolStripButtonStates()
        {
            // Recomputed from the current pool flags, focus and selection each time an action
            // changes them.
            this.newUnicastButton.Enabled = this.CanAddUnicastBundle;
            this.newMulticastButton.Enabled = this.CanAddMulticastBundle;
            this.deleteBundleButton.Enabled = this.CanDeleteBundle;
            this.duplicateBundleButton.Enabled = this.CanDuplicateBundle;
        }

        #endregion

        #region CreateNewBundleNumber(CobraNetBundleTypes type)

        /// <summary>
        /// Returns an unused bundle number for use in assignment to an additional <see cref="NonTeltetiaBundle"/>.
        /// </summary>
        /// <param name="type">A <see cref="CobraNetBundleTypes"/> specifying whether tre new bundle number is for use by a multicast <see cref="NonTeltetiaBundle"/> or a unicast/multiunicast <see cref="NonTeltetiaBundle"/>.</param>
        /// <returns>An unused <see cref="ushort"/> containing a bundle number.</returns>
        private ushort CreateNewBundleNumber(CobraNetBundleTypes type)
        {
            // Stays 0 when the pool has no free number, and callers treat a result of 0 as
            // "nothing available".
            int result = 0;

            if (type == CobraNetBundleTypes.Multicast)
            {
                // Takes the lowest free index and marks it taken before returning. For example,
                // pool [5, 6, 7] with flags [true, false, false] yields 6, and the flags become
                // [true, true, false].
                int index = this.isMulticastBundleNumberInUse.IndexOf(false);

                if (index > -1)
                {
                    this.isMulticastBundleNumberInUse[index] = true;
                    result = this.multicastBundleNumbers[index];
                }
            }
            else
            {
                // Unicast and multiunicast requests both draw from the shared unicast pool.
                int index = this.isUnicastBundleNumberInUse.IndexOf(false);

                if (index > -1)
                {
                    this.isUnicastBundleNumberInUse[index] = true;
                    result = this.unicastBundleNumbers[index];
                }
            }

            // The cast cannot lose digits because every value assigned to result comes from a
            // ushort list.
            return (ushort)result;
        }

        #endregion

        #region ReleaseBundleNumber(NonTeltetiaBundle bundle)

        /// <summary>
        /// Releases a bundle number held by the specified <see cref="NonTeltetiaBundle"/>, making it availbale for re-use.
        /// </summary>
        /// <param name="bundle">The <see cref="NonTeltetiaBundle"/> whose bundle number is being released.</param>
        private void ReleaseBundleNumber(NonTeltetiaBundle bundle)
        {
            // Frees the number by clearing its flag in the pool of the bundle's current type.
            this.SetBundleNumberInUse(bundle, false);
        }

        /// <summary>
        /// Marks the bundle number held by the specified <see cref="NonTeltetiaBundle"/> as in use or free.
        /// </summary>
        /// <param name="bundle">The <see cref="NonTeltetiaBundle"/> whose bundle number is being marked.</param>
        /// <param name="inUse">Whether the number is in use.</param>
        private void SetBundleNumberInUse(NonTeltetiaBundle bundle, bool inUse)
        {
            // A null bundle is ignored, because callers pass the result of an "as" cast on grid
            // rows.
            if (bundle != null)
            {
                // The pool is chosen from the bundle's current Type. The number is marked in
                // the pool that matches the type at the moment of the call.
                if (bundle.Type == CobraNetBundleTypes.Multicast)
                {
                    // A number that is not in the pool gives -1, and no flag is touched.
                    int index = this.multicastBundleNumbers.IndexOf(bundle.BundleNumber);

                    if (index > -1 && this.isMulticastBundleNumberInUse.Count > index)
                    {
                        this.isMulticastBundleNumberInUse[index] = inUse;
                    }
                }
                else
                {
                    int index = this.unicastBundleNumbers.IndexOf(bundle.BundleNumber);

                    if (index > -1 && this.isUnicastBundleNumberInUse.Count > index)
                    {
                        this.isUnicastBundleNumberInUse[index] = inUse;
                    }
                }
            }
        }

        #endregion

        #region UpdateBundleNumberSpinEditValueRange()

        /// <summary>
        /// Updates the bundle number spin edit range to agree with the system.
        /// </summary>
        private void UpdateBundleNumberSpinEditValueRange()
        {
            // A null result, when no data row is focused, leaves the editor range unchanged.
            NonTeltetiaBundle bundle = this.bundleGridView.GetFocusedRow() as NonTeltetiaBundle;

            if (bundle != null)
            {
                // Each pool's range ends are taken as its first and last entries. Default and any
                // other type leave the range from the previous call in place, and the clamp below
                // still applies to it.
                switch (bundle.Type)
                {
                    case CobraNetBundleTypes.Multicast:
                        this.bundleNumberSpinEdit.MinValue = this.multicastBundleNumbers[0];
                        this.bundleNumberSpinEdit.MaxValue = this.multicastBundleNumbers[this.multicastBundleNumbers.Count - 1];
                        break;
                    case CobraNetBundleTypes.Unicast:
                    case CobraNetBundleTypes.MultiUnicast:
                        this.bundleNumberSpinEdit.MinValue = this.unicastBundleNumbers[0];
                        this.bundleNumberSpinEdit.MaxValue = this.unicastBundleNumbers[this.unicastBundleNumbers.Count - 1];
                        break;
                }

                // The focused bundle's number is clamped into the new range. For example, if the
                // range is 10..20, a number of 5 becomes 10 and a number of 30 becomes 20. The
                // type-change handler marks a clamped number in the pool of the new type.
                if (bundle.BundleNumber < this.bundleNumberSpinEdit.MinValue)
                {
                    // The number is written straight to the bundle object, and no in-use flags are
                    // updated here.
                    bundle.BundleNumber = (ushort)this.bundleNumberSpinEdit.MinValue;
                }
                else if (bundle.BundleNumber > this.bundleNumberSpinEdit.MaxValue)
                {
                    bundle.BundleNumber = (ushort)this.bundleNumberSpinEdit.MaxValue;
                }

                // Refreshes the bound grid so a clamped number appears at once.
                this.bundleGrid.RefreshDataSource();
            }
        }

        #endregion

        #region GenerateBundleNumbersForUseInDialog()

        /// <summary>
        /// Generate the bundle numbers for use in this dialog.
        /// </summary>
        private void GenerateBundleNumbersForUseInDialog()
        {
            // The multicast pool is built by following the next-number chain from the first number
            // until the chain returns to it. For example, a first number of 5 with a chain 6, 7, 5
            // gives [5, 6, 7].
            this.multicastBundleNumbers = new List<ushort>();
            ushort firstUShort = BundleAllocation.GetFirstMulticastBundleAvilableForNonTeltetiaDevices();
            this.multicastBundleNumbers.Add(firstUShort);

            for (ushort count = BundleAllocation.GetNextMulticastBundleAvilableForNonTeltetiaDevices(firstUShort); count != firstUShort; count = BundleAllocation.GetNextMulticastBundleAvilableForNonTeltetiaDevices(count))
            {
                this.multicastBundleNumbers.Add(count);
            }

            // A new bool array is all false, so every number starts free. OnLoad then marks the
            // numbers of the loaded bundles.
            this.isMulticastBundleNumberInUse = new List<bool>(new bool[this.multicastBundleNumbers.Count]);

            // The unicast pool is taken from BundleAllocation as returned, and a flag list of the
            // same length is built for it.
            this.unicastBundleNumbers = BundleAllocation.GetUnicastAndMultiUnicastBundlesAvailableForNonTeltetiaDevices();
            this.isUnicastBundleNumberInUse = new List<bool>(new bool[this.unicastBundleNumbers.Count]);
        }

        #endregion

        #region OnChanging()

        /// <summary>
        /// Raises the <see cref="Changing"/> event.
        /// </summary>
        private void OnChanging()
        {
            // With no subscribers the event is null, so nothing is raised.
            if (this.Changing != null)
            {
                this.Changing(this, new EventArgs());
            }
        }

        #endregion

        #region OnAddNewBundleButtonClicked(object sender, EventArgs e)

        /// <summary>
        /// Handles the <see cref="ToolStripButton"/> add click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddNewBundleButtonClicked(object sender, EventArgs e)
        {
            // Commits a pending cell edit before the list changes underneath the editor.
            this.bundleGridView.CloseEditor();

            // Any sender other than the multicast button, including the unicast button, creates a
            // unicast bundle.
            CobraNetBundleTypes type = CobraNetBundleTypes.Unicast;

            if (sender == this.newMulticastButton)
            {
                type = CobraNetBundleTypes.Multicast;
            }

            // The number is claimed before the bundle exists. A result of 0 means the pool is
            // full, and nothing is added.
            var bundleNumber = this.CreateNewBundleNumber(type);

            if (bundleNumber > 0)
            {
                // For number 12, the default name is the bundle resource text, a space and 12.
                NonTeltetiaBundle nonTeltetiaBundle = Manager.NonTeltetiaCobraNetDeviceManager.CreateBundle(type);
                nonTeltetiaBundle.World = this.world;
                nonTeltetiaBundle.Name = string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.IdNonTeltetiaBundle, bundleNumber);
                nonTeltetiaBundle.BundleNumber = bundleNumber;
                this.dataSource.Add(nonTeltetiaBundle);
                this.bundleGrid.RefreshDataSource();

                // The new bundle is last in the list, so its row handle comes from the last index.
                // Only that row ends up focused and selected.
                var rowHandle = this.bundleGridView.GetRowHandle(this.dataSource.Count - 1);
                this.bundleGridView.ClearSelection();
                this.bundleGridView.FocusedRowHandle = rowHandle;
                this.bundleGridView.SelectRow(this.bundleGridView.FocusedRowHandle);

                this.SetToolStripButtonStates();
                this.OnChanging();
            }
        }

        #endregion

        #region OnDeleteBundleButtonClicked(object sender, EventArgs e)

        /// <summary>
        /// Handles the <see cref="ToolStripButton"/> delete click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteBundleButtonClicked(object sender, EventArgs e)
        {
            // Commits a pending cell edit so the row being deleted is not left with an open
            // editor.
            this.bundleGridView.CloseEditor();

            // Remembers the first removed row position, so focus can return near where the
            // deletion happened.
            int index = 0;

            if (this.bundleGridView.SelectedRowsCount > 0)
            {
                // Each selected row's number is freed before the rows are deleted, while the row
                // objects can still be read.
                var selectedRows = this.bundleGridView.GetSelectedRows();
                index = selectedRows[0];

                foreach (var row in selectedRows)
                {
                    var nonTeltetiaBundle = this.bundleGridView.GetRow(row) as NonTeltetiaBundle;
                    this.ReleaseBundleNumber(nonTeltetiaBundle);
                }

                // Deleting through the view removes the rows from the bound dataSource.
                this.bundleGridView.DeleteSelectedRows();
            }
            else if (this.bundleGridView.FocusedRowHandle >= 0)
            {
                // With no selection, the focused row alone is deleted.
                index = this.bundleGridView.FocusedRowHandle;

                var nonTeltetiaBundle = this.bundleGridView.GetRow(this.bundleGridView.FocusedRowHandle) as NonTeltetiaBundle;
                this.ReleaseBundleNumber(nonTeltetiaBundle);

                this.bundleGridView.DeleteRow(this.bundleGridView.FocusedRowHandle);
            }

            // Refocuses at the remembered position, pulled back to the last row if needed. For
            // example, with rows 0 to 4, deleting rows 3 and 4 leaves three rows, so index 3
            // becomes 2.
            if (this.bundleGridView.RowCount > 0)
            {
                if (index >= this.bundleGridView.RowCount)
                {
                    index = this.bundleGridView.RowCount - 1;
                }

                this.bundleGridView.FocusedRowHandle = index;
                this.bundleGridView.SelectRow(this.bundleGridView.FocusedRowHandle);
            }

            // The freed numbers can re-enable the add buttons, so the button states are
            // recomputed.
            this.SetToolStripButtonStates();
            this.OnChanging();
        }

        #endregion

        #region OnDuplicateBundleButtonClicked(object sender, EventArgs e)

        /// <summary>
        /// Handles the <see cref="ToolStripButton"/> duplicate click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDuplicateBundleButtonClicked(object sender, EventArgs e)
        {
            // Commits a pending edit so the copies carry the latest values.
            this.bundleGridView.CloseEditor();

            if (this.bundleGridView.SelectedRowsCount > 0)
            {
                var selectedRows = this.bundleGridView.GetSelectedRows();

                foreach (var row in selectedRows)
                {
                    // Each selected row is checked against its own type's pool, so rows whose pool
                    // is full are skipped. A Default-typed row matches neither branch and is never
                    // copied.
                    bool duplicate = false;
                    var nonTeltetiaBundle = this.bundleGridView.GetRow(row) as NonTeltetiaBundle;

                    if ((nonTeltetiaBundle.Type == CobraNetBundleTypes.Unicast) ||
                        (nonTeltetiaBundle.Type == CobraNetBundleTypes.MultiUnicast))
                    {
                        duplicate = this.CanAddUnicastBundle;
                    }
                    else if (nonTeltetiaBundle.Type == CobraNetBundleTypes.Multicast)
                    {
                        duplicate = this.CanAddMulticastBundle;
                    }

                    if (duplicate)
                    {
                        // Claims the next free number in the source row's pool. A result of 0
                        // skips this row.
                        var bundleNumber = this.CreateNewBundleNumber(nonTeltetiaBundle.Type);

                        if (bundleNumber > 0)
                        {
                            // The copy keeps the source's world and receives the newly claimed
                            // number.
                            var copyNonTeltetiaBundle = this.copyBundle.Copy(nonTeltetiaBundle);
                            copyNonTeltetiaBundle.World = nonTeltetiaBundle.World;
                            copyNonTeltetiaBundle.BundleNumber = bundleNumber;
                            this.dataSource.Add(copyNonTeltetiaBundle);
                        }
                    }
                }

                // The grid is refreshed once after the loop and scrolled to the last row, which is
                // the last copy if any were made. The selection is left unchanged.
                this.bundleGrid.RefreshDataSource();
                this.bundleGridView.MakeRowVisible(this.dataSource.Count - 1);
                this.SetToolStripButtonStates();
                this.OnChanging();
            }
        }

        #endregion

        #region OnBundleTypeComboBoxEditValueChanging(object sender, ChangingEventArgs e)

        /// <summary>
        /// When the edit value is about to change, replaces the incoming display text with its enumeration value.
        /// </summary>
        /// <param name="sender">The <see cref="BaseEdit"/> control that raised the event.</param>
        /// <param name="e">A <see cref="ChangingEventArgs"/> that contains the event data.</param>
        private void OnBundleTypeComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            // The combo holds description strings, so the chosen text is swapped for its enum
            // value before it reaches the bundle's Type. Text with no matching pair passes through
            // unchanged.
            foreach (KeyValuePair<Enum, string> pair in this.bundleTypeTypeEnumList)
            {
                if (pair.Value.Equals(e.NewValue))
                {
                    e.NewValue = pair.Key;
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="GridView"/> bundle type combo box edit value changed event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        private void OnBundleTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            // The number is released from the pool of the old type before the new Type is posted.
            NonTeltetiaBundle bundle = this.bundleGridView.GetFocusedRow() as NonTeltetiaBundle;
            this.ReleaseBundleNumber(bundle);

            // PostEditor writes the new Type into the bundle, and the range update reads that
            // Type, so this order matters. For example, if a unicast bundle numbered 12 becomes
            // multicast and the multicast pool ran from 300 to 400, 12 is freed in the unicast
            // pool, clamped to 300, and 300 is then marked in the multicast pool.
            this.bundleGridView.PostEditor();
            this.UpdateBundleNumberSpinEditValueRange();

            // The (possibly clamped) number is marked in the pool of the new type.
            this.SetBundleNumberInUse(bundle, true);
            // The pools have changed, so the add and duplicate buttons may need new states.
            this.SetToolStripButtonStates();
            this.OnChanging();
        }

        /// <summary>
        /// Occurs when the repository item combo box needs to have its custom text displayed.
        /// </summary>
        /// <param name="sender">The repository item combo box that raised the event.</param>
        /// <param name="e">The <see cref="CustomDisplayTextEventArgs"/>that contains the event data.</param>
        private void OnBundleTypeComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Shows the description for enum values. Any other value keeps its default display
            // text.
            if (e.Value is CobraNetBundleTypes)
            {
                e.DisplayText = EnumHelper.GetDescription((CobraNetBundleTypes)e.Value);
            }
        }

        #endregion

        #region OnGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)

        /// <summary>
        /// Handles the <see cref="GridView"/> selection changed event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The <see cref="DevExpress.Data.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnGridViewSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Keeps the number editor's limits matched to the type of the newly focused row. This
            // can also clamp that row's number.
            this.UpdateBundleNumberSpinEditValueRange();
        }

        #endregion

        #region OnGridViewKeyDown(object sender, KeyEventArgs e)

        /// <summary>
        /// Handles the <see cref="GridView"/> key down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridViewKeyDown(object sender, KeyEventArgs e)
        {
            // Only acts when no cell editor is open, so Delete and Escape keep their usual meaning
            // inside an editor.
            if (!this.bundleGridView.IsEditing)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // Routes through the delete button so the key uses the same handler as a
                    // toolbar click.
                    this.deleteBundleButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Clears the selection but not the focus, so a later delete falls back to the
                    // focused row.
                    this.bundleGridView.ClearSelection();
                }
            }
        }

        #endregion

        #region OnGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)

        /// <summary>
        /// Handles the dta grid cell value changing event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">An <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void OnGridViewCellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Raised while a cell value is still being edited, before it is posted, so subscribers
            // learn of an edit as it starts.
            this.OnChanging();
        }

        #endregion

        #region InitializeComponent()

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.bundlesLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newUnicastButton = new System.Windows.Forms.ToolStripButton();
            this.newMulticastButton = new System.Windows.Forms.ToolStripButton();
            this.deleteBundleButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateBundleButton = new System.Windows.Forms.ToolStripButton();
            this.bundleGrid = new DevExpress.XtraGrid.GridControl();
            this.bundleGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bundleNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bundleNumberSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.channelCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.channelCountComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bundleTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bundleTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bundleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bundleGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bundleNumberSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelCountComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bundleTypeComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bundlesLabel,
            this.toolStripSeparator1,
            this.newUnicastButton,
            this.newMulticastButton,
            this.deleteBundleButton,
            this.duplicateBundleButton});
            this.menuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.menuStrip.Size = new System.Drawing.Size(657, 27);
            this.menuStrip.TabIndex = 5;
            this.menuStrip.TabStop = true;
            this.menuStrip.Text = "toolStrip1";
            // 
            // bundlesLabel
            // 
            this.bundlesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.bundlesLabel.Name = "bundlesLabel";
            this.bundlesLabel.Size = new System.Drawing.Size(114, 20);
            this.bundlesLabel.Text = "IdNonTeltetiaBundles";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // newUnicastButton
            // 
            this.newUnicastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newUnicastButton.Name = "newUnicastButton";
            this.newUnicastButton.Size = new System.Drawing.Size(84, 20);
            this.newUnicastButton.Text = "IdNewUnicast";
            this.newUnicastButton.Click += this.OnAddNewBundleButtonClicked;
            // 
            // newMulticastButton
            // 
            this.newMulticastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newMulticastButton.Name = "newMulticastButton";
            this.newMulticastButton.Size = new System.Drawing.Size(94, 20);
            this.newMulticastButton.Text = "IdNewMulticast";
            this.newMulticastButton.Click += this.OnAddNewBundleButtonClicked;
            // 
            // deleteBundleButton
            // 
            this.deleteBundleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteBundleButton.Name = "deleteBundleButton";
            this.deleteBundleButton.Size = new System.Drawing.Size(54, 20);
            this.deleteBundleButton.Text = "IdDelete";
            this.deleteBundleButton.Click += this.OnDeleteBundleButtonClicked;
            // 
            // duplicateBundleButton
            // 
            this.duplicateBundleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateBundleButton.Name = "duplicateBundleButton";
            this.duplicateBundleButton.Size = new System.Drawing.Size(71, 20);
            this.duplicateBundleButton.Text = "IdDuplicate";
            this.duplicateBundleButton.Click += this.OnDuplicateBundleButtonClicked;
            // 
            // bundleGrid
            // 
            this.bundleGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bundleGrid.Location = new System.Drawing.Point(0, 27);
            this.bundleGrid.MainView = this.bundleGridView;
            this.bundleGrid.Name = "bundleGrid";
            this.bundleGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.bundleTypeComboBox,
            this.bundleNumberSpinEdit,
            this.channelCountComboBox,
            this.nameTextEdit,
            this.descriptionTextEdit});
            this.bundleGrid.Size = new System.Drawing.Size(657, 386);
            this.bundleGrid.TabIndex = 6;
            this.bundleGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bundleGridView});
            // 
            // bundleGridView
            // 
            this.bundleGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.descriptionColumn,
            this.bundleNumberColumn,
            this.channelCountColumn,
            this.bundleTypeColumn});
            this.bundleGridView.GridControl = this.bundleGrid;
            this.bundleGridView.Name = "bundleGridView";
            this.bundleGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.bundleGridView.OptionsCustomization.AllowColumnMoving = false;
            this.bundleGridView.OptionsCustomization.AllowFilter = false;
            this.bundleGridView.OptionsCustomization.AllowGroup = false;
            this.bundleGridView.OptionsMenu.EnableColumnMenu = false;
            this.bundleGridView.OptionsSelection.MultiSelect = true;
            this.bundleGridView.OptionsView.ShowDetailButtons = false;
            this.bundleGridView.OptionsView.ShowGroupPanel = false;
            this.bundleGridView.OptionsView.ShowIndicator = false;
            this.bundleGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.bundleGridView.SelectionChanged += this.OnGridViewSelectionChanged;
            this.bundleGridView.CellValueChanging += this.OnGridViewCellValueChanging;
            this.bundleGridView.KeyDown += this.OnGridViewKeyDown;
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = "IdName";
            this.nameColumn.ColumnEdit = this.nameTextEdit;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 178;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.AutoHeight = false;
            this.nameTextEdit.MaxLength = 50;
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = "IdDescription";
            this.descriptionColumn.ColumnEdit = this.descriptionTextEdit;
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 1;
            this.descriptionColumn.Width = 175;
            // 
            // descriptionTextEdit
            // 
            this.descriptionTextEdit.AutoHeight = false;
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "descriptionTextEdit";
            // 
            // bundleNumberColumn
            // 
            this.bundleNumberColumn.AppearanceCell.Options.UseTextOptions = true;
            this.bundleNumberColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bundleNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.bundleNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bundleNumberColumn.Caption = "IdBundleNumber";
            this.bundleNumberColumn.ColumnEdit = this.bundleNumberSpinEdit;
            this.bundleNumberColumn.FieldName = "BundleNumber";
            this.bundleNumberColumn.Name = "bundleNumberColumn";
            this.bundleNumberColumn.Visible = true;
            this.bundleNumberColumn.VisibleIndex = 2;
            this.bundleNumberColumn.Width = 99;
            // 
            // bundleNumberSpinEdit
            // 
            this.bundleNumberSpinEdit.AutoHeight = false;
            this.bundleNumberSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bundleNumberSpinEdit.IsFloatValue = false;
            this.bundleNumberSpinEdit.Mask.EditMask = "d";
            this.bundleNumberSpinEdit.Name = "bundleNumberSpinEdit";
            // 
            // channelCountColumn
            // 
            this.channelCountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.channelCountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.channelCountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.channelCountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.channelCountColumn.Caption = "IdBundleSize";
            this.channelCountColumn.ColumnEdit = this.channelCountComboBox;
            this.channelCountColumn.FieldName = "ChannelCount";
            this.channelCountColumn.Name = "channelCountColumn";
            this.channelCountColumn.Visible = true;
            this.channelCountColumn.VisibleIndex = 3;
            this.channelCountColumn.Width = 100;
            // 
            // channelCountComboBox
            // 
            this.channelCountComboBox.AutoHeight = false;
            this.channelCountComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.channelCountComboBox.Name = "channelCountComboBox";
            this.channelCountComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // bundleTypeColumn
            // 
            this.bundleTypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.bundleTypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bundleTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.bundleTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bundleTypeColumn.Caption = "IdBundleType";
            this.bundleTypeColumn.ColumnEdit = this.bundleTypeComboBox;
            this.bundleTypeColumn.FieldName = "Type";
            this.bundleTypeColumn.Name = "bundleTypeColumn";
            this.bundleTypeColumn.Visible = true;
            this.bundleTypeColumn.VisibleIndex = 4;
            this.bundleTypeColumn.Width = 103;
            // 
            // bundleTypeComboBox
            // 
            this.bundleTypeComboBox.AutoHeight = false;
            this.bundleTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bundleTypeComboBox.Name = "bundleTypeComboBox";
            this.bundleTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.bundleTypeComboBox.EditValueChanged += this.OnBundleTypeComboBoxEditValueChanged;
            this.bundleTypeComboBox.EditValueChanging += this.OnBundleTypeComboBoxEditValueChanging;
            this.bundleTypeComboBox.CustomDisplayText += this.OnBundleTypeComboBoxCustomDisplayText;
            // 
            // NonTeltetiaBundlesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bundleGrid);
            this.Controls.Add(this.menuStrip);
            this.Name = "NonTeltetiaBundlesPanel";
            this.Size = new System.Drawing.Size(657, 413);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bundleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bundleGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bundleNumberSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelCountComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bundleTypeComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
