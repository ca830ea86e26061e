/*
 * Drives an amplifier output-channel editor built from two DevExpress grids that are bound to one
 * shared list of AmplifierOutputChannel objects. The upper grid edits per-channel settings such as
 * failover, name, type, element, power, impedance, level and priority, and the lower grid edits
 * zone, emergency zone, ANC and CobraNet assignment. SetControlDetail must run before anything
 * else: it stores the world, device and failover mode, fills the combo lists that depend on them,
 * binds both grids and picks which leading column the lower grid shows. The failover mode decides,
 * through NetworkedAmplifierProcessorManager, which rows are failover rows; those rows get a blank
 * editor above and are filtered out below. The lower grid's filter shows one row per group or
 * multiway type and records each type in chanelTypeAssignmentList as it goes, so every path that
 * refreshes the lower grid clears that list first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;
using TextBox=System.Windows.Forms.TextBox;

namespace Teltetia.Gui.Controls.DevicePanels
{

    public partial class DeviceAmplifierConfigPanel : UserControl
    {
        /// <summary>
        /// Carries the channel number of the failover row whose checkbox changed.
        /// OnFailoverEditValueChanged fills it with the focused row handle plus one, but the event
        /// is declared as plain EventHandler, so subscribers receive EventArgs and must cast to
        /// read Channel.
        /// </summary>
        public class FailoverChannelChangedEventArgs : EventArgs
        {
            int channel;

            public int Channel
            {
                get { return channel; }
                set { channel = value; }
            }

            public FailoverChannelChangedEventArgs(int channel)
            {
                this.channel = channel;
            }
        }

        /// <summary>
        /// Supplies the CobraNet bundle number shown in enabled CobraNet cells. While BundleNumber
        /// is null, those cells show no caption and the in-place caption update is skipped.
        /// </summary>
        public delegate ushort GetBundleNumber();

        /// <summary>
        /// An editor with no buttons and a disabled text box. OnTopGridViewCustomRowCellEdit swaps
        /// it in so that a cell looks empty and cannot be edited, for example on failover rows or
        /// on the element cell of non-multiway rows.
        /// </summary>
        private readonly RepositoryItemButtonEdit emptyEditor;
        private readonly RepositoryItemPageActiveRelayPriorityPopupEdit pageActiveRelayPriorityPopupEdit;
        /// <summary>
        /// The same list instance is bound to both grids. A value set through either grid therefore
        /// lands on the shared AmplifierOutputChannel object, but the other grid only shows it
        /// after RefreshData.
        /// </summary>
        private List<AmplifierOutputChannel> dataSource;
        private World world;
        private DeviceType deviceType;
        private byte deviceId;
        /// <summary>
        /// Holds the channel type names that already got a visible row during the current
        /// lower-grid filter pass. It must be cleared before every refresh so that the first row of
        /// each group or multiway type becomes visible again.
        /// </summary>
        private List<string> chanelTypeAssignmentList;
        private AmplifierFailoverMode failoverMode;
        private bool onlyShowOutputColumnWhenELDsAreAssigned;
        /// <summary>
        /// Placeholder entries put at the top of the zone dropdowns so the user can pick None. The
        /// EditValueChanging handlers turn a chosen placeholder into null.
        /// </summary>
        private Zone dummyZone;
        private EmergencyZone dummyEmergencyZone;
        public GetBundleNumber BundleNumber;

        /// <summary>
        /// Adds the two editors built in code to the top grid's repository, then LayoutControl
        /// wires the combo handlers and builds the placeholders. The grids stay unbound until
        /// SetControlDetail supplies a data source.
        /// </summary>
        public DeviceAmplifierConfigPanel()
        {
            InitializeComponent();

            emptyEditor = new RepositoryItemButtonEdit();
            emptyEditor.Buttons.Clear();
            emptyEditor.TextEditStyle = TextEditStyles.DisableTextEditor;
            topGrid.RepositoryItems.Add(emptyEditor);

            pageActiveRelayPriorityPopupEdit = new RepositoryItemPageActiveRelayPriorityPopupEdit();
            topGrid.RepositoryItems.Add(pageActiveRelayPriorityPopupEdit);

            LayoutControl();
        }

        #region Public Property

        public bool OnlyShowOutputColumnWhenELDsAreAssigned
        {
            get { return onlyShowOutputColumnWhenELDsAreAssigned; }
            set { onlyShowOutputColumnWhenELDsAreAssigned = value; }
        }

        public bool IsChassisFailover
        {
            get
            {
                return failoverMode == AmplifierFailoverMode.Chassis;
            }
        }

        public World World
        {
            get { return world; }
        }

        public List<AmplifierOutputChannel> DataSource
        {
            get { return dataSource; }
        }

        public GridColumn TypeColumn
        {
            get { return typeColumn; }
        }

        public GridColumn ElementColumn
        {
            get { return elementColumn; }
        }

        public GridColumn FailoverColumn
        {
            get { return failoverColumn; }
        }

        public GridColumn ParmColumn
        {
            get { return parmColumn; }
        }

        public GridColumn OutputColumn
        {
            get { return outputColumn; }
        }

        public GridColumn PowerColumn
        {
            get { return powerColumn; }
        }

        public GridColumn EmergencyZoneColumn
        {
            get { return emergencyZoneColumn; }
        }

        public GridColumn LevelColumn
        {
            get { return levelColumn; }
        }

        public AmplifierFailoverMode FailoverMode
        {
            get { return failoverMode; }
        }

        public GridView BottomGridView
        {
            get { return bottomGridView; }
        }

        public GridColumn EnableCobranetInputColumn
        {
            get { return cobraNetInputEnabledColumn; }
        }

        public DeviceType DeviceType
        {
            get { return deviceType; }
        }

        public byte DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        #endregion

        #region Public Event

        public event EventHandler AfterModified;
        public event EventHandler ChannelTypeChanged;
        public event EventHandler FailoverChannelChanged;
        public event EventHandler OutputChannelChanged;
        public event Action<int, string> NameValueChanged;
        #endregion

        #region Public Method

        /// <summary>
        /// Seven-to-one and three-to-one both count as N-to-one. In those modes the failover
        /// checkboxes are read-only and drawn disabled, and InitialiseFailoverDataSource sets their
        /// values.
        /// </summary>
        public bool IsN2OneFailover()
        {
            return (failoverMode == AmplifierFailoverMode.Seven2One || failoverMode == AmplifierFailoverMode.Three2One) ? true : false;
        }

        public bool IsMultiwayChannel(AudioOutputChannelTypes channelType)
        {
            return NetworkedAmplifierProcessorManager.IsMultiwayChannel(channelType);
        }

        /// <summary>
        /// Static, so callers can test an amplifier without a panel instance. Only a SmallAmplifier
        /// whose IsAnEVariant is set counts.
        /// </summary>
        public static bool IsEmergencyAmplifier(NetworkedAmplifierProcessor amplifier)
        {
            return (amplifier is SmallAmplifier && ((SmallAmplifier)amplifier).IsAnEVariant) ? true : false;
        }

        /// <summary>
        /// ObserverService events are static, so they keep this panel referenced and keep calling
        /// its handlers until ReleaseStaticEventHandlers removes them. Each Attach call adds one
        /// more subscription, so the two calls should come in matched pairs.
        /// </summary>
        public void AttachStaticEventHandlers()
        {
            ObserverService.ZoneUpdated += OnZoneUpdated;
            ObserverService.ZoneDeleted += OnZoneDeleted;
            ObserverService.EmergencyZoneUpdated += OnEmergencyZoneUpdated;
            ObserverService.EmergencyZoneDeleted += OnEmergencyZoneDeleted;
        }

        public void ReleaseStaticEventHandlers()
        {
            ObserverService.ZoneUpdated -= OnZoneUpdated;
            ObserverService.ZoneDeleted -= OnZoneDeleted;
            ObserverService.EmergencyZoneUpdated -= OnEmergencyZoneUpdated;
            ObserverService.EmergencyZoneDeleted -= OnEmergencyZoneDeleted;
        }

        /// <summary>
        /// Order matters. deviceType and failoverMode must be stored before the power, type and
        /// impedance lists are built, because those generators read the fields. BindDataSource must
        /// run before UpdateColumnView, which reads type values through the bound top grid.
        /// </summary>
        public void SetControlDetail(World world, DeviceTypeId deviceTypeId, List<AmplifierOutputChannel> outputChannels, AmplifierFailoverMode failoverMode)
        {
            this.world = world;
            this.deviceType = deviceTypeId.DeviceType;
            this.deviceId = deviceTypeId.DeviceId;
            this.dataSource = outputChannels;
            this.failoverMode = failoverMode;
            powerComboBox.Items.Clear();
            // The power list depends only on the device type. The gain list, by contrast, is fixed
            // and is filled once in LayoutControl.
            powerComboBox.Items.AddRange(GenerateListOfValidPowerLevels(deviceType));
            PopulateOutputChannelTypeCombo();
            GenerateListOfValidImpedances();
            BindDataSource();
            UpdateColumnView();
        }

        /// <summary>
        /// Returns one-based channel numbers (row index plus one) for rows of the given type,
        /// skipping failover rows; for Channel the list is empty. Example: rows 0 and 3 set to
        /// Multiway1 with no failover rows give {1, 4}.
        /// </summary>
        public List<int> GetChannelNumbersForGroupOrMultiway(AudioOutputChannelTypes channelType)
        {
            List<int> channelNumbers = new List<int>();
            if (channelType != AudioOutputChannelTypes.Channel)
            {
                for (int rowIndex = 0; rowIndex < topGridView.DataRowCount; rowIndex++)
                {
                    if (((AudioOutputChannelTypes)topGridView.GetRowCellValue(rowIndex, typeColumn)) == channelType && !IsFailoverRow(rowIndex))
                    {
                        channelNumbers.Add(rowIndex + 1);
                    }
                }
            }
            return channelNumbers;
        }

        /// <summary>
        /// Each matching name is prefixed with a newline, so the result starts with a line break.
        /// When no row matches, or the type is Channel, the result is null rather than an empty
        /// string. Example: rows named A and B in Group1 give newline, A, newline, B.
        /// </summary>
        public string GetChannelNamesForGroupOrMultiway(AudioOutputChannelTypes channelType)
        {
            string text = null;
            if (channelType != AudioOutputChannelTypes.Channel)
            {
                for (int rowIndex = 0; rowIndex < topGridView.DataRowCount; rowIndex++)
                {
                    if (((AudioOutputChannelTypes)topGridView.GetRowCellValue(rowIndex, typeColumn)) == channelType && !IsFailoverRow(rowIndex))
                    {
                        text += Environment.NewLine + topGridView.GetRowCellValue(rowIndex, nameColumn);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// With checkFailover, a failover row takes the element of the row above whether or not
        /// that row's failover box is ticked. The type, name and group lookups differ: they also
        /// require the tick.
        /// </summary>
        public ClusterElements GetChannelElement(int rowIndex, bool checkFailover)
        {
            ClusterElements channelElement = GetChannelElement(rowIndex);
            if (checkFailover && IsFailoverRow(rowIndex))
            {
                channelElement = GetChannelElement(rowIndex - 1);
            }
            return channelElement;
        }

        public ClusterElements GetChannelElement(int rowIndex)
        {
            return (ClusterElements)topGridView.GetRowCellValue(rowIndex, elementColumn);
        }

        public AudioOutputChannelTypes GetOutputChannelType(int rowIndex)
        {
            return (AudioOutputChannelTypes)topGridView.GetRowCellValue(rowIndex, typeColumn);
        }

        /// <summary>
        /// A failover row reports the type of the row above only when that row's failover box is
        /// ticked, so an unticked pair keeps its own type.
        /// </summary>
        public AudioOutputChannelTypes GetOutputChannelType(int rowIndex, bool checkFailover)
        {
            AudioOutputChannelTypes channelType = GetOutputChannelType(rowIndex);
            if (checkFailover && IsFailoverRow(rowIndex) && GetFailoverCheckBoxValue(rowIndex-1))
            {
                channelType = GetOutputChannelType(rowIndex - 1);
            }
            return channelType;
        }

        /// <summary>
        /// PostEditor commits any cell edit in progress first, so a name still being typed is
        /// included. The value comes from ToString on the cell, and so does the substitute taken
        /// from the row above.
        /// </summary>
        public string GetNameCellValue(int rowIndex, bool checkFailover)
        {
           topGridView.PostEditor();
            string value = topGridView.GetRowCellValue(rowIndex, nameColumn).ToString();
            if (checkFailover && IsFailoverRow(rowIndex) && GetFailoverCheckBoxValue(rowIndex - 1))
            {
                value = topGridView.GetRowCellValue(rowIndex - 1, nameColumn).ToString();
            }
            return value;
        }

        /// <summary>
        /// A failover row whose predecessor is ticked shows the predecessor's text. Group and
        /// multiway rows return the enum member name, for example Multiway2, while plain channels
        /// return their Name cell.
        /// </summary>
        public string GetChannelText(int rowIndex)
        {
            string text=null;
            if (IsFailoverRowSupported(rowIndex) && GetFailoverCheckBoxValue(rowIndex - 1))
            {
                rowIndex--;
            }
            if (IsGroupOrMultiwayChannel(rowIndex))
            {
                text = GetRowChannelType(rowIndex).ToString();
            }
            else
            {
                text = topGridView.GetRowCellValue(rowIndex, nameColumn).ToString();
            }
            return text;
        }

        /// <summary>
        /// Public wrapper that lets code outside the panel ask whether the current failover mode
        /// makes this row a failover row.
        /// </summary>
        public bool IsFailoverRow(int rowIndex)
        {
            return IsFailoverRowSupported(rowIndex);
        }
            
        /// <summary>
        /// PostEditor makes a checkbox that is still open in the editor count before its value is
        /// read. A null cell value converts to false.
        /// </summary>
        public bool GetFailoverCheckBoxValue(int rowIndex)
        {
            bool failover = false;
            try
            {
                topGridView.PostEditor();
                failover = Convert.ToBoolean(topGridView.GetRowCellValue(rowIndex, failoverColumn));
            }
            catch (ArgumentOutOfRangeException)
            {
                // HACK: to work around a DevEx bug... we catch this and return false...
            }

            return failover;
        }

        public bool IsGroupOrMultiwayChannel(int rowIndex)
        {
            return IsGroupOrMultiwayChannel(rowIndex, false);
        }

        /// <summary>
        /// Follows the same failover rule as GetOutputChannelType with checkFailover: the row
        /// above's type is used only when its box is ticked. Any type other than Channel counts as
        /// group or multiway.
        /// </summary>
        public bool IsGroupOrMultiwayChannel(int rowIndex, bool checkFailover)
        {
            bool isGroupOrMultiway = false;
            AudioOutputChannelTypes channelType = GetRowChannelType(rowIndex);
            if (checkFailover && IsFailoverRow(rowIndex) && GetFailoverCheckBoxValue(rowIndex-1))
            {
                channelType = GetRowChannelType(rowIndex - 1);
            }
            if (channelType != AudioOutputChannelTypes.Channel)
            {
                isGroupOrMultiway = true;
            }

            return isGroupOrMultiway;
        }

        /// <summary>
        /// Scans the top grid and stops at the first row whose failover cell reads true.
        /// </summary>
        public bool IsAnyFailoverChannelSelected()
        {
            bool isFailover = false;
            for (int rowIndex = 0; rowIndex < topGridView.DataRowCount; rowIndex++)
            {
                if (GetFailoverCheckBoxValue(rowIndex))
                {
                    isFailover = true;
                    break;
                }
            }
            return isFailover;
        }

        /// <summary>
        /// NetworkedAmplifierProcessorManager.IsMultiwayChannel decides multiway membership, so
        /// groups do not count here, unlike in IsAnyGroupOrMultiwaySelected.
        /// </summary>
        public bool IsAnyMultiwaySelected()
        {
            bool isMultiwayChannel = false;
            for (int rowIndex = 0; rowIndex < topGridView.DataRowCount; rowIndex++)
            {
                AudioOutputChannelTypes channelType = GetOutputChannelType(rowIndex);
                if (IsMultiwayChannel(channelType))
                {
                    isMultiwayChannel = true;
                    break;
                }
            }
            return isMultiwayChannel;
        }

        /// <summary>
        /// Drives UpdateColumnView: any non-Channel row, failover rows included, switches the lower
        /// grid from the numeric id column to the type text column.
        /// </summary>
        public bool IsAnyGroupOrMultiwaySelected()
        {
            bool isGroupOrMultiway = false;
            for (int rowIndex = 0; rowIndex < topGridView.DataRowCount; rowIndex++)
            {
                if (GetOutputChannelType(rowIndex) != AudioOutputChannelTypes.Channel)
                {
                    isGroupOrMultiway = true;
                    break;
                }
            }
            return isGroupOrMultiway;
        }

        /// <summary>
        /// Does nothing when the mode is unchanged. Otherwise every channel is set back to Channel
        /// first, since the rebuilt type list for the new mode can lack types already in use, for
        /// example Group2 on a VO4e under three-to-one. The failover flags are then recomputed.
        /// </summary>
        public void SetFailoverMode(AmplifierFailoverMode failoverMode, bool resetParmColumn)
        {
            if (this.failoverMode != failoverMode)
            {
                this.failoverMode = failoverMode;
                ResetChannelOutputType(AudioOutputChannelTypes.Channel);
                if (resetParmColumn)
                {
                    // Priority is reset to zero only on request. Zero displays as None through
                    // OnPageActiveRelayPriorityPopupEditCustomDisplayText.
                    ResetChannelParm(0);
                }
                // Must come after the new mode is stored, because GenerateListOfValidOutputTypes
                // reads failoverMode to decide which groups and multiways to offer.
                PopulateOutputChannelTypeCombo();
                InitialiseFailoverDataSource();
                UpdateColumnView();
                // The list is cleared before OnFailoverEditValueChanged refreshes the lower grid,
                // so the filter rebuilds the visible group rows from scratch.
                chanelTypeAssignmentList.Clear();
                // Called directly with a null sender, so owners get FailoverChannelChanged and
                // both grids refresh just as after a checkbox click. The channel reported is the
                // focused row plus one.
                OnFailoverEditValueChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A multiway type is valid when no two of its counted rows share a cluster element and LF
        /// is not mixed with MF or MF1. Example: Multiway1 on channels 1 and 2 with LF and HF is
        /// valid; LF and MF1 is not, and neither is HF twice. A type with fewer than two rows is
        /// always valid.
        /// </summary>
        public bool IsMultiwayElementValid(AudioOutputChannelTypes outputChannelType)
        {
            bool isValid = true;
            List<int> channelNumbers = GetChannelNumbersForGroupOrMultiway(outputChannelType);
            if (channelNumbers.Count > 1)
            {
                List<ClusterElements> elements = new List<ClusterElements>();
                foreach (int number in channelNumbers)
                {
                    // Channel numbers are one-based, so the row index is one less. This index goes
                    // straight into dataSource, which lines up because user sorting and filtering
                    // are turned off in the top grid.
                    int index = number - 1;
                    // A failover row takes part only when the mode is one-to-one and the row above
                    // is not ticked, that is, when the row acts as an ordinary channel.
                    if (!IsFailoverRow(index) || (failoverMode == AmplifierFailoverMode.One2One && !GetFailoverCheckBoxValue(index - 1)))
                    {
                        if (elements.Contains(dataSource[index].ClusterElement))
                        {
                            isValid = false;
                            break;
                        }
                        else
                        {
                            elements.Add(dataSource[index].ClusterElement);
                        }
                    }
                }

                // Checked after the loop, so it applies even when the duplicate test has already
                // failed; it can only turn the result from valid to invalid.
                if (elements.Contains(ClusterElements.LF))
                {
                    if (elements.Contains(ClusterElements.MF) || elements.Contains(ClusterElements.MF1))
                    {
                        isValid = false;
                    }
                }
            }
            return isValid;
        }
        #endregion

        #region Control Handler

        private void OnTopGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // In N-to-one modes the failover checkbox is drawn disabled.
            // OnTopGridViewShowingEditor cancels editing of the same cell, so its look and its
            // behaviour agree.
            if (e.Column == failoverColumn)
            {
                if (IsN2OneFailover())
                {
                    CheckEditViewInfo viewInfo = (e.Cell as GridCellInfo).ViewInfo as CheckEditViewInfo;
                    if (viewInfo != null)
                    {
                        viewInfo.CheckInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                    }
                }
            }
            else if (e.Column == parmColumn)
            {
                // When IsParmAllowed returns true, the popup button of the priority cell is drawn
                // disabled, which matches the editor being cancelled in
                // OnTopGridViewShowingEditor.
                if (IsParmAllowed())
                {
                    PopupContainerEditViewInfo viewInfo = (e.Cell as GridCellInfo).ViewInfo as PopupContainerEditViewInfo;
                    if (viewInfo != null)
                    {
                        viewInfo.ButtonInfoById(0).State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                    }
                }
            }
        }

        private void OnTopGridViewShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (topGridView.FocusedColumn == failoverColumn)
            {
                if (IsN2OneFailover())
                {
                    e.Cancel = true;
                }
            }
            else if (topGridView.FocusedColumn == parmColumn)
            {
                // Editing of the priority cell is cancelled exactly when IsParmAllowed is true.
                e.Cancel = IsParmAllowed();
            }
        }

        /// <summary>
        /// True only for a VA8600 in an N-to-one failover mode. Both the drawing and the editor
        /// handlers treat true as the case in which the priority column is locked.
        /// </summary>
        private bool IsParmAllowed()
        {
            bool result=false;
            if (deviceType == DeviceType.VA8600)
            {
                result = IsN2OneFailover();
            }
            return result;
        }
        
        /// <summary>
        /// Runs both when a failover checkbox changes and from SetFailoverMode. The event is raised
        /// before PostEditor commits the checkbox. The refreshes that follow re-run the per-row
        /// editor choice in the top grid and the failover-based row filter in the lower grid.
        /// </summary>
        private void OnFailoverEditValueChanged(object sender, EventArgs e)
        {
            if (FailoverChannelChanged != null)
            {
                FailoverChannelChanged(this, new FailoverChannelChangedEventArgs(topGridView.FocusedRowHandle+1));
            }
            topGridView.PostEditor();
            topGridView.RefreshData();
            bottomGridView.RefreshData();
        }

        /// <summary>
        /// Shared by both grids and raised while a value is still changing, so AfterModified fires
        /// on every change. The assignment list is cleared because a type or failover change can
        /// alter which lower rows should show.
        /// </summary>
        private void OnGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            OnModified();
            chanelTypeAssignmentList.Clear();
        }

        /// <summary>
        /// Only the top grid is wired to this handler, and only the impedance (output) column
        /// raises OutputChannelChanged.
        /// </summary>
        private void OnGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == outputColumn)
            {
                if (OutputChannelChanged != null)
                {
                    OutputChannelChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Focuses the hit row and column first, so that DuplicateColumn, which reads FocusedColumn
        /// and FocusedValue, works on the place that was clicked.
        /// </summary>
        private void OnShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            GridView gridView = sender as GridView;
            GridHitInfo hitInfo = gridView.CalcHitInfo(e.Point);
            if (hitInfo.InColumn || hitInfo.InRow)
            {
                gridView.FocusedRowHandle = hitInfo.RowHandle;
                gridView.FocusedColumn = hitInfo.Column;
                ShowTopGridViewMenu(hitInfo.InRow, e.Point, hitInfo.Column);
            }
        }

        /// <summary>
        /// Focuses the clicked cell in the same way as OnShowGridMenu, so the lower grid's
        /// duplicate action copies the clicked column.
        /// </summary>
        private void OnShowBottomGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            GridView gridView = sender as GridView;
            GridHitInfo hitInfo = gridView.CalcHitInfo(e.Point);
            if (hitInfo.InRow || hitInfo.InColumn)
            {
                gridView.FocusedRowHandle = hitInfo.RowHandle;
                gridView.FocusedColumn = hitInfo.Column;
                ShowBottomGridViewMenu(hitInfo.InRow, e.Point, hitInfo.Column);
            }
        }

        /// <summary>
        /// Chooses the editor per cell. The id column keeps its own editor; failover rows are
        /// blanked unless the mode is one-to-one and the row above is unticked; after that the
        /// failover, element and priority columns get special editors. Example in one-to-one: if
        /// row 0 is ticked, every cell of row 1 except its id is blank.
        /// </summary>
        private void OnTopGridViewCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            AmplifierOutputChannel amplifierOutputChannel = (AmplifierOutputChannel)topGridView.GetRow(e.RowHandle);

            if (e.Column == idColumn)
            {
                return;
            }

            // e.RowHandle is used here as a dataSource index, which relies on the grid's row order
            // matching the list.
            if (IsFailoverRowSupported(e.RowHandle))
            {
                if (failoverMode == AmplifierFailoverMode.One2One)
                {
                    if (dataSource[e.RowHandle - 1].Failover)
                    {
                        e.RepositoryItem = emptyEditor;
                        return;
                    }
                }
                else
                {
                    e.RepositoryItem = emptyEditor;
                    return;
                }
            }
            if (e.Column == failoverColumn)
            {
                if (failoverMode == AmplifierFailoverMode.One2One)
                {
                    // In one-to-one mode only odd ChannelId values get an editable checkbox; even
                    // ids get the blank editor.
                    if (amplifierOutputChannel.ChannelId % 2 == 1)
                    {
                        e.RepositoryItem = failoverCheckEdit;
                        // ReadOnly is set each time because the same repository item serves both
                        // the editable one-to-one case and the read-only N-to-one case.
                        e.RepositoryItem.ReadOnly = false;
                    }
                    else
                    {
                        e.RepositoryItem = emptyEditor;
                    }
                }
                else if (IsN2OneFailover())
                {
                    e.RepositoryItem = failoverCheckEdit;
                    e.RepositoryItem.ReadOnly = true;
                }
            }
            else if (e.Column == elementColumn)
            {
                // The element combo is offered only on multiway rows; all other rows show the
                // blank editor.
                if (!IsMultiwayChannel(amplifierOutputChannel.OutputChannelType))
                {
                    e.RepositoryItem = emptyEditor;
                    return;
                }
            }
            else if (e.Column == parmColumn)
            {
                // Every row that reaches this point gets the priority popup.
                // OnTopGridViewShowingEditor then decides whether it can open.
                e.RepositoryItem = pageActiveRelayPriorityPopupEdit;
            }

        }

        /// <summary>
        /// The combo holds EnumComboBoxItem wrappers. This handler swaps the chosen wrapper for its
        /// enum value, so the bound OutputChannelType property receives an AudioOutputChannelTypes
        /// value.
        /// </summary>
        private void OnTypeComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            e.NewValue = (e.NewValue as EnumComboBoxItem<AudioOutputChannelTypes>).Value;
        }

        /// <summary>
        /// A stored enum value is shown through its description; the other branch handles a value
        /// that is still a wrapper and uses the wrapper's own text.
        /// </summary>
        private void OnTypeComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is AudioOutputChannelTypes)
            {
                e.DisplayText = EnumHelper.GetDescription((AudioOutputChannelTypes)e.Value);
            }
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<AudioOutputChannelTypes>).Text;
            }
        }

        /// <summary>
        /// Unwraps the chosen item in the same way as the type combo, so PowerLevel stores an
        /// AmplifierPowerLevels value.
        /// </summary>
        private void OnPowerComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            e.NewValue = (e.NewValue as EnumComboBoxItem<AmplifierPowerLevels>).Value;
        }

        /// <summary>
        /// Stored enum values are wrapped only to reuse the wrapper's Text, so a saved value and
        /// the matching list item display the same words.
        /// </summary>
        private void OnPowerComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is AmplifierPowerLevels)
            {
                EnumComboBoxItem<AmplifierPowerLevels> item = new EnumComboBoxItem<AmplifierPowerLevels>((AmplifierPowerLevels)e.Value);
                e.DisplayText = item.Text;
            }
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<AmplifierPowerLevels>).Text;
            }
        }

        
        /// <summary>
        /// Only priority zero is replaced with None; any other value keeps the editor's default
        /// text.
        /// </summary>
        private void OnPageActiveRelayPriorityPopupEditCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
           if( Convert.ToByte(e.Value)==0)
           {
               e.DisplayText = Resources.IdNone;
           }
            
        }


        /// <summary>
        /// Uses the same wrap-for-text pattern as the power combo, so stored impedances and list
        /// entries read alike.
        /// </summary>
        private void OnOutputCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is AmplifierImpedances)
            {
                EnumComboBoxItem<AmplifierImpedances> item = new EnumComboBoxItem<AmplifierImpedances>((AmplifierImpedances)e.Value);
                e.DisplayText = item.Text;
            }
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<AmplifierImpedances>).Text;
            }
        }

        /// <summary>
        /// Unwraps the chosen item so Impedance stores an AmplifierImpedances value rather than the
        /// wrapper.
        /// </summary>
        private void OnOutputComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            e.NewValue = (e.NewValue as EnumComboBoxItem<AmplifierImpedances>).Value;
        }

        /// <summary>
        /// Unwraps the chosen item so OutputSensitivity stores an OutputSensitivityType value.
        /// </summary>
        private void OnGainComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            e.NewValue = (e.NewValue as EnumComboBoxItem<OutputSensitivityType>).Value;
        }

        /// <summary>
        /// Uses the same display pattern as the power and output combos, for the level column.
        /// </summary>
        private void OnGainComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is OutputSensitivityType)
            {
                var item = new EnumComboBoxItem<OutputSensitivityType>((OutputSensitivityType)e.Value);
                e.DisplayText = item.Text;
            }
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<OutputSensitivityType>).Text;
            }
        }

        /// <summary>
        /// Wired to both the type and element combos. PostEditor commits the new value before
        /// UpdateColumnView reads the grid. The lower grid is then refreshed so group rows collapse
        /// or reappear, and owners are told afterwards.
        /// </summary>
        private void OnTypeComboBoxEditValueChanged(object sender, EventArgs e)
        {
            topGridView.PostEditor();
            UpdateColumnView();
            bottomGridView.RefreshData();
            if (ChannelTypeChanged != null)
            {
                ChannelTypeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Skipped entirely when nobody listens. The listener receives the zero-based focused row
        /// handle as the channel index, together with the committed name.
        /// </summary>
        private void OnNameEditValueChanged(object sender, EventArgs e)
        {
            if (NameValueChanged != null)
            {
                topGridView.PostEditor();
                string name =(string)topGridView.GetRowCellValue(topGridView.FocusedRowHandle, nameColumn);
                int rowHandle =topGridView.FocusedRowHandle;
                NameValueChanged(rowHandle, name);
            }
        }

        /// <summary>
        /// Fills the unbound type column. Plain channels read as the IdChannel text plus their
        /// one-based number, and groups and multiways show their combo text. Example: list row 2 as
        /// Channel gives the IdChannel text followed by 3.
        /// </summary>
        private void OnBottomGridViewCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == bottomGridViewTypeColumn.FieldName && e.IsGetData)
            {
                AudioOutputChannelTypes channelType = dataSource[e.ListSourceRowIndex].OutputChannelType;
                if (channelType == AudioOutputChannelTypes.Channel)
                {
                    e.Value = string.Format("{0} {1}", Resources.IdChannel, e.ListSourceRowIndex + 1);
                }
                else
                {
                    EnumComboBoxItem<AudioOutputChannelTypes> item = new EnumComboBoxItem<AudioOutputChannelTypes>(channelType);
                    e.Value = item.Text;
                }
            }
        }

        /// <summary>
        /// Setting Handled makes the grid take e.Visible as final. Plain channels are hidden when
        /// they are failover rows, except one-to-one rows whose predecessor has Failover false. For
        /// groups and multiways only the first row of each type passes. Example: rows 0 and 1 in
        /// Group1 and row 2 as Channel: rows 0 and 2 show, row 1 is hidden.
        /// </summary>
        private void OnBottomGridViewCustomRowFilter(object sender, RowFilterEventArgs e)
        {
            e.Handled = true;
            AmplifierOutputChannel outputChannel = dataSource[e.ListSourceRow];
            if (outputChannel.OutputChannelType == AudioOutputChannelTypes.Channel)
            {
                if (IsFailoverRowSupported(e.ListSourceRow))
                {
                    if (failoverMode == AmplifierFailoverMode.One2One)
                    {
                        if (dataSource[e.ListSourceRow - 1].Failover)
                        {
                            e.Visible = false;
                        }
                    }
                    else
                    {
                        e.Visible = false;
                    }
                }
            }
            else
            {
                // The first row of a type is hidden too when no counted row, as judged by
                // CanShowGroupMultiwayAssignment, has that type.
                if (CanShowGroupMultiwayAssignment(outputChannel.OutputChannelType))
                {
                    string type = outputChannel.OutputChannelType.ToString();
                    // Relies on the list having been cleared before this refresh; otherwise a type
                    // seen in an earlier pass would hide all of its rows.
                    if (!chanelTypeAssignmentList.Contains(type))
                    {
                        chanelTypeAssignmentList.Add(type);
                    }
                    else
                    {
                        e.Visible = false;
                    }
                }
                else
                {
                    e.Visible = false;
                }
            }
        }

        /// <summary>
        /// Updates the shared check editor's caption before an in-place editor opens, so the open
        /// editor shows the same bundle and channel text as the painted cell.
        /// </summary>
        private void OnShowingButtonGridEditor(object sender, CancelEventArgs e)
        {
            if (bottomGridView.FocusedColumn == cobraNetInputEnabledColumn)
            {
                int rowHandle = bottomGridView.FocusedRowHandle;
                if (rowHandle >= 0 && BundleNumber != null)
                {
                    bool enabled = (bool)bottomGridView.GetRowCellValue(rowHandle, cobraNetInputEnabledColumn);
                    cobraNetEnabledCheckEdit.Caption = GetCobraNetInputCellText(rowHandle, enabled);
                }
            }
        }

        /// <summary>
        /// The CobraNet channel index counts enabled rows from the top down to this one. Example:
        /// rows 0, 2 and 3 enabled and row 1 not, so row 3 gets index 3. A disabled row, or a null
        /// BundleNumber, gives an empty caption. Rows hidden by the lower grid's filter have no row
        /// handle and are not counted.
        /// </summary>
        private string GetCobraNetInputCellText(int rowHandle, bool enabled)
        {
            if (enabled && BundleNumber != null)
            {
                int index = 1;
                for (int rowIndex = rowHandle - 1; rowIndex >= 0; rowIndex--)
                {
                    if ((bool)BottomGridView.GetRowCellValue(rowIndex, EnableCobranetInputColumn))
                    {
                        index++;
                    }
                }

                ushort bundle = BundleNumber();

                // The text starts with a space. Example: bundle 5 and index 2 give a space, the
                // IdBundle text, ": 5 ", the IdCh text and ": 2".
                return string.Format(" {0}: {1} {2}: {3}", Resources.IdBundle, bundle, Resources.IdCh, index);
            }

            return string.Empty;
        }

        /// <summary>
        /// Paints every CobraNet cell with its computed caption. CalcObjectBounds re-lays out the
        /// check glyph and text, since the view info was measured with the previous caption.
        /// </summary>
        private void  OnBottomGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == EnableCobranetInputColumn)
            {
                bool isOn = (bool)e.CellValue;
                CheckEditViewInfo viewInfo = (e.Cell as GridCellInfo).ViewInfo as CheckEditViewInfo;
                if (viewInfo != null)
                {
                    e.DisplayText = GetCobraNetInputCellText(e.RowHandle, isOn);
                    viewInfo.CheckInfo.Caption = e.DisplayText;
                    viewInfo.CheckInfo.Graphics = e.Graphics;
                    viewInfo.CheckPainter.CalcObjectBounds(viewInfo.CheckInfo);
                }
            }
        }

        /// <summary>
        /// A type counts when a non-failover row has it, or when a one-to-one failover row whose
        /// predecessor has Failover false has it. Failover rows in every other case are skipped.
        /// </summary>
        private bool CanShowGroupMultiwayAssignment(AudioOutputChannelTypes channelType)
        {
            bool canShow = false;
            for (int rowIndex = 0; rowIndex < topGridView.DataRowCount; rowIndex++)
            {
                if (IsFailoverRowSupported(rowIndex))
                {
                    if (!(failoverMode == AmplifierFailoverMode.One2One &&
                          !dataSource[rowIndex - 1].Failover && GetOutputChannelType(rowIndex) == channelType))
                    {
                        continue;
                    }
                    canShow = true;
                    break;
                }
                else if (GetOutputChannelType(rowIndex) == channelType)
                {
                    canShow = true;
                    break;
                }
            }
            return canShow;
        }

        /// <summary>
        /// Closing the editor commits the tick. Each row is then redrawn, because ticking one row
        /// shifts the CobraNet index of every enabled row below it.
        /// </summary>
        private void OnCobraNetEnabledCheckEditCheckedChanged(object sender, EventArgs e)
        {
            bottomGridView.CloseEditor();
            for (int rowHandle = 0; rowHandle < bottomGridView.RowCount; rowHandle++)
            {
                bottomGridView.RefreshRowCell(rowHandle, cobraNetInputEnabledColumn);
            }
        }

        #endregion

        #region ZoneAssignment Control Handler

        /// <summary>
        /// Commits and hides an open zone editor so its dropdown is rebuilt from the updated zone
        /// list when next opened. The refresh redraws the names.
        /// </summary>
        private void OnZoneUpdated(object sender, ZoneEventArgs e)
        {
            bottomGridView.PostEditor();
            if (bottomGridView.FocusedColumn == zoneColumn)
            {
                bottomGridView.HideEditor();
            }
            chanelTypeAssignmentList.Clear();
            bottomGridView.RefreshData();
        }

        /// <summary>
        /// Every channel that pointed to the deleted zone is set to null, which displays as None,
        /// before the grid is refreshed.
        /// </summary>
        private void OnZoneDeleted(object sender, ZoneEventArgs e)
        {
            bottomGridView.PostEditor();
            if (bottomGridView.FocusedColumn == zoneColumn)
            {
                bottomGridView.HideEditor();
            }
            RemoveZoneReferences(e.Zone);
            chanelTypeAssignmentList.Clear();
            bottomGridView.RefreshData();
        }

        /// <summary>
        /// The list is rebuilt each time it opens, so it always reflects world.Zones, with the
        /// placeholder first as the None choice. world must already have been set by
        /// SetControlDetail.
        /// </summary>
        private void OnZonesComboBoxEditQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit comboBox = sender as ComboBoxEdit;
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.AddRange(world.Zones.ToArray());
            comboBox.Properties.Items.Insert(0, dummyZone);
        }

        /// <summary>
        /// Turns the None placeholder into null, so no channel ever stores dummyZone.
        /// </summary>
        private void OnZoneComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            Zone zone = e.NewValue as Zone;
            if (zone != null && zone == dummyZone)
            {
                e.NewValue = null;
            }
        }

        /// <summary>
        /// Any value that is not a Zone, null included, is shown as None.
        /// </summary>
        private void OnZoneComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(e.Value is Zone))
            {
                e.DisplayText = Resources.IdNone;
            }
        }

        /// <summary>
        /// Handles an emergency zone update the same way OnZoneUpdated handles a zone update:
        /// commit, hide an open emergency zone editor, then refresh.
        /// </summary>
        private void OnEmergencyZoneUpdated(object sender, UniverseEntityEventArgs e)
        {
            bottomGridView.PostEditor();
            if (bottomGridView.FocusedColumn == emergencyZoneColumn)
            {
                bottomGridView.HideEditor();
            }
            chanelTypeAssignmentList.Clear();
            bottomGridView.RefreshData();
        }

        /// <summary>
        /// Clears every channel's reference to the deleted emergency zone before refreshing, so
        /// those cells show None.
        /// </summary>
        private void OnEmergencyZoneDeleted(object sender, UniverseEntityEventArgs e)
        {
            bottomGridView.PostEditor();
            if (bottomGridView.FocusedColumn == emergencyZoneColumn)
            {
                bottomGridView.HideEditor();
            }
            RemoveEmergencyZoneReferences((EmergencyZone)e.UniverseEntity);
            chanelTypeAssignmentList.Clear();
            bottomGridView.RefreshData();
        }

        /// <summary>
        /// Rebuilt on each opening from world.EmergencyZones, with the None placeholder inserted
        /// first.
        /// </summary>
        private void OnEmergencyZonesComboBoxEditQueryPopUp(object sender, CancelEventArgs e)
        {
            ComboBoxEdit comboBox = sender as ComboBoxEdit;
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.AddRange(world.EmergencyZones.ToArray());
            comboBox.Properties.Items.Insert(0, dummyEmergencyZone);
        }

        /// <summary>
        /// Turns the None placeholder into null, as the zone combo handler does.
        /// </summary>
        private void OnEmergencyZoneComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            EmergencyZone emergencyZone = e.NewValue as EmergencyZone;
            if (emergencyZone != null && emergencyZone == dummyEmergencyZone)
            {
                e.NewValue = null;
            }
        }

        /// <summary>
        /// Any value that is not an EmergencyZone, null included, is shown as None.
        /// </summary>
        private void OnEmergencyZoneComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(e.Value is EmergencyZone))
            {
                e.DisplayText = Resources.IdNone;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Compares by reference, and clears the zone on every channel that holds it, not only on
        /// the first match.
        /// </summary>
        private void RemoveZoneReferences(Zone zone)
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                if (dataSource[i].Zone == zone)
                {
                    dataSource[i].Zone = null;
                }
            }
        }

        private void RemoveEmergencyZoneReferences(EmergencyZone emergencyZone)
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                if (dataSource[i].EmergencyZone == emergencyZone)
                {
                    dataSource[i].EmergencyZone = null;
                }
            }
        }

        /// <summary>
        /// Gives every channel the same type; SetFailoverMode calls it with Channel.
        /// </summary>
        private void ResetChannelOutputType(AudioOutputChannelTypes channelType)
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                dataSource[i].OutputChannelType = channelType;
            }
        }

        /// <summary>
        /// Gives every channel the same priority value.
        /// </summary>
        private void ResetChannelParm(byte pagingPriority)
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                dataSource[i].ParmPriority = pagingPriority;
            }
        }

        /// <summary>
        /// The manager decides which rows are failover rows from the mode and the row index alone,
        /// without looking at the Failover flags.
        /// </summary>
        private bool IsFailoverRowSupported(int rowIndex)
        {
            return NetworkedAmplifierProcessorManager.IsFailoverChannel(failoverMode, rowIndex);
        }

        /// <summary>
        /// Recomputes every flag from the mode: three-to-one ticks every row except each fourth,
        /// seven-to-one ticks every row except the last, one-to-one ticks every even index, and
        /// other modes tick none. Example with eight rows: three-to-one ticks 0, 1, 2, 4, 5 and 6;
        /// seven-to-one ticks 0 to 6; one-to-one ticks 0, 2, 4 and 6.
        /// </summary>
        private void InitialiseFailoverDataSource()
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                dataSource[i].Failover = false;
                if (failoverMode == AmplifierFailoverMode.Three2One)
                {
                    if ((i + 1) % 4 != 0)
                        dataSource[i].Failover = true;
                }
                else if (failoverMode == AmplifierFailoverMode.Seven2One)
                {
                    if (i + 1 < dataSource.Count)
                        dataSource[i].Failover = true;
                }
                else if(failoverMode == AmplifierFailoverMode.One2One && (i%2==0))
                {
                    dataSource[i].Failover = true;
                }
            }
        }

        private void OnModified()
        {
            if (AfterModified != null)
            {
                AfterModified(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unlike InitialiseFailoverDataSource, only the N-to-one flags are forced here.
        /// Seven-to-one sets flags but never clears them, and one-to-one and all other modes keep
        /// whatever Failover values the list came in with. Example with eight rows under
        /// three-to-one: rows 3 and 7 are false and the rest true.
        /// </summary>
        private void BindDataSource()
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                if (failoverMode == AmplifierFailoverMode.Three2One)
                {
                    bool isFailoverRow = (i + 1) % 4 != 0;
                    dataSource[i].Failover = isFailoverRow;
                }
                else if (failoverMode == AmplifierFailoverMode.Seven2One)
                {
                    if (i + 1 < dataSource.Count)
                        dataSource[i].Failover = true;
                }
            }
            // Both grids share this one list instance, so edits made in either grid change the
            // same objects.
            topGrid.DataSource = dataSource;
            bottomGrid.DataSource = dataSource;
        }

        private void PopulateOutputChannelTypeCombo()
        {
            // Replaces the designer's string items, so the combo holds EnumComboBoxItem wrappers
            // that match the unwrapping in OnTypeComboBoxEditValueChanging.
            typeComboBox.Items.Clear();
            typeComboBox.Items.AddRange(GenerateListOfValidOutputTypes());
        }

        /// <summary>
        /// Runs once from the constructor. The designer's maximum lengths of 50 and 255 are
        /// replaced by 30 and 99. The element combo's strings are replaced by enum values, and the
        /// type combo stays empty until SetControlDetail fills it for the device.
        /// </summary>
        private void LayoutControl()
        {
            topGridView.PopupMenuShowing += OnShowGridMenu;
            bottomGridView.PopupMenuShowing += OnShowBottomGridMenu;

            nameTextEdit.MaxLength = 30;
            descriptionTextEdit.MaxLength = 99;

            elementComboBox.Items.Clear();
            elementComboBox.Items.AddRange(new object[]
                                               {
                                                   ClusterElements.MF2,
                                                   ClusterElements.LF,
                                                   ClusterElements.MF,
                                                   ClusterElements.MF1,
                                                   ClusterElements.HF
                                               });

            typeComboBox.Items.Clear();
            typeComboBox.CustomDisplayText += OnTypeComboBoxCustomDisplayText;
            typeComboBox.EditValueChanging += OnTypeComboBoxEditValueChanging;
            powerComboBox.EditValueChanging += OnPowerComboBoxEditValueChanging;
            powerComboBox.CustomDisplayText += OnPowerComboBoxCustomDisplayText;
            outputComboBox.EditValueChanging += OnOutputComboBoxEditValueChanging;
            outputComboBox.CustomDisplayText += OnOutputCustomDisplayText;

            gainComboBox.Items.Clear();
            gainComboBox.Items.AddRange(GenerateListOfValidGainLevels());
            gainComboBox.EditValueChanging += OnGainComboBoxEditValueChanging;
            gainComboBox.CustomDisplayText += OnGainComboBoxCustomDisplayText;

            pageActiveRelayPriorityPopupEdit.CustomDisplayText +=
                OnPageActiveRelayPriorityPopupEditCustomDisplayText;
            // Created here so that handlers which clear it work even before SetControlDetail runs.
            chanelTypeAssignmentList = new List<string>();

            MakePanelsSameHeight();
            MakeZoneAndEmergencyZoneColumnSameWidth();

            // Fresh objects serve as placeholders; the EditValueChanging handlers recognise them
            // by reference, so they never collide with a real zone.
            dummyZone = new Zone();
            dummyZone.Name = Resources.IdNone;

            dummyEmergencyZone=new EmergencyZone();
            dummyEmergencyZone.Name=Resources.IdNone;
            zoneComboBox.EditValueChanging += OnZoneComboBoxEditValueChanging;
            emergencyZoneComboBox.EditValueChanging += OnEmergencyZoneComboBoxEditValueChanging;
        }

        /// <summary>
        /// Averages the designer widths and then makes the zone column 20 wider. Example: 173 and
        /// 253 average to 213, so emergency zone becomes 213 and zone becomes 233.
        /// </summary>
        private void MakeZoneAndEmergencyZoneColumnSameWidth()
        {
            int width = (zoneColumn.Width + emergencyZoneColumn.Width)/2;
            emergencyZoneColumn.Width = width;
            zoneColumn.Width = width+20;
        }

        /// <summary>
        /// Uses the panel height at construction time. With the designer size of 487 this gives
        /// 243, and because the group box is docked to the top only its height matters.
        /// </summary>
        private void MakePanelsSameHeight()
        {
            generalGroupBox.Height = mainPanel.Height/2;
        }

        private static EnumComboBoxItem<AmplifierPowerLevels>[] GenerateListOfValidPowerLevels(DeviceType deviceType)
        {
            EnumComboBoxItem<AmplifierPowerLevels>[] allPowerLevels = EnumComboBoxItem<AmplifierPowerLevels>.GetComboBoxArray();
            // Ignore AmplifierPowerLevels.None
            List<EnumComboBoxItem<AmplifierPowerLevels>> validPowerLevels = new List<EnumComboBoxItem<AmplifierPowerLevels>>();
            // The loop reads entry i + 1, so entry 0 is never offered and each later entry is kept
            // only if the device supports that power.
            for (int i = 0; i < allPowerLevels.Length - 1; i++)
            {
                if (NetworkedAmplifierProcessorManager.SupportsPower(deviceType, allPowerLevels[i + 1].Value))
                {
                    validPowerLevels.Add(allPowerLevels[i + 1]);
                }
            }
            return validPowerLevels.ToArray();
        }

        /// <summary>
        /// Channel, Group1 and Multiway1 are always offered; extra groups and multiways depend on
        /// device and mode. Example: a VA8600 in seven-to-one gets Groups 1 to 3 and Multiways 1 to
        /// 3, a VO4e in three-to-one gets only Group1 and Multiway1, and any other device gets only
        /// those three base entries.
        /// </summary>
        private EnumComboBoxItem<AudioOutputChannelTypes>[] GenerateListOfValidOutputTypes()
        {
            List<EnumComboBoxItem<AudioOutputChannelTypes>> validOutputChannelTypes = new List<EnumComboBoxItem<AudioOutputChannelTypes>>();

            validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Channel));
            validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Group1));

            if (deviceType == DeviceType.VO4e || deviceType == DeviceType.VA4030 || deviceType == DeviceType.VA4300CV)
            {
                if (failoverMode != AmplifierFailoverMode.Three2One)
                {
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Group2));
                }
            }
            else if (deviceType == DeviceType.VA8600 || deviceType == DeviceType.VA8150CV)
            {
                validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Group2));

                if (IsN2OneFailover())
                {
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Group3));
                }
                else
                {
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Group3));
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Group4));
                }
            }

            validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Multiway1));

            if (deviceType == DeviceType.VO4e || deviceType == DeviceType.VA4030 || deviceType == DeviceType.VA4300CV)
            {
                if (failoverMode != AmplifierFailoverMode.Three2One)
                {
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Multiway2));
                }
            }
            else if (deviceType == DeviceType.VA8600 || deviceType == DeviceType.VA8150CV)
            {
                validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Multiway2));
                if (IsN2OneFailover())
                {
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Multiway3));
                }
                else
                {
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Multiway3));
                    validOutputChannelTypes.Add(new EnumComboBoxItem<AudioOutputChannelTypes>(AudioOutputChannelTypes.Multiway4));
                }
            }

            return validOutputChannelTypes.ToArray();
        }

        /// <summary>
        /// The VA8600 gets 4, 6 and 8 ohms plus 70 V and 100 V, the two CV models get only 70 V and
        /// 100 V, and every other device gets 4, 8 and 16 ohms plus 70 V and 100 V.
        /// </summary>
        private void GenerateListOfValidImpedances()
        {
            List<EnumComboBoxItem<AmplifierImpedances>> impedances = new List<EnumComboBoxItem<AmplifierImpedances>>();

            switch (deviceType)
            {
                case DeviceType.VA8600:
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.FourOhms));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.SixOhms));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.EightOhms));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.SeventyVolts));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.OneHundredVolts));
                    break;
                case DeviceType.VA8150CV:
                case DeviceType.VA4300CV:
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.SeventyVolts));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.OneHundredVolts));
                    break;
                default:
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.FourOhms));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.EightOhms));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.SixteenOhms));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.SeventyVolts));
                    impedances.Add(new EnumComboBoxItem<AmplifierImpedances>(AmplifierImpedances.OneHundredVolts));
                    break;
            }

            outputComboBox.Items.Clear();
            outputComboBox.Items.AddRange(impedances);
        }

        /// <summary>
        /// A fixed three-entry list that does not depend on the device.
        /// </summary>
        private static EnumComboBoxItem<OutputSensitivityType>[] GenerateListOfValidGainLevels()
        {
            return new EnumComboBoxItem<OutputSensitivityType>[]{
                new EnumComboBoxItem<OutputSensitivityType>(OutputSensitivityType.Plus4),
                new EnumComboBoxItem<OutputSensitivityType>(OutputSensitivityType.Unity),
                new EnumComboBoxItem<OutputSensitivityType>(OutputSensitivityType.Minus10)
                };
        }

        /// <summary>
        /// Exactly one of the two leading columns is visible: the type text column when any group
        /// or multiway exists, the numeric id column otherwise. Each is moved to position 0 when
        /// shown.
        /// </summary>
        private void UpdateColumnView()
        {
            if (IsAnyGroupOrMultiwaySelected())
            {
                bottomGridViewTypeColumn.Visible = true;
                bottomGridViewTypeColumn.VisibleIndex = 0;
                assignmentIdColumn.Visible = false;
            }
            else
            {
                bottomGridViewTypeColumn.Visible = false;
                assignmentIdColumn.VisibleIndex = 0;
                assignmentIdColumn.Visible = true;
            }
        }

        /// <summary>
        /// Reads the same cell as GetOutputChannelType(int), without any failover substitution.
        /// </summary>
        private AudioOutputChannelTypes GetRowChannelType(int rowIndex)
        {
            return (AudioOutputChannelTypes)topGridView.GetRowCellValue(rowIndex, typeColumn);
        }

        /// <summary>
        /// Passes false, so failover rows are overwritten as well.
        /// </summary>
        private void OnDuplicateColumnToolStripMenuItemClick(object sender, EventArgs e)
        {
            DuplicateColumn(topGridView, false);
        }

        /// <summary>
        /// Passes false as well; here the rows are the lower grid's visible rows, so filtered-out
        /// channels are untouched.
        /// </summary>
        private void OnBottomGridDuplicateThisColumnMenuItemClick(object sender, EventArgs e)
        {
            DuplicateColumn(bottomGridView,false);
        }

        /// <summary>
        /// The list is cleared here and again in PostMenuItemClick, so the refresh that follows
        /// rebuilds every visible group row.
        /// </summary>
        private void OnAssignZonesMenuItemClick(object sender, EventArgs e)
        {
            chanelTypeAssignmentList.Clear();
            AutoAssignZones();
           
            PostMenuItemClick();
        }

        /// <summary>
        /// Expects the clicked item's Tag to hold a zone from world.Zones. If that zone is no
        /// longer in the list, IndexOf gives -1 and nothing is assigned.
        /// </summary>
        private void OnAssignZonesStartFromMenuItemClick(object sender, EventArgs e)
        {
            chanelTypeAssignmentList.Clear();
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            int index= world.Zones.IndexOf((Zone) item.Tag);
            if (index > -1)
            {
                AutoAssignZones(index);
                PostMenuItemClick();
            }
        }

        private void OnAssignEmergencyZonesMenuItemClick(object sender, EventArgs e)
        {
            chanelTypeAssignmentList.Clear();
            AutoAssignEmergencyZones();
            PostMenuItemClick();

        }

        /// <summary>
        /// Assigns zones in list order, one per visible row from the top, and stops once the zones
        /// run out. Example: 3 zones and 5 rows give rows 0 to 2 zones 0 to 2, while rows 3 and 4
        /// keep their values.
        /// </summary>
        private void AutoAssignZones()
        {
            int zoneIndex = 0;
            for (int rowIndex = 0; rowIndex < bottomGridView.DataRowCount; rowIndex++)
            {
                bottomGridView.SetRowCellValue(rowIndex, zoneColumn, world.Zones[zoneIndex]);

                if (zoneIndex >= world.Zones.Count - 1)
                {
                    break;
                }
                zoneIndex++;
            }
        }

        /// <summary>
        /// Works like the no-argument version but starts at the focused row and at the given zone
        /// index. Example: focus on row 2 and index 1 with 3 zones sets rows 2 and 3 to zones 1 and
        /// 2.
        /// </summary>
        private void AutoAssignZones( int zoneIndex)
        {
            for (int rowIndex = bottomGridView.FocusedRowHandle; rowIndex < bottomGridView.DataRowCount; rowIndex++)
            {
                bottomGridView.SetRowCellValue(rowIndex, zoneColumn, world.Zones[zoneIndex]);

                if (zoneIndex >= world.Zones.Count - 1)
                {
                    break;
                }
                zoneIndex++;
            }
        }

        /// <summary>
        /// The count check means nothing is assigned when there are no emergency zones; otherwise
        /// zones are handed out one per row until they run out.
        /// </summary>
        private void AutoAssignEmergencyZones()
        {
            int emergencyZoneIndex = 0;
            if (world.EmergencyZones.Count > 0)
            {
                for (int rowIndex = 0; rowIndex < bottomGridView.DataRowCount; rowIndex++)
                {
                    bottomGridView.SetRowCellValue(rowIndex, emergencyZoneColumn, world.EmergencyZones[emergencyZoneIndex]);

                    if (emergencyZoneIndex >= world.EmergencyZones.Count - 1)
                    {
                        break;
                    }
                    emergencyZoneIndex++;
                }
            }
        }

        /// <summary>
        /// The top grid is refreshed and the leading column chosen before the lower grid refresh.
        /// The assignment list is cleared immediately before that refresh so the filter starts
        /// clean. Owners are then told of the modification and of a possible type change.
        /// </summary>
        private void PostMenuItemClick()
        {
            topGridView.RefreshData();
            UpdateColumnView();
            chanelTypeAssignmentList.Clear();
            bottomGridView.RefreshData();
            OnModified();
            if (ChannelTypeChanged != null)
            {
                ChannelTypeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the focused cell's value into the same column of every other row, then runs the
        /// shared post-change steps. Example: focus on row 0 with 200W in the power column sets
        /// every other row to 200W; with ignoreFailoverRows, failover rows would keep their values.
        /// </summary>
        private void DuplicateColumn(GridView gridView, bool ignoreFailoverRows)
        {
            chanelTypeAssignmentList.Clear();
            GridColumn focusedColumn = gridView.FocusedColumn;
            object dataValue = gridView.FocusedValue;

            for (int rowIndex = 0; rowIndex < gridView.DataRowCount; rowIndex++)
            {
                if (rowIndex != gridView.FocusedRowHandle)
                {
                    if (!ignoreFailoverRows)
                    {
                        gridView.SetRowCellValue(rowIndex, focusedColumn, dataValue);
                    }
                    else
                    {
                        if (!IsFailoverRow(rowIndex))
                        {
                            gridView.SetRowCellValue(rowIndex, focusedColumn, dataValue);
                        }
                    }
                }
            }
            PostMenuItemClick();
        }

        /// <summary>
        /// Shows the top grid's menu only for header clicks outside the id, name, description and
        /// element columns; right-clicks on rows show nothing.
        /// </summary>
        private void ShowTopGridViewMenu(bool isInRow, Point point, GridColumn column)
        {
            if (!isInRow && column != idColumn && column != nameColumn && column != descriptionColumn && column != elementColumn)
            {
                topGridContextMenuStrip.Show(topGrid, point);
            }
        }

        /// <summary>
        /// Hides all four items and then re-enables only the duplicate item, for header clicks
        /// outside the id column, so a click on a row opens the menu with no item shown.
        /// </summary>
        private void ShowBottomGridViewMenu(bool isInRow, Point point, GridColumn column)
        {
            bottomGridDuplicateThisColumnMenuItem.Visible = false;
            assignZonesMenuItem.Visible = false;
            assignEmergencyZonesMenuItem.Visible = false;
            assignZonesStartFromMenuItem.Visible = false;

            if (!isInRow && column != assignmentIdColumn)
            {
                bottomGridDuplicateThisColumnMenuItem.Visible = true;
            }

            bottomGridContextMenuStrip.Show(bottomGrid, point);
        }

        /// <summary>
        /// Rebuilds the submenu with one item per zone in world.Zones. Each item's Tag holds its
        /// zone, which OnAssignZonesStartFromMenuItemClick reads back to find the starting index.
        /// </summary>
        private void GetZoneMenuItems()
        {
            assignZonesStartFromMenuItem.DropDownItems.Clear();
            foreach (Zone zone in world.Zones)
            {

                ToolStripMenuItem item = new ToolStripMenuItem(zone.Name, null, OnAssignZonesStartFromMenuItemClick);
                item.Tag=zone;
                assignZonesStartFromMenuItem.DropDownItems.Add(item);
            }
        }
        #endregion

    }
}
