/*
 * Edits a paging activity logic event in a WinForms popup built on DevExpress editors. Four radio
 * buttons choose the source: a device channel, a zone, an emergency zone or the corresponding
 * audio output. Combo boxes pick the target, and a spin edit sets the priority. The repository
 * item reuses one control for every popup. On opening, it first fills the lists from the device's
 * World through SetControlDetail and then loads the event through the LogicEvent setter. On
 * closing, it reads LogicEvent back, and that getter rebuilds the event from the editors only if a
 * change handler has set the dirty flag.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The editors are the state; logicEvent, dirty and device tie them to the event being edited
    /// and to the world that fills the lists.
    /// </summary>
    public class PagingActivityControl : UserControl
    {
        /// <summary>
        /// Holds either the event last handed in through LogicEvent or the one RebuildLogicEvent
        /// last built; it is null until LogicEvent is first set.
        /// </summary>
        PagingActivityLogicEvent logicEvent;
        /// <summary>
        /// Every change handler sets this and only the LogicEvent setter clears it, so it means the
        /// editors may differ from logicEvent.
        /// </summary>
        bool dirty;        
        /// <summary>
        /// Set only by SetControlDetail; its World fills all three lists, and its type decides
        /// whether the audio output source can be chosen.
        /// </summary>
        HardwareDevice device;

        IContainer components;
        Label pagingPriorityLabel;
        LookUpEdit deviceComboBox;
        Label label5;
        GroupBox groupBox1;
        RadioButton audioOutputRadioButton;
        RadioButton zoneRadioButton;
        RadioButton deviceRadioButton;
        ComboBoxEdit channelComboBox;
        ComboBoxEdit zoneComboBox;
        ComboBoxEdit emergencyZoneComboBox;
        RadioButton emergencyZoneRadioButton;
        SpinEdit prioritySpinEdit;
        CheckBox emergencyMessageCheckBox;

        /// <summary>
        /// InitializeComponent has to come first, because the next two calls work on controls it
        /// creates.
        /// </summary>
        public PagingActivityControl()
        {
            InitializeComponent();
            ResourceService.SetResourceStrings(this);
            LayoutControl();
        }

        /// <summary>
        /// Shared by all four radio buttons; they sit in the same group box, so checking one
        /// unchecks the others.
        /// </summary>
        void OnDeviceRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            dirty = true;
            // Each radio button raises this twice per switch, once when unchecked and once when
            // checked, so it must be safe to repeat.
            emergencyMessageCheckBox.Enabled = emergencyZoneRadioButton.Checked;
            EnableDisableControls();
        }

        /// <summary>
        /// Replaces the text of the closed device combo; values that are not devices keep the
        /// editor's default text.
        /// </summary>
        void OnDeviceComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            HardwareDevice device = e.Value as HardwareDevice;
            if (device != null)
            {
                e.DisplayText = device.GetDeviceTypeAndIdDisplayString();
            }
        }

        /// <summary>
        /// Only NetworkedAmplifierProcessor and VO4 devices contribute channels, each adding its
        /// output channels in their own order.
        /// </summary>
        void OnDeviceEditValueChanged(object sender, EventArgs e)
        {
            dirty = true;

            // Clearing first stops channels from a previous device staying in the list; with a
            // device that is neither type, the list stays empty.
            channelComboBox.Properties.Items.Clear();
            channelComboBox.SelectedItem = null;

            NetworkedAmplifierProcessor nap = deviceComboBox.EditValue as NetworkedAmplifierProcessor;
            if (nap != null)
            {
                foreach (DeviceAudioOutputChannel channel in nap.OutputChannels)
                {
                    channelComboBox.Properties.Items.Add(channel);
                }
            }
            VO4 vo4 = deviceComboBox.EditValue as VO4;
            if (vo4 != null)
            {
                foreach (DeviceAudioOutputChannel channel in vo4.OutputChannels)
                {
                    channelComboBox.Properties.Items.Add(channel);
                }
            }
        }

        /// <summary>
        /// Shared by the three combo boxes, the emergency message check box and the priority spin
        /// edit, so any edit among them marks the event dirty.
        /// </summary>
        void OnEditValueChanged(object sender, EventArgs e)
        {
            dirty = true;
            // Like EnableDisableControls, this locks priority only for the emergency zone source.
            if (emergencyMessageCheckBox.Checked == true && emergencyZoneRadioButton.Checked)
            {
                prioritySpinEdit.Enabled = false;
            }
            else
            {
                prioritySpinEdit.Enabled = true;
            }
        }

        /// <summary>
        /// The SpinEditController is created for the priority spin edit and is not kept in a field.
        /// </summary>
        void LayoutControl()
        {
            new SpinEditController(prioritySpinEdit);
        }

        /// <summary>
        /// Called after every radio change and at the end of SetControlDetail, so enabled states
        /// are recomputed from the radio buttons each time rather than toggled.
        /// </summary>
        void EnableDisableControls()
        {
            deviceComboBox.Enabled = deviceRadioButton.Checked;
            // Follows the device combo so the channel can only be chosen with the device source.
            channelComboBox.Enabled = deviceComboBox.Enabled;
            zoneComboBox.Enabled = zoneRadioButton.Checked;
            emergencyZoneComboBox.Enabled = emergencyZoneRadioButton.Checked;
            // Depends on the device given to SetControlDetail, not on the one chosen in the device
            // combo.
            audioOutputRadioButton.Enabled = device is VO4;
            emergencyMessageCheckBox.Enabled = emergencyZoneRadioButton.Checked;
            // Priority is fixed only when both the emergency zone source and the emergency message
            // option are chosen; the check box alone does not lock it.
            prioritySpinEdit.Enabled = !(emergencyMessageCheckBox.Checked && emergencyZoneRadioButton.Checked);
        }

        /// <summary>
        /// With a null event, every editor keeps whatever it last showed. Each assignment below
        /// raises the change handlers, which set dirty and refresh the enabled states.
        /// </summary>
        void UpdateControls()
        {
            if (logicEvent != null)
            {
                this.prioritySpinEdit.Value = (decimal)this.logicEvent.Priority;
                this.emergencyMessageCheckBox.Checked = this.logicEvent.UseEmergencyMessagePriority;
                this.zoneComboBox.SelectedItem = logicEvent.Zone;
                this.emergencyZoneComboBox.SelectedItem = logicEvent.EmergencyZone;
                // The device must be set before the channel index, since setting it refills the
                // channel list that FindChannelIndex searches.
                this.deviceComboBox.EditValue = FindHardwareDevice(logicEvent.DeviceTypeId);
                // When no channel matches, -1 leaves the channel combo with no selection.
                this.channelComboBox.SelectedIndex = FindChannelIndex(logicEvent.AudioChannelNumber);

                 // An unknown source leaves every radio button as it was.
                 switch (logicEvent.PagingActivitySource)
                 {
                     case PagingActivitySource.Device:
                         deviceRadioButton.Checked = true;
                         break;
                     case PagingActivitySource.AudioOutput:
                         audioOutputRadioButton.Checked = true;
                         break;
                     case PagingActivitySource.Zone:
                         zoneRadioButton.Checked = true;
                         break;
                     case PagingActivitySource.EmergencyZone:
                         emergencyZoneRadioButton.Checked = true;
                         break;
                     default:
                         break;
                 }
            }
        }

        /// <summary>
        /// Matches on the type id alone and returns the first hit in list order, so two devices
        /// with the same type id cannot be told apart. Returns null when the data source is not yet
        /// a device list.
        /// </summary>
        HardwareDevice FindHardwareDevice(DeviceTypeId deviceTypeId)
        {
            // PopulateDeviceCombo sets this list. Because of that, the lookup only finds devices
            // after SetControlDetail has run.
            List<HardwareDevice> devices = deviceComboBox.Properties.DataSource as List<HardwareDevice>;
            if (devices != null)
            {
                foreach (HardwareDevice device in devices)
                {
                    if (device.GetDeviceTypeId() == deviceTypeId)
                    {
                        return device;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the position of the first channel with the given number, or -1 when none
        /// matches. For example, with channels 1, 2 and 3 in the list and number 2 asked for, it
        /// returns index 1.
        /// </summary>
        int FindChannelIndex(int channelNumber)
        {
            for (int index = 0; index < channelComboBox.Properties.Items.Count; index++)
            {
                DeviceAudioOutputChannel channel = channelComboBox.Properties.Items[index] as DeviceAudioOutputChannel;
                if (channel != null && channel.ChannelNumber == channelNumber)
                {
                    return index;
                }
            }
            return -1;
        }

        void RebuildLogicEvent()
        {
            // A new event is built on every call, so fields not copied below keep the
            // constructor's values. The priority cast is safe only because the spin edit is
            // limited to 1..255.
            logicEvent = new PagingActivityLogicEvent((byte)prioritySpinEdit.Value);
            logicEvent.Zone = zoneComboBox.SelectedItem as Zone;
            logicEvent.EmergencyZone = emergencyZoneComboBox.SelectedItem as EmergencyZone;
            // With no device chosen, both DeviceTypeId and AudioChannelNumber keep the
            // constructor's values; a channel is recorded only when a device is also chosen.
            if (deviceComboBox.EditValue != null)
            {
                logicEvent.DeviceTypeId = ((HardwareDevice) deviceComboBox.EditValue).GetDeviceTypeId();
                if (channelComboBox.SelectedItem != null)
                {
                    logicEvent.AudioChannelNumber = ((DeviceAudioOutputChannel)channelComboBox.SelectedItem).ChannelNumber;
                }
            }

            // The first checked button in this order wins; if none is checked, the event falls
            // through to AudioOutput.
            if (deviceRadioButton.Checked)
            {
                logicEvent.PagingActivitySource = PagingActivitySource.Device;
            }
            else if (zoneRadioButton.Checked)
            {
                logicEvent.PagingActivitySource = PagingActivitySource.Zone;
            }
            else if (emergencyZoneRadioButton.Checked)
            {
                logicEvent.PagingActivitySource = PagingActivitySource.EmergencyZone;
                // The emergency message flag is stored only when the emergency zone is the source;
                // for other sources it is left at the constructor's value.
                logicEvent.UseEmergencyMessagePriority = emergencyMessageCheckBox.Checked;
            }
            else
            {
                logicEvent.PagingActivitySource = PagingActivitySource.AudioOutput;
            }
        }

        /// <summary>
        /// Hands back the cached event unless an edit has happened since the last set; with no
        /// edits, the caller gets the very instance it passed in.
        /// </summary>
        public PagingActivityLogicEvent LogicEvent
        {
            get
            {
                if (dirty)
                {
                    RebuildLogicEvent();
                }
                return logicEvent;
            }
            set
            {
                logicEvent = value;
                UpdateControls();
                // Cleared last because UpdateControls raises change handlers that set dirty;
                // without this, an untouched popup would rebuild the event on close.
                dirty = false;
            }
        }

        /// <summary>
        /// The device must not be null, since its World is read at once. The edit value is cleared
        /// before the lists are refilled so the old selection does not outlive its data source.
        /// </summary>
        public void SetControlDetail(HardwareDevice device)
        {
            // The World is read through the device on its first use, below the field assignment.
            deviceComboBox.EditValue = null;

            this.device = device;
            zoneComboBox.Properties.Items.Clear();
            foreach (Zone zone in device.World.Zones)
            {
                zoneComboBox.Properties.Items.Add(zone);
            }
            emergencyZoneComboBox.Properties.Items.Clear();
            foreach (EmergencyZone emergencyZone in device.World.EmergencyZones)
            {
                emergencyZoneComboBox.Properties.Items.Add(emergencyZone);
            }
            // The data source is replaced here, so LogicEvent should be set after this call for
            // FindHardwareDevice to see the new devices.
            PopulateDeviceCombo();
            EnableDisableControls();
        }

        /// <summary>
        /// Processors are added before VO4s, and FindHardwareDevice returns the first match in this
        /// order.
        /// </summary>
        void PopulateDeviceCombo()
        {
            List<HardwareDevice> devices = new List<HardwareDevice>();
            // With no device the combo gets an empty list rather than keeping the old one.
            if (device != null)
            {
                foreach (NetworkedAmplifierProcessor nap in device.World.GetNetworkedAmplifierProcessors())
                {
                    devices.Add(nap);
                }
                foreach (var vo4 in device.World.VO4s)
                {
                    devices.Add(vo4);
                }
            }
            deviceComboBox.Properties.DataSource = devices;
        }

        /// <summary>
        /// Releases the components container only on explicit disposal, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout here is matched by an EndInit or ResumeLayout at the
        /// end, so the property settings are applied together. All four radio buttons share one
        /// handler, and the other editors share OnEditValueChanged. The device lookup shows the
        /// device Id with the "X2" format, so Id 10 appears as "0A". The priority spin edit is
        /// limited to whole numbers from 1 to 255.
        /// </summary>
        void InitializeComponent()
        {
            this.pagingPriorityLabel = new Label();
            this.deviceComboBox = new LookUpEdit();
            this.label5 = new Label();
            this.groupBox1 = new GroupBox();
            this.emergencyZoneComboBox = new ComboBoxEdit();
            this.emergencyZoneRadioButton = new RadioButton();
            this.channelComboBox = new ComboBoxEdit();
            this.zoneComboBox = new ComboBoxEdit();
            this.audioOutputRadioButton = new RadioButton();
            this.zoneRadioButton = new RadioButton();
            this.deviceRadioButton = new RadioButton();
            this.emergencyMessageCheckBox = new CheckBox();
            this.prioritySpinEdit = new SpinEdit();
            ((ISupportInitialize)(this.deviceComboBox.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.emergencyZoneComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.channelComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.zoneComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.prioritySpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pagingPriorityLabel
            // 
            this.pagingPriorityLabel.AutoSize = true;
            this.pagingPriorityLabel.Location = new System.Drawing.Point(8, 196);
            this.pagingPriorityLabel.Name = "pagingPriorityLabel";
            this.pagingPriorityLabel.Size = new System.Drawing.Size(80, 13);
            this.pagingPriorityLabel.TabIndex = 1;
            this.pagingPriorityLabel.Text = "IdPagingPriority";
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.Location = new System.Drawing.Point(85, 27);
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.deviceComboBox.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("DeviceTypeDisplayString", 25, "IdType"),
                new LookUpColumnInfo("Id", "IdId", 15, DevExpress.Utils.FormatType.Custom, "X2", true, DevExpress.Utils.HorzAlignment.Default),
                new LookUpColumnInfo("Name", 60, "IdName")});
            this.deviceComboBox.Properties.NullText = "";
            this.deviceComboBox.Properties.SearchMode = SearchMode.AutoComplete;
            this.deviceComboBox.Size = new System.Drawing.Size(244, 20);
            this.deviceComboBox.TabIndex = 4;
            this.deviceComboBox.EditValueChanged += new EventHandler(this.OnDeviceEditValueChanged);
            this.deviceComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(this.OnDeviceComboBoxCustomDisplayText);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "IdChannel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.emergencyZoneComboBox);
            this.groupBox1.Controls.Add(this.emergencyZoneRadioButton);
            this.groupBox1.Controls.Add(this.channelComboBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.zoneComboBox);
            this.groupBox1.Controls.Add(this.audioOutputRadioButton);
            this.groupBox1.Controls.Add(this.zoneRadioButton);
            this.groupBox1.Controls.Add(this.deviceComboBox);
            this.groupBox1.Controls.Add(this.deviceRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(10, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 175);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdPagingActivitySource";
            // 
            // emergencyZoneComboBox
            // 
            this.emergencyZoneComboBox.Location = new System.Drawing.Point(129, 117);
            this.emergencyZoneComboBox.Name = "emergencyZoneComboBox";
            this.emergencyZoneComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.emergencyZoneComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.emergencyZoneComboBox.Size = new System.Drawing.Size(200, 20);
            this.emergencyZoneComboBox.TabIndex = 8;
            this.emergencyZoneComboBox.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // emergencyZoneRadioButton
            // 
            this.emergencyZoneRadioButton.AutoSize = true;
            this.emergencyZoneRadioButton.Location = new System.Drawing.Point(11, 119);
            this.emergencyZoneRadioButton.Name = "emergencyZoneRadioButton";
            this.emergencyZoneRadioButton.Size = new System.Drawing.Size(112, 17);
            this.emergencyZoneRadioButton.TabIndex = 2;
            this.emergencyZoneRadioButton.TabStop = true;
            this.emergencyZoneRadioButton.Text = "IdEmergencyZone";
            this.emergencyZoneRadioButton.UseVisualStyleBackColor = true;
            this.emergencyZoneRadioButton.CheckedChanged += new EventHandler(this.OnDeviceRadioButtonCheckedChanged);
            // 
            // channelComboBox
            // 
            this.channelComboBox.Location = new System.Drawing.Point(85, 57);
            this.channelComboBox.Name = "channelComboBox";
            this.channelComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.channelComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.channelComboBox.Size = new System.Drawing.Size(244, 20);
            this.channelComboBox.TabIndex = 6;
            this.channelComboBox.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // zoneComboBox
            // 
            this.zoneComboBox.Location = new System.Drawing.Point(85, 87);
            this.zoneComboBox.Name = "zoneComboBox";
            this.zoneComboBox.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.zoneComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.zoneComboBox.Size = new System.Drawing.Size(244, 20);
            this.zoneComboBox.TabIndex = 7;
            this.zoneComboBox.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // audioOutputRadioButton
            // 
            this.audioOutputRadioButton.AutoSize = true;
            this.audioOutputRadioButton.Location = new System.Drawing.Point(11, 149);
            this.audioOutputRadioButton.Name = "audioOutputRadioButton";
            this.audioOutputRadioButton.Size = new System.Drawing.Size(161, 17);
            this.audioOutputRadioButton.TabIndex = 3;
            this.audioOutputRadioButton.TabStop = true;
            this.audioOutputRadioButton.Text = "IdCorrespondingAudioOutput";
            this.audioOutputRadioButton.UseVisualStyleBackColor = true;
            this.audioOutputRadioButton.CheckedChanged += new EventHandler(this.OnDeviceRadioButtonCheckedChanged);
            // 
            // zoneRadioButton
            // 
            this.zoneRadioButton.AutoSize = true;
            this.zoneRadioButton.Location = new System.Drawing.Point(11, 89);
            this.zoneRadioButton.Name = "zoneRadioButton";
            this.zoneRadioButton.Size = new System.Drawing.Size(59, 17);
            this.zoneRadioButton.TabIndex = 1;
            this.zoneRadioButton.TabStop = true;
            this.zoneRadioButton.Text = "IdZone";
            this.zoneRadioButton.UseVisualStyleBackColor = true;
            this.zoneRadioButton.CheckedChanged += new EventHandler(this.OnDeviceRadioButtonCheckedChanged);
            // 
            // deviceRadioButton
            // 
            this.deviceRadioButton.AutoSize = true;
            this.deviceRadioButton.Location = new System.Drawing.Point(11, 29);
            this.deviceRadioButton.Name = "deviceRadioButton";
            this.deviceRadioButton.Size = new System.Drawing.Size(68, 17);
            this.deviceRadioButton.TabIndex = 0;
            this.deviceRadioButton.TabStop = true;
            this.deviceRadioButton.Text = "IdDevice";
            this.deviceRadioButton.UseVisualStyleBackColor = true;
            this.deviceRadioButton.CheckedChanged += new EventHandler(this.OnDeviceRadioButtonCheckedChanged);
            // 
            // emergencyMessageCheckBox
            // 
            this.emergencyMessageCheckBox.AutoSize = true;
            this.emergencyMessageCheckBox.Location = new System.Drawing.Point(187, 195);
            this.emergencyMessageCheckBox.Name = "emergencyMessageCheckBox";
            this.emergencyMessageCheckBox.Size = new System.Drawing.Size(136, 17);
            this.emergencyMessageCheckBox.TabIndex = 9;
            this.emergencyMessageCheckBox.Text = "IdEmergencyMessages";
            this.emergencyMessageCheckBox.UseVisualStyleBackColor = true;
            this.emergencyMessageCheckBox.CheckedChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // prioritySpinEdit
            // 
            this.prioritySpinEdit.EditValue = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.prioritySpinEdit.Location = new System.Drawing.Point(94, 193);
            this.prioritySpinEdit.Name = "prioritySpinEdit";
            this.prioritySpinEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.prioritySpinEdit.Properties.IsFloatValue = false;
            this.prioritySpinEdit.Properties.Mask.EditMask = "N00";
            this.prioritySpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.prioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
                255,
                0,
                0,
                0});
            this.prioritySpinEdit.Properties.MinValue = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.prioritySpinEdit.Size = new System.Drawing.Size(83, 20);
            this.prioritySpinEdit.TabIndex = 2;
            this.prioritySpinEdit.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // PagingActivityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.emergencyMessageCheckBox);
            this.Controls.Add(this.prioritySpinEdit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pagingPriorityLabel);
            this.Name = "PagingActivityControl";
            this.Size = new System.Drawing.Size(363, 235);
            ((ISupportInitialize)(this.deviceComboBox.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.emergencyZoneComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.channelComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.zoneComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.prioritySpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
     }

    /// <summary>
    /// One PagingActivityControl is created per repository item and reused for every popup opened
    /// from it. World and Device must be set by the owner before a popup is opened.
    /// </summary>
    public class RepositoryItemPagingActivityPopupEdit : DialogRepositoryItemPopupContainerEdit
    {
        PagingActivityControl pagingActivityControl;

        World world;
        HardwareDevice device;

        public RepositoryItemPagingActivityPopupEdit()
            : base()
        {
            pagingActivityControl = new PagingActivityControl();
            pagingActivityControl.Dock = DockStyle.Fill;
            // Dock Fill lets the control stretch to the popup size given here.
            SetPopupControl(pagingActivityControl, new System.Drawing.Size(363, 270));
            // QueryPopUp loads the control before the popup shows, and QueryResultValue reads the
            // edited event back as the popup's result.
            base.QueryPopUp += OnQueryPopUp;
            base.QueryResultValue += OnQueryResultValue;
        }

        /// <summary>
        /// The event returned may be the very instance loaded when the popup opened, when nothing
        /// was edited.
        /// </summary>
        void OnQueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            // Validating first lets any pending typed value in the child editors be committed
            // before the event is read.
            pagingActivityControl.ValidateChildren();
            e.Value = pagingActivityControl.LogicEvent;
        }

        /// <summary>
        /// When World is null, SetControlDetail is skipped, so the lists keep whatever an earlier
        /// popup loaded.
        /// </summary>
        void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            PopupContainerEdit ce = sender as PopupContainerEdit;
            if (ce != null)
            {
                // A null or non-event edit value becomes null here, and the control's setter then
                // leaves the editors unchanged.
                PagingActivityLogicEvent value = ce.EditValue as PagingActivityLogicEvent;
                // Only the world is checked, but the device is what gets passed on; both need
                // setting before the popup opens.
                if (world != null)
                {
                    pagingActivityControl.SetControlDetail(device);
                }
                // Set after SetControlDetail so the event's device and channel are looked up in
                // the lists just filled.
                pagingActivityControl.LogicEvent = value;
            }
            else
            {
                // Refuses to open when the sender is not a popup container edit, because there
                // would be no edit value to load.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Read only as a null check in OnQueryPopUp; the lists come from the Device's own World.
        /// </summary>
        public World World
        {
            get { return world; }
            set { world = value; }
        }

        /// <summary>
        /// Passed to SetControlDetail on each popup, so it must not be null whenever World is set.
        /// </summary>
        public HardwareDevice Device
        {
            get { return device; }
            set { device = value; }
        }
    }
}
