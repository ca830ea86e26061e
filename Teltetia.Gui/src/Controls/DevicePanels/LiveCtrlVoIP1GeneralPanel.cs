using Teltetia.BusinessLayer;
using Teltetia.Network.LiveControl;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Metering;
using Teltetia.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// LiveCtrlVoIP1GeneralPanel is the GUI panel that will show live control and metering
    /// for a VoIP line.
    /// </summary>
    public partial class LiveCtrlVoIP1GeneralPanel : UserControl, IMeteringControl
    {
        private VoIP1LineLiveControl liveControl;
        private bool ignoreEvents = false;
        private Color sipRegTextBoxBackColor;
        private bool liveControlTxEnabled;
        private VoIP1VoiceFeaturesLiveController voiceLiveController;
        private VoIP1TonesLiveController toneLiveController;
        private VoIP1CallFeaturesLiveController callLiveController;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LiveCtrlVoIP1GeneralPanel()
        {
            InitializeComponent();
            // Captured right after InitializeComponent so the designer's default colour can be
            // restored. ResetMeteringData and a Valid SIP status both put it back after a Salmon
            // highlight.
            this.sipRegTextBoxBackColor = this.sipRegTextBox.BackColor;
            this.voiceLiveController = new VoIP1VoiceFeaturesLiveController();
            this.toneLiveController = new VoIP1TonesLiveController();
            this.callLiveController = new VoIP1CallFeaturesLiveController();
        }

        #region Properties
        /// <summary>
        /// One switch drives live sending for all three controllers, so they never disagree.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LiveControlTxEnabled { get => liveControlTxEnabled; set { liveControlTxEnabled = value; this.voiceLiveController.LiveControlTxEnabled = value; this.toneLiveController.LiveControlTxEnabled = value; this.callLiveController.LiveControlTxEnabled = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VoIP1CallFeaturesLiveController CallLiveController { get => callLiveController; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VoIP1TonesLiveController ToneLiveController { get => toneLiveController; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VoIP1VoiceFeaturesLiveController VoiceLiveController { get => voiceLiveController; }

        #endregion
        
        #region Event definitions

        public event EventHandler Changing;
        #endregion

        /// <summary>
        /// Set up combo boxes for this control.
        /// </summary>
        public void LayoutControl()
        {
            // Assigning a DataSource selects the first item and raises SelectedIndexChanged. The
            // flag stops the change handlers from writing to a liveControl that has not been set
            // yet.
            ignoreEvents = true;

            // Outband DTMF
            PopulateBooleanComboBox(oobDtmfComboBox);

            // DTMF via sip info
            PopulateEnumComboBox(dtmfViaSipInfoComboBox, typeof(VoIP1DTMFSIPInfo));

            // Auto answer ring count
            PopulateEnumComboBox(autoAnswerRingCountComboBox, typeof(VoIP1RingCount));

            ignoreEvents = false;
        }

        // Set all controls on the Panel from the entity data.
        public void SetControlDetail(VoIP1LineLiveControl liveControl)
        {
            // Setting SelectedItem and SelectedValue below raises the change handlers. With the
            // flag set, loading an entity does not write it back, raise Changing or push a live
            // value.
            ignoreEvents = true;

            this.liveControl = liveControl;

            // Store in out band DTMF
            oobDtmfComboBox.SelectedItem = (this.liveControl.OutOfBandDtmfEnable) ? Resources.IdEnabled : Resources.IdDisabled;

            // Store in dtmf via sip info.
            dtmfViaSipInfoComboBox.SelectedValue = liveControl.DtmfViaSIPInfo;

            // Store in auto answer ring count.
            autoAnswerRingCountComboBox.SelectedValue = liveControl.AutoAnswerRingCount;

            // Store in Codecs
            voipCodecGrid.DataSource = this.liveControl.Codecs;

            // Add controller
            this.voiceLiveController.LiveControl = liveControl;

            this.toneLiveController.LiveControl = liveControl;

            this.callLiveController.LiveControl = liveControl;

            // Refresh out of band DTMF related controls
            this.RefreshOutOfBandDtmfRelatedControls(liveControl.OutOfBandDtmfEnable);

            // Cleared only after every control and controller holds the new entity, so later user
            // edits are handled normally.
            ignoreEvents = false;
        }

        /// <summary>
        /// Set all controls on the Panel into the entity data.
        /// </summary>
        public void SetEntityDetail()
        {
            // Store in out band DTMF
            liveControl.OutOfBandDtmfEnable = oobDtmfComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);

            // Store in dtmf via sip info
            liveControl.DtmfViaSIPInfo = (VoIP1DTMFSIPInfo)dtmfViaSipInfoComboBox.SelectedValue;

            // Store in auto answer ring count
            liveControl.AutoAnswerRingCount = (VoIP1RingCount)autoAnswerRingCountComboBox.SelectedValue;
        }

        /// <summary>
        /// This method returns the live control config blocks according to the data in the live control panel.
        /// </summary>
        /// <returns>The config blocks which contain the live control data.</returns>
        public List<ConfigBlockLiveControl> GetLiveControlConfigBlocksToSend(int lineNumber)
        {
            // The list is always voice features, then tones, then call features, matching the
            // order of GetLiveControlConfigBlocksToRequest.
            return new List<ConfigBlockLiveControl>()
            {
                this.voiceLiveController.GetLiveControlConfigBlock(lineNumber),
                this.toneLiveController.GetLiveControlConfigBlock(lineNumber),
                this.callLiveController.GetLiveControlConfigBlock(lineNumber)
            };
        }

        /// <summary>
        /// Each request block carries the line number as a byte, so only line numbers 0 to 255 keep
        /// their value. The voice block also snapshots the current codec order, enable flags and
        /// jitter values.
        /// </summary>
        public List<ConfigBlockLiveControl> GetLiveControlConfigBlocksToRequest(DeviceTypeId deviceTypeId, int lineNumber)
        {
            var ret = new List<ConfigBlockLiveControl>();

            var codecList = new List<ConfigStructureVoIP1LineCodec>();
            foreach (var c in liveControl.Codecs)
            {
                var codec = new ConfigStructureVoIP1LineCodec();
                codec.Codec = c.Codec;
                codec.Enable = c.Enable;
                codec.MaxJitterBuffer = c.MaxJitterBuffer;
                codec.MinJitterBuffer = c.MinJitterBuffer;

                codecList.Add(codec);
            }

            ret.Add(new ConfigBlockVoIP1LineVoiceFeatures(deviceTypeId, (byte)lineNumber, codecList, Project.IsTeltetiaReleaseVersion));
            ret.Add(new ConfigBlockVoIP1LineTones(deviceTypeId, (byte)lineNumber, Project.IsTeltetiaReleaseVersion));
            ret.Add(new ConfigBlockVoIP1LineCallFeatures(deviceTypeId, (byte)lineNumber, Project.IsTeltetiaReleaseVersion));

            return ret;
        }

        /// <summary>
        /// ignoreEvents is not raised here. The combo assignments below run OnVoIPTonesChanged and
        /// OnVoIPCallFeaturesChanged exactly as a user edit would.
        /// </summary>
        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            switch (liveControlConfigBlock.GUID.BlockId.BlockType)
            {
                case ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE:
                    {
                        var liveControlData = liveControlConfigBlock as ConfigBlockVoIP1LineVoiceFeatures;
                        if (liveControlData != null)
                        {
                            // The grid's DataSource is liveControl.Codecs, set in
                            // SetControlDetail. Clearing and refilling it therefore replaces the
                            // entity's codec list in place, in the order the device reported. The
                            // cast needs SetControlDetail to have run first.
                            var g = this.voipCodecGrid.DataSource as BaseList<VoIP1CodecInfo>;
                            g.Clear();
                            foreach (var c in liveControlData.Codecs)
                            {
                                var codec = new VoIP1CodecInfo();
                                codec.Codec = c.Codec;
                                codec.Enable = c.Enable;
                                codec.MaxJitterBuffer = c.MaxJitterBuffer;
                                codec.MinJitterBuffer = c.MinJitterBuffer;

                                g.Add(codec);
                            }
                            // Rows were changed on the list directly, so the grid must be told to
                            // redraw.
                            this.voipCodecGrid.RefreshDataSource();
                        }
                        break;
                    }
                case ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES:
                    {
                        var liveControlData = liveControlConfigBlock as ConfigBlockVoIP1LineTones;
                        if (liveControlData != null)
                        {
                            this.dtmfViaSipInfoComboBox.SelectedValue = liveControlData.DtmfViaSIPInfo;
                            this.oobDtmfComboBox.SelectedItem = (liveControlData.OutOfBandDtmfEnable) ? Resources.IdEnabled : Resources.IdDisabled;
                        }
                        break;
                    }
                case ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL:
                    {
                        var liveControlData = liveControlConfigBlock as ConfigBlockVoIP1LineCallFeatures;
                        if (liveControlData != null)
                        {
                            this.autoAnswerRingCountComboBox.SelectedValue = liveControlData.AutoAnswerRingCount;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Method is triggered when querying the Minimum receive jitter buffer comboBox.
        /// Present the list of possible values to the user.
        /// </summary>
        private void OnMinJitterBufferComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            var rieDropDown = sender as DevExpress.XtraEditors.ComboBoxEdit;
            // The list is rebuilt on every popup, so it never shows duplicates and always reflects
            // the current Manager.VoIP1 values.
            rieDropDown.Properties.Items.Clear();

            foreach (uint value in Manager.VoIP1.MinJitterBufferList)
            {
                rieDropDown.Properties.Items.Add(value);
            }
        }

        /// <summary>
        /// Method is triggered when querying the Maximum receive jitter buffer comboBox.
        /// This method will populate the cell values.
        /// Present the list of possible values to the user.
        /// </summary>
        private void OnMaxJitterButterComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            var rieDropDown = sender as DevExpress.XtraEditors.ComboBoxEdit;
            rieDropDown.Properties.Items.Clear();

            foreach (uint value in Manager.VoIP1.MaxJitterBufferList)
            {
                rieDropDown.Properties.Items.Add(value);
            }
        }

        /// <summary>
        /// Method is triggered when the user clicks the 'Move up' button.
        /// This method will swap the current and previous codec in priority.
        /// </summary>
        private void OnMoveUpButtonClicked(object sender, EventArgs e)
        {
            // Commits a pending cell edit to the row before the row moves. Otherwise the edit
            // would land on whichever row takes that position.
            this.voipCodecGridView.CloseEditor();

            var index = this.voipCodecGridView.FocusedRowHandle;
            // The top row cannot move up. Row handles equal list indexes only because sorting,
            // grouping and filtering are turned off on the grid view.
            if (index > 0)
            {
                var currentCodec = this.voipCodecGridView.GetRow(index) as VoIP1CodecInfo;
                this.liveControl.Codecs.Remove(currentCodec);
                // After Remove, index - 1 is the slot above. Example: [A,B,C] with B focused (1)
                // becomes [A,C], then inserting at 0 gives [B,A,C].
                this.liveControl.Codecs.Insert(index - 1, currentCodec);

                this.voipCodecGrid.RefreshDataSource();
                // Focus follows the moved codec, so repeated clicks keep moving the same codec.
                this.voipCodecGridView.FocusedRowHandle = index - 1;

                this.OnChanging();

                this.voiceLiveController.UpdateLiveControlValue();
            }
        }

        /// <summary>
        /// Method is triggered when the user clicks the 'Move down' button.
        /// This method will swap the current and next codec in priority.
        /// </summary>
        private void OnMoveDownButtonClicked(object sender, EventArgs e)
        {
            this.voipCodecGridView.CloseEditor();

            var index = this.voipCodecGridView.FocusedRowHandle;
            // The last row cannot move down.
            if (index < this.liveControl.Codecs.Count - 1)
            {
                var currentCodec = this.voipCodecGridView.GetRow(index) as VoIP1CodecInfo;
                this.liveControl.Codecs.Remove(currentCodec);
                // Example: [A,B,C] with B focused (1) becomes [A,C], then inserting at 2 gives
                // [A,C,B].
                this.liveControl.Codecs.Insert(index + 1, currentCodec);

                this.voipCodecGrid.RefreshDataSource();
                this.voipCodecGridView.FocusedRowHandle = index + 1;

                this.OnChanging();

                this.voiceLiveController.UpdateLiveControlValue();
            }
        }

        #region Event Handlers
        /// <summary>
        /// Method is triggered when the call features value are changing.
        /// </summary>
        private void OnVoIPCallFeaturesChanged(object sender, EventArgs e)
        {
            // Update entity with current dropdown selections
            if (!ignoreEvents)
            {
                // Changing is raised before the entity is updated, so listeners see the change
                // starting.
                OnChanging();

                SetEntityDetail();

                this.callLiveController.UpdateLiveControlValue();
            }
        }

        /// <summary>
        /// Method is triggered when the tones value are changing.
        /// </summary>
        private void OnVoIPTonesChanged(object sender, EventArgs e)
        {
            // Update entity with current dropdown selections
            if (!ignoreEvents)
            {
                // Reads the combo directly so the SIP INFO enable state updates even before the
                // entity is written.
                var outOfBandDtmfEnable = oobDtmfComboBox.SelectedItem.ToString().Equals(Resources.IdEnabled);
                this.RefreshOutOfBandDtmfRelatedControls(outOfBandDtmfEnable);

                OnChanging();

                SetEntityDetail();


                this.toneLiveController.UpdateLiveControlValue();
            }
        }

        /// <summary>
        /// Method is triggered when the voice option changed (checked/unchecked) for a given codec
        /// of the grid.
        /// </summary>
        private void OnUseCodecCheckEditCheckedChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                // CheckedChanged fires before the grid commits the value. PostEditor pushes it
                // into the bound VoIP1CodecInfo so the controller sees the new Enable flag.
                this.voipCodecGridView.PostEditor();

                OnChanging();

                this.voiceLiveController.UpdateLiveControlValue();
            }
        }

        /// <summary>
        /// Method is triggered when the user is changing a jitter value comboBox.
        /// </summary>
        private void OnJitterComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                // Same as for the check box: the chosen jitter value must reach the row before the
                // controller reads it.
                this.voipCodecGridView.PostEditor();

                OnChanging();

                this.voiceLiveController.UpdateLiveControlValue();
            }
        }

        /// <summary>
        /// This method is used to trigger the event that some values on this control are changing.
        /// </summary>
        private void OnChanging()
        {
            // Checked again here because the move buttons call this without their own guard.
            if (!ignoreEvents)
            {
                if (this.Changing != null)
                {
                    this.Changing(this, new EventArgs());
                }
            }
        }
        #endregion

        /// <summary>
        /// Populates a comboBox with the selection enabled/disabled.
        /// </summary>
        private void PopulateBooleanComboBox(ComboBox comboBox)
        {
            comboBox.Items.Add(Resources.IdEnabled);
            comboBox.Items.Add(Resources.IdDisabled);
        }

        /// <summary>
        /// Populates an enum comboBox with the proper values.
        /// </summary>
        private void PopulateEnumComboBox(ComboBox comboBox, Type enumType)
        {
            // SelectedValue holds the enum Key, and the list shows its Value text. The casts in
            // SetEntityDetail depend on this.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = EnumHelper.ToList(enumType);
        }


        /// <summary>
        /// Refresh the out of band dtmf related controls.
        /// </summary>
        /// <param name="outOfBandDtmfEnable">If out of band DTMF are enable.</param>
        private void RefreshOutOfBandDtmfRelatedControls(bool outOfBandDtmfEnable)
        {
            // Disable the dtmf via sip info if out of band dtmf enable, and vice-versa.
            dtmfViaSipInfoComboBox.Enabled = !outOfBandDtmfEnable;
        }


        #region IMeteringControl Members
        public bool SetMeteringData(BaseMeteringData data, int lineNumber)
        {
            bool ret = true;
            uint value = 0;
            switch (data.DataType)
            {
                case MeteringDataTypes.TelcoLineReady:
                    lineReadyTextBox.Text = ((SimpleMeteringData)data).GetChannelActive(lineNumber) ? Resources.IdYes : Resources.IdNo;
                    break;
                case MeteringDataTypes.TelcoLineRinging:
                    ringingTextBox.Text = ((SimpleMeteringData)data).GetChannelActive(lineNumber) ? Resources.IdYes : Resources.IdNo;
                    break;
                case MeteringDataTypes.TelcoLineInUse:
                    lineInUseTextBox.Text = ((SimpleMeteringData)data).GetChannelActive(lineNumber) ? Resources.IdYes : Resources.IdNo;
                    break;
                case MeteringDataTypes.SipRegistrationStatus:
                    value = ((SimpleMeteringData)data).Get32BitChannelValue(lineNumber);
                    // Only codes 0 to 255 pass, so the byte cast below keeps the value. For
                    // example, 0x105 is ignored rather than being read as 5.
                    if (value >= 0 && value <= 0xFF)
                    {
                        // An undefined code leaves the box blank, and the background keeps its
                        // last colour.
                        sipRegTextBox.Text = string.Empty;
                        // Enum.IsDefined is given a byte, which requires SIPRegistrationStatus to
                        // have byte as its underlying type. Otherwise it throws.
                        if (Enum.IsDefined(typeof(SIPRegistrationStatus), (byte)value))
                        {
                            var status = (SIPRegistrationStatus)((byte)value);
                            sipRegTextBox.Text = status.GetDescription();
                            sipRegTextBox.BackColor = (status == SIPRegistrationStatus.Registered) ? sipRegTextBoxBackColor : Color.Salmon;
                        }
                    }
                    break;
                case MeteringDataTypes.VoIP1Codec:
                    value = ((SimpleMeteringData)data).Get32BitChannelValue(lineNumber);
                    if (value >= 0 && value <= 0xFF)
                    {
                        // Codes that are not defined in VoIP1Codec show as blank. Like above, this
                        // relies on the enum being byte-based.
                        codecUsedTextBox.Text = Enum.IsDefined(typeof(VoIP1Codec), (byte)value) ? ((VoIP1Codec)((byte)value)).GetDescription() : string.Empty;
                    }
                    break;
                case MeteringDataTypes.VoIP1PacketSize:
                    // Packet size is shown as the raw number. The "Idms" label next to the box
                    // gives its unit.
                    packetSizeTextBox.Text = ((SimpleMeteringData)data).Get32BitChannelValue(lineNumber).ToString();
                    break;
                case MeteringDataTypes.VoIP1RtpPacketsReceived:
                    receivedRtpPacketTextBox.Text = ((SimpleMeteringData)data).Get32BitChannelValue(lineNumber).ToString();
                    break;
                case MeteringDataTypes.VoIP1RtpPacketsSent:
                    sentRtpPacketsTextBox.Text = ((SimpleMeteringData)data).Get32BitChannelValue(lineNumber).ToString();
                    break;
                default:
                    // Returns false for metering types this panel does not handle, so the data is
                    // reported as not consumed.
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Clears every metering field and restores the SIP box colour saved in the constructor.
        /// </summary>
        public void ResetMeteringData()
        {
            this.lineReadyTextBox.Text = string.Empty;
            this.ringingTextBox.Text = string.Empty;
            this.lineInUseTextBox.Text = string.Empty;
            this.codecUsedTextBox.Text = string.Empty;
            this.packetSizeTextBox.Text = string.Empty;
            this.receivedRtpPacketTextBox.Text = string.Empty;
            this.sentRtpPacketsTextBox.Text = string.Empty;
            this.sipRegTextBox.Text = string.Empty;
            this.sipRegTextBox.BackColor = sipRegTextBoxBackColor;
        }
        #endregion
    }
}
