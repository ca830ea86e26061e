/*
 * Lets a user edit a VI8 device's audio input channels in a DevExpress grid, with one row per
 * DeviceAudioInputChannel from the list passed to LoadControl. Edits go straight into those row
 * objects: plain cells through grid binding, and the page code, signal present and source cells
 * through editors that OnCustomRowCellEdit picks per row and that read or write the focused row.
 * LoadControl must run before any popup opens or validation runs, because world, vi8 and
 * dataSource stay null until then. ApplyChanges later copies the edited rows onto another channel
 * list by channel number, and PerformValidation runs the device rules over them. The constructor
 * subscribes to static ObserverService page code events so that deleted or changed codes are
 * cleared from rows, and the owner must call ReleaseEventHandlers to undo this.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Resource;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class DeviceVI8InputChannelPanel : UserControl
    {
        /// <summary>
        /// Placeholder editor that OnCustomRowCellEdit uses instead of the real page code and
        /// signal present editors on rows whose source is Disabled.
        /// </summary>
        RepositoryItem emptyEditor;
        /// <summary>
        /// Created in the constructor and never added to the grid's RepositoryItems; it reaches
        /// cells only through OnCustomRowCellEdit, and its two lists are rebuilt each time it pops
        /// up.
        /// </summary>
        private RepositoryItemPageCodeEmergencyPageCodePopupEdit pageCodeEditor;
        /// <summary>
        /// Source popup for the input source column; LoadControl fills its bundle channel choices
        /// and it is also exposed to the host.
        /// </summary>
        private RepositoryItemInputChannelSource inputChannelSourceEditor;

        /// <summary>
        /// Supplies the page code and emergency page code lists offered in the page code popup.
        /// </summary>
        private World world;
        private VI8 vi8;
        /// <summary>
        /// Taken from vi8 in LoadControl but kept separately so UpdateDeviceId can change the id
        /// used to look up CobraNet bundle numbers for display.
        /// </summary>
        private byte deviceId;
        /// <summary>
        /// The same list the grid is bound to, so grid edits change these objects in place until
        /// ApplyChanges copies them out.
        /// </summary>
        private List<DeviceAudioInputChannel> dataSource;

        #region Constructor

        public DeviceVI8InputChannelPanel()
        {
            this.InitializeComponent();
            // The editors are created after InitializeComponent and before LayoutControl, which
            // attaches handlers to both and would fail if they were still null.
            this.pageCodeEditor = new RepositoryItemPageCodeEmergencyPageCodePopupEdit();
            this.inputChannelSourceEditor = new RepositoryItemInputChannelSource();

            // In design mode the resource strings, combo items and static service subscriptions
            // are skipped.
            if (!this.DesignMode)
            {
                this.LayoutControl();
            }
        }

        private void LayoutControl()
        {
            ResourceService.SetResourceStrings(this);

            // Both grid events are routed to the panel's own Changing and Changed events.
            this.mainGridView.CellValueChanging += new CellValueChangedEventHandler(this.OnMainGridViewCellValueChanging);
            this.mainGridView.CellValueChanged += new CellValueChangedEventHandler(this.OnMainGridViewCellValueChanged);

            // Custom Display Text Event
            this.mainGridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.OnMainGridViewCustomColumnDisplayText);

            // Set the width
            this.signalPresentGridColumn.Width = 125;

            // Set the width
            this.inputSourceGridColumn.Width = 100;

            // Setup Pulse Triggered
            EnumComboBoxItem<SignalPresentMode> untriggeredItem = new EnumComboBoxItem<SignalPresentMode>(SignalPresentMode.Vox);
            // Only the Vox and ControlInput modes are offered; they are added as EnumComboBoxItem
            // wrappers, which OnSignalPresentComboBoxEditValueChanging unwraps so the row stores a
            // plain SignalPresentMode.
            this.signalPresentComboBox.Items.Add(untriggeredItem);
            EnumComboBoxItem<SignalPresentMode> pulseTriggerItem = new EnumComboBoxItem<SignalPresentMode>(SignalPresentMode.ControlInput);
            this.signalPresentComboBox.Items.Add(pulseTriggerItem);

            // Instantiate an new empty editor
            this.emptyEditor = new RepositoryItem();
            // Registering the placeholder with the grid's RepositoryItems lets OnCustomRowCellEdit
            // hand it to cells.
            this.mainGridControl.RepositoryItems.Add(this.emptyEditor);

            // Page code popup: QueryPopUp fills it from world and the focused row,
            // EditValueChanging writes the choice to that row, and CustomDisplayText shows the
            // row's current code.
            this.pageCodeEditor.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnPageCodeComboBoxQueryPopUp);
            this.pageCodeEditor.EditValueChanging += new ChangingEventHandler(this.OnPageCodeEditorValueChanging);
            this.pageCodeEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnPageCodeEditorCustomDisplayText);

            // Source popup: QueryPopUp loads the focused row into the popup control, Closed writes
            // the popup's state back, and CustomDisplayText formats the row's source.
            this.inputChannelSourceEditor.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnInputChannelSourceEditorQueryPopUp);
            this.inputChannelSourceEditor.Closed += new ClosedEventHandler(this.OnInputChannelSourceEditorClosed);
            this.inputChannelSourceEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnInputChannelSourceEditorCustomDisplayText);

            this.inputSourceGridColumn.Visible = true;
            this.signalPresentGridColumn.Visible = true;

            // Each call adds another subscription to the static events; ReleaseEventHandlers
            // removes one set.
            this.SetStaticEventHandlers();
        }

        private void SetStaticEventHandlers()
        {
            ObserverService.PageCodeUpdated += new EventHandler<PageCodeEventArgs>(this.OnPageCodeUpdated);
            ObserverService.PageCodeDeleted += new EventHandler<PageCodeEventArgs>(this.OnPageCodeDeleted);
            ObserverService.EmergencyPageCodeUpdated += new EventHandler<UniverseEntityEventArgs>(this.OnEmergencyPageCodeUpdated);
            ObserverService.EmergencyPageCodeDeleted += new EventHandler<UniverseEntityEventArgs>(this.OnEmergencyPageCodeDeleted);
        }

        #endregion

        #region Events

        /// <summary>
        /// Changing is raised while a cell value is changing and after the source popup closes with
        /// a result; Changed is raised after a grid cell value has changed.
        /// </summary>
        public event EventHandler Changing;
        public event EventHandler Changed;

        #endregion

        #region Public Methods
        
        public RepositoryItemInputChannelSource InputChannelSourceEditor
        {
            get
            {
                return this.inputChannelSourceEditor;
            }
        }

        public GridView GridView
        {
            get
            {
                return this.mainGridView;
            }
        }

        /// <summary>
        /// The static ObserverService events keep a reference to this panel until these handlers
        /// are removed. A new delegate removes the earlier one because delegates compare equal on
        /// target and method.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            ObserverService.PageCodeUpdated -= new EventHandler<PageCodeEventArgs>(this.OnPageCodeUpdated);
            ObserverService.PageCodeDeleted -= new EventHandler<PageCodeEventArgs>(this.OnPageCodeDeleted);
            ObserverService.EmergencyPageCodeUpdated -= new EventHandler<UniverseEntityEventArgs>(this.OnEmergencyPageCodeUpdated);
            ObserverService.EmergencyPageCodeDeleted -= new EventHandler<UniverseEntityEventArgs>(this.OnEmergencyPageCodeDeleted);
        }


        /// <summary>
        /// vi8 must not be null, since its Id and device type are read at once; binding the grid
        /// comes last, after world and vi8 are set for the display and popup handlers.
        /// </summary>
        public void LoadControl(List<DeviceAudioInputChannel> dataSource, World world, VI8 vi8)
        {
            this.world = world;
            this.dataSource = dataSource;
            this.vi8 = vi8;
            this.deviceId = this.vi8.Id;

            // Load the input channel editor with the device's bundle channels
            this.inputChannelSourceEditor.PopulateBundleChannels(this.vi8.GetDeviceTypeId());

            // Assign the data source
            this.mainGridControl.DataSource = dataSource;
        }


        /// <summary>
        /// Changes only the id used by GetInputChannelSourceTypeDisplayText for bundle numbers; the
        /// grid is not refreshed here.
        /// </summary>
        public void UpdateDeviceId(byte deviceId)
        {
            this.deviceId = deviceId;
        }



        /// <summary>
        /// For each edited row, scans inputChannels for entries with the same ChannelNumber and
        /// copies the editable fields onto each match. The index runs only up to the smaller of the
        /// two counts, so with 8 edited rows and 10 target channels, target entries 8 and 9 are
        /// never compared.
        /// </summary>
        public void ApplyChanges(BaseList<DeviceAudioInputChannel> inputChannels)
        {
            foreach (DeviceAudioInputChannel editorInputChannel in this.dataSource)
            {
                for (int i = 0; i < inputChannels.Count && i < this.dataSource.Count; i++)
                {
                    if (editorInputChannel.ChannelNumber == inputChannels[i].ChannelNumber)
                    {
                        // ChannelNumber itself is not copied, and PageCode and EmergencyPageCode
                        // are copied as references.
                        DeviceAudioInputChannel channel = inputChannels[i];

                        channel.Name = editorInputChannel.Name;
                        channel.Description = editorInputChannel.Description;
                        channel.InputChannelType = editorInputChannel.InputChannelType;
                        channel.SignalPresent = editorInputChannel.SignalPresent;
                        channel.SourceType = editorInputChannel.SourceType;
                        channel.PageCode = editorInputChannel.PageCode;
                        channel.EmergencyPageCode = editorInputChannel.EmergencyPageCode;
                        channel.BundleIndex = editorInputChannel.BundleIndex;
                        channel.BundleChannel = editorInputChannel.BundleChannel;
                    }
                }
            }
        }

        /// <summary>
        /// The CobraNet bundle rule takes a BaseList, so the rows are copied into one; the page
        /// code rule takes the list directly, and its messages come after the bundle messages.
        /// </summary>
        public List<ValidationMessage> PerformValidation()
        {
            BaseList<DeviceAudioInputChannel> channels = new BaseList<DeviceAudioInputChannel>();
            channels.AddRange(this.dataSource);

            List<ValidationMessage> messages = ValidationRuleCobraNetBundles.Validate(this.vi8, channels);
            messages.AddRange(ValidationRuleVI8PageCodeAssignment.Validate(this.vi8, this.dataSource));

            return messages;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Analog and Disabled show the enum name. CobraNet shows the enum name, then IdBundle, a
        /// bundle number, IdCh and the bundle channel. For BundleIndex 1 and BundleChannel 3, this
        /// is the allocated bundle for slot 1 of this VI8 id, then 3. A BundleIndex of 4 or more
        /// shows IdNone instead, and any other source type gives an empty string.
        /// </summary>
        private string GetInputChannelSourceTypeDisplayText(DeviceAudioInputChannel inputChannel)
        {
            switch (inputChannel.SourceType)
            {
                case InputChannelSourceTypes.Analog:
                case InputChannelSourceTypes.Disabled:
                    return inputChannel.SourceType.ToString();

                case InputChannelSourceTypes.CobraNet:
                    return string.Format("{0} {1}:{2} {3}:{4}", inputChannel.SourceType.ToString(), Resources.IdBundle,
                        inputChannel.BundleIndex < 4 ?
                        BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, this.deviceId, inputChannel.BundleIndex).ToString() : Resources.IdNone,
                        Resources.IdCh, inputChannel.BundleChannel);
            }

            return "";
        }

        /// <summary>
        /// An emergency code takes precedence and is marked with an "E " prefix; the normal code is
        /// shown only when no emergency code is set, and an empty string when neither is set.
        /// </summary>
        private string GetPageCodeDisplayText(DeviceAudioInputChannel inputChannel)
        {
            if (inputChannel.EmergencyPageCode != null)
            {
                return "E " + inputChannel.EmergencyPageCode.DisplayName;
            }
            else if (inputChannel.PageCode != null)
            {
                return inputChannel.PageCode.DisplayName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The combo box holds EnumComboBoxItem wrappers, so the new value is swapped for the
        /// wrapped enum before it reaches the row's SignalPresent property.
        /// </summary>
        private void OnSignalPresentComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            e.NewValue = (e.NewValue as EnumComboBoxItem<SignalPresentMode>).Value;
        }

        /// <summary>
        /// The value arrives either as the stored enum, which is wrapped just to get its Text, or
        /// as a wrapper item still being edited.
        /// </summary>
        private void OnSignalPresentComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // For Initial Display
            if (e.Value is SignalPresentMode)
            {
                EnumComboBoxItem<SignalPresentMode> pulseTriggerItem = new EnumComboBoxItem<SignalPresentMode>((SignalPresentMode)e.Value);
                e.DisplayText = pulseTriggerItem.Text;
            }

            // From custom data from an EnumComboBoxItem
            else
            {
                e.DisplayText = (e.Value as EnumComboBoxItem<SignalPresentMode>).Text;
            }
        }

        private void OnMainGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            this.OnChanging();
        }

        private void OnMainGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Posting the active editor pushes its value into the row before listeners to Changed
            // read the data.
            this.mainGridView.PostEditor();
            this.OnChanged();
        }

        /// <summary>
        /// Both computed columns take their text from the whole row rather than from the cell
        /// value.
        /// </summary>
        private void OnMainGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == this.inputSourceGridColumn)
            {
                DeviceAudioInputChannel inputChannel = this.mainGridView.GetRow(e.RowHandle) as DeviceAudioInputChannel;

                e.DisplayText = this.GetInputChannelSourceTypeDisplayText(inputChannel);
            }
            else if (e.Column == this.pageCodeGridColumn)
            {
                DeviceAudioInputChannel inputChannel = this.mainGridView.GetRow(e.RowHandle) as DeviceAudioInputChannel;

                e.DisplayText = this.GetPageCodeDisplayText(inputChannel);
            }
        }

        /// <summary>
        /// The unbound page code cell holds the emergency code if one is set, or else the normal
        /// code, which may be null. Set requests are ignored, because the page code editor writes
        /// to the row itself in OnPageCodeEditorValueChanging.
        /// </summary>
        private void OnMainGridViewCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {

            if (e.Column == this.pageCodeGridColumn)
            {
                DeviceAudioInputChannel editorInputChannel = e.Row as DeviceAudioInputChannel;
                if (e.IsGetData)
                {
                    if (editorInputChannel.EmergencyPageCode != null)
                    {
                        e.Value = editorInputChannel.EmergencyPageCode;
                    }
                    else
                    {
                        e.Value = editorInputChannel.PageCode;
                    }
                }
            }
        }

        /// <summary>
        /// Raises Changing with this panel as sender, if any handler is attached.
        /// </summary>
        private void OnChanging()
        {
            if (this.Changing != null)
            {
                this.Changing.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises Changed with this panel as sender, if any handler is attached.
        /// </summary>
        private void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Chooses the editor per row. On a Disabled row, page code and signal present get the
        /// placeholder, while the source column always gets the source popup; other columns keep
        /// the editors set in the designer.
        /// </summary>
        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            DeviceAudioInputChannel inputChannel = this.mainGridView.GetRow(e.RowHandle) as DeviceAudioInputChannel;

            // If column is Page Code then show the popup editor
            if (e.Column == this.pageCodeGridColumn)
            {
                if (inputChannel.SourceType == InputChannelSourceTypes.Disabled)
                {
                    e.RepositoryItem = this.emptyEditor;
                }
                else
                {
                    e.RepositoryItem = this.pageCodeEditor;
                }
            }

            // Otherwise if Signal Present then show the Signal Present editor (combo box)
            else if (e.Column == this.signalPresentGridColumn)
            {
                if (inputChannel.SourceType == InputChannelSourceTypes.Disabled)
                {
                    e.RepositoryItem = this.emptyEditor;
                }
                else
                {
                    e.RepositoryItem = this.signalPresentComboBox;
                }
            }

            // Otherwise if Input Source then show the Input Source multi-editor
            else if (e.Column == this.inputSourceGridColumn)
            {
                e.RepositoryItem = this.inputChannelSourceEditor;
            }
        }


        /// <summary>
        /// Writes straight to the focused row and keeps the two codes exclusive: an emergency code
        /// clears the normal code, and any other value clears the emergency code and is stored as
        /// the normal code, becoming null if it is not a PageCode.
        /// </summary>
        private void OnPageCodeEditorValueChanging(object sender, ChangingEventArgs e)
        {
            EmergencyPageCode emergencyPageCode = e.NewValue as EmergencyPageCode;
            DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as DeviceAudioInputChannel;
            if (emergencyPageCode != null)
            {
                editorInputChannel.PageCode = null;
                editorInputChannel.EmergencyPageCode = emergencyPageCode;
            }
            else
            {
                editorInputChannel.EmergencyPageCode = null;
                editorInputChannel.PageCode = e.NewValue as PageCode;
            }
        }

        /// <summary>
        /// Refills both lists on every popup so additions and removals in world show up, keeping
        /// only codes that VI8Manager accepts. It then selects the row's current values and checks
        /// the radio button with the same precedence as the display text: emergency first, then
        /// normal, else None.
        /// </summary>
        private void OnPageCodeComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            this.pageCodeEditor.UserControl.PageCodeComboBox.Properties.Items.Clear();
            this.pageCodeEditor.UserControl.EmergencyPageCodeComboBox.Properties.Items.Clear();

            foreach (PageCode pageCode in this.world.PageCodes)
            {
                if (VI8Manager.IsPageCodeSupportedForInputChannels(pageCode))
                {
                    this.pageCodeEditor.UserControl.PageCodeComboBox.Properties.Items.Add(pageCode);
                }
            }

            foreach (EmergencyPageCode emergencyPageCode in this.world.EmergencyPageCodes)
            {
                if (VI8Manager.IsEmergencyPageCodeSupported(emergencyPageCode))
                {
                    this.pageCodeEditor.UserControl.EmergencyPageCodeComboBox.Properties.Items.Add(emergencyPageCode);
                }
            }

            // Set selected items
            DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as DeviceAudioInputChannel;
            this.pageCodeEditor.UserControl.PageCodeComboBox.SelectedItem = editorInputChannel.PageCode;
            this.pageCodeEditor.UserControl.EmergencyPageCodeComboBox.SelectedItem = editorInputChannel.EmergencyPageCode;

            // Set the radio button
            if (editorInputChannel.EmergencyPageCode != null)
            {
                this.pageCodeEditor.UserControl.EmergencyPageCodeRadioButton.Checked = true;
            }
            else if (editorInputChannel.PageCode != null)
            {
                this.pageCodeEditor.UserControl.PageCodeRadioButton.Checked = true;
            }
            else
            {
                this.pageCodeEditor.UserControl.NoneRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// A cancelled popup leaves the row alone. Choosing Disabled also clears both page codes
        /// and resets signal present to Vox; choosing Analog leaves them as they are.
        /// </summary>
        private void OnInputChannelSourceEditorClosed(object sender, ClosedEventArgs e)
        {
            if (e.CloseMode != PopupCloseMode.Cancel)
            {
                DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as DeviceAudioInputChannel;

                // Deal with analog mode
                if (this.inputChannelSourceEditor.InputChannelSourceControl.IsAnalog)
                {
                    editorInputChannel.SourceType = InputChannelSourceTypes.Analog;
                }
                else if (this.inputChannelSourceEditor.InputChannelSourceControl.IsDisabled)
                {
                    editorInputChannel.SourceType = InputChannelSourceTypes.Disabled;
                    editorInputChannel.BundleIndex = 0;
                    editorInputChannel.BundleChannel = editorInputChannel.ChannelNumber;
                    editorInputChannel.PageCode = null;
                    editorInputChannel.EmergencyPageCode = null;
                    editorInputChannel.SignalPresent = SignalPresentMode.Vox;
                }

                // Deal with CobraNet mode
                if (this.inputChannelSourceEditor.InputChannelSourceControl.IsCobraNet)
                {
                    editorInputChannel.SourceType = InputChannelSourceTypes.CobraNet;
                }

                // Runs for every mode, so the bundle index and channel always end up as the popup
                // control's values, overriding the Disabled reset above.
                editorInputChannel.BundleIndex = this.inputChannelSourceEditor.InputChannelSourceControl.BundleIndex;
                editorInputChannel.BundleChannel = this.inputChannelSourceEditor.InputChannelSourceControl.BundleChannel;

                // The editor is closed before Changing is raised; this path does not raise
                // Changed.
                this.mainGridView.CloseEditor();
                this.OnChanging();
            }
        }

        /// <summary>
        /// Formats the focused row rather than e.Value, so the text follows the row's SourceType,
        /// BundleIndex and BundleChannel.
        /// </summary>
        private void OnInputChannelSourceEditorCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as DeviceAudioInputChannel;
            e.DisplayText = this.GetInputChannelSourceTypeDisplayText(editorInputChannel);
        }

        /// <summary>
        /// Sets the popup control's mode flag to match the row's source type; an unlisted type sets
        /// no flag. The bundle index and channel are then copied in for every type.
        /// </summary>
        private void OnInputChannelSourceEditorQueryPopUp(object sender, CancelEventArgs e)
        {
            DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as DeviceAudioInputChannel;

            switch (editorInputChannel.SourceType)
            {
                case InputChannelSourceTypes.Analog:
                    this.inputChannelSourceEditor.InputChannelSourceControl.IsAnalog = true;
                    break;

                case InputChannelSourceTypes.Disabled:
                    this.inputChannelSourceEditor.InputChannelSourceControl.IsDisabled = true;
                    break;

                case InputChannelSourceTypes.CobraNet:
                    this.inputChannelSourceEditor.InputChannelSourceControl.IsCobraNet = true;
                    break;
            }

            this.inputChannelSourceEditor.InputChannelSourceControl.BundleIndex = editorInputChannel.BundleIndex;
            this.inputChannelSourceEditor.InputChannelSourceControl.BundleChannel = editorInputChannel.BundleChannel;
        }


        /// <summary>
        /// Pending edits are posted first so the scan sees current values. Rows are matched by
        /// reference, a matched code is cleared only if VI8Manager no longer supports it, and the
        /// cell and open editor are redrawn either way.
        /// </summary>
        private void OnPageCodeUpdated(object sender, PageCodeEventArgs e)
        {
            this.mainGridView.PostEditor();

            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(i) as DeviceAudioInputChannel;
                if (editorInputChannel.PageCode == e.PageCode)
                {
                    if (!VI8Manager.IsPageCodeSupportedForInputChannels(editorInputChannel.PageCode))
                    {
                        editorInputChannel.PageCode = null;
                    }

                    this.mainGridView.RefreshRowCell(i, this.pageCodeGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Any row holding the deleted code loses it unconditionally, and its cell and the open
        /// editor are redrawn.
        /// </summary>
        private void OnPageCodeDeleted(object sender, PageCodeEventArgs e)
        {
            this.mainGridView.PostEditor();
            
            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(i) as DeviceAudioInputChannel;
                if (editorInputChannel.PageCode == e.PageCode)
                {
                    editorInputChannel.PageCode = null;

                    this.mainGridView.RefreshRowCell(i, this.pageCodeGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Same steps as OnPageCodeUpdated, for emergency codes matched by reference to the event's
        /// entity.
        /// </summary>
        private void OnEmergencyPageCodeUpdated(object sender, UniverseEntityEventArgs e)
        {
            this.mainGridView.PostEditor();
            
            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(i) as DeviceAudioInputChannel;
                if (editorInputChannel.EmergencyPageCode == e.UniverseEntity)
                {
                    if (!VI8Manager.IsEmergencyPageCodeSupported(editorInputChannel.EmergencyPageCode))
                    {
                        editorInputChannel.EmergencyPageCode = null;
                    }

                    this.mainGridView.RefreshRowCell(i, this.pageCodeGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Same steps as OnPageCodeDeleted, for emergency codes matched by reference to the event's
        /// entity.
        /// </summary>
        private void OnEmergencyPageCodeDeleted(object sender, UniverseEntityEventArgs e)
        {
            this.mainGridView.PostEditor();
            
            for (int i = 0; i < this.mainGridView.DataRowCount; i++)
            {
                DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(i) as DeviceAudioInputChannel;
                if (editorInputChannel.EmergencyPageCode == e.UniverseEntity)
                {
                    editorInputChannel.EmergencyPageCode = null;

                    this.mainGridView.RefreshRowCell(i, this.pageCodeGridColumn);
                    this.mainGridView.RefreshEditor(true);
                }
            }
        }

        /// <summary>
        /// Shows the focused row's code with the same precedence as the grid cells, whatever value
        /// the editor holds.
        /// </summary>
        private void OnPageCodeEditorCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            DeviceAudioInputChannel editorInputChannel = this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle) as DeviceAudioInputChannel;
            e.DisplayText = this.GetPageCodeDisplayText(editorInputChannel);
        }

        #endregion
    }
}
