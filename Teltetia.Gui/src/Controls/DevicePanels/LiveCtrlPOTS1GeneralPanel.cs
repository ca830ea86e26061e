/*
 * Edits and displays the live-control settings and line status of one POTS line. SetControlDetail
 * binds a POTS1LineLiveControl entity and fills the ring tone spin edit and the two combo boxes.
 * User edits go through the change handlers, which raise Changing, copy the control values back
 * into the entity and, when sending is enabled and LiveControlService allows it, ask the service
 * to send an update for this line. SetLiveControl applies incoming config blocks for the matching
 * channel on the UI thread, and SetMeteringData writes status values into the read-only boxes.
 * LayoutControl is expected to run before SetControlDetail, because the combo boxes only get their
 * data sources and value members there, and ignoreEvents mutes the handlers during every
 * programmatic update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.BusinessLayer;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public partial class LiveCtrlPOTS1GeneralPanel : UserControl, ILiveController, IMeteringControl
    {
        /// <summary>
        /// Entity bound by SetControlDetail; it is the source of GetLiveControlConfigBlock and the
        /// target of SetEntityDetail, so both need it set first.
        /// </summary>
        private POTS1LineLiveControl liveControl;
        /// <summary>
        /// True while code sets control values, so the change handlers neither raise Changing nor
        /// send the values back to the device.
        /// </summary>
        private bool ignoreEvents;

        //Controller state information
        private bool isDeviceUpdated;
        /// <summary>
        /// Checked by UpdateLiveControlValue before any update is sent; it changes only through
        /// LiveControlTxEnabled.
        /// </summary>
        private bool liveControlTxEnabled;
        /// <summary>
        /// Set by SetControlDeviceTypeForLiveControl and passed to LiveControlService with each
        /// update.
        /// </summary>
        private byte worldId;
        private DeviceTypeId deviceTypeId;

        //Line this control is for
        private int lineNumber;

        //Store values that need to bee reset
        private Color lineFaultMessageBackColor;

        #region Event notifiers
        /// <summary>
        /// Raised on a user edit before the entity is updated, so subscribers still see the old
        /// entity values.
        /// </summary>
        public EventHandler Changing;
        #endregion

        public LiveCtrlPOTS1GeneralPanel()
        {
            InitializeComponent();

            //Initialize data members
            isDeviceUpdated = true;
            lineNumber = 1;

            // Captured so ResetMeteringData and a NoFault report can restore the default colour
            // after a fault has turned the box salmon.
            lineFaultMessageBackColor = lineFaultMessageValueTextBox.BackColor;
        }

        /// <summary>
        /// SetControlDetail also writes lineNumber from its line index, so whichever of the two
        /// runs last decides the line.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceTypeId, int lineNumber)
        {
            this.lineNumber = lineNumber;
            this.worldId = worldId;
            this.deviceTypeId = deviceTypeId;
        }

        /// <summary>
        /// Values come from the bound entity, not from the controls, so they reflect the last
        /// SetEntityDetail; chanReq is narrowed to a byte.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // Don't send the Relative level if the firmware is not a Teltetia release version.
            return new ConfigBlockPOTS1GeneralLine(deviceTypeId.DeviceType, deviceTypeId.DeviceId, (byte)chanReq,
                                                   liveControl.RingToneLevel, liveControl.LocalDtmfLevel, liveControl.AutoAnswerRingCount, liveControl.AutoDisconnect, Project.IsTeltetiaReleaseVersion);
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock) 
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke only queues the call on the UI thread, so the caller returns before
                // the values are applied.
                this.BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlConfigBlock);
            }
            else
            {
                var castConfigBlock = liveControlConfigBlock as ConfigBlockPOTS1GeneralLine;
                // Blocks of another type or for another line are ignored; lineNumber is one-based
                // here.
                if ((castConfigBlock != null) && (castConfigBlock.GetChannelNumber() == this.lineNumber))
                {
                    // ignoreEvents is set here, so these assignments do not raise the change
                    // handlers and are not sent back to the device.
                    ignoreEvents = true;
                    // Only the controls change on this path; the bound entity keeps its values
                    // until the next user edit calls SetEntityDetail.
                    ringToneLevelSpinEdit.Value = (decimal)castConfigBlock.RingToneLevel;
                    autoAnswerRingCountComboBox.SelectedValue = castConfigBlock.AutoAnswerRingCount;
                    autoDisconnectComboBox.SelectedValue = castConfigBlock.AutoDisconnect;
                    ignoreEvents = false;
                }
            }
        }

        #region ILiveController
        /// <summary>
        /// Hidden from the designer so the flag is never serialized into designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LiveControlTxEnabled
        {
            get
            {
                return liveControlTxEnabled;
            }
            set
            {
                liveControlTxEnabled = value;
            }
        }

        public int GetLiveControlChannel()
        {
            return lineNumber;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return deviceTypeId;
        }

        /// <summary>
        /// Each panel controls a single line.
        /// </summary>
        public bool MultiChannelControl
        {
            get { return false; }
        }

        public bool IsDeviceLiveControlUpdated
        {
            get
            {
                return isDeviceUpdated;
            }
            set
            {
                isDeviceUpdated = value;
            }
        }
        #endregion
        #region Public Methods
        public void LayoutControl()
        {
            // Setting DataSource raises SelectedIndexChanged, so events are muted while the lists
            // are bound.
            ignoreEvents = true;

            PopulateEnumComboBox(autoAnswerRingCountComboBox, typeof(POTS1RingCount));
            PopulateEnumComboBox(autoDisconnectComboBox, typeof(POTS1AutoDisconnection));
            // Limits the ring tone level to the range -100 to 0.
            ringToneLevelSpinEdit.Properties.MinValue =  new decimal(-100);
            ringToneLevelSpinEdit.Properties.MaxValue = decimal.Zero;

			ignoreEvents = false;
		}

        /// <summary>
        /// lineIndex is zero-based; index 0 gives lineNumber 1.
        /// </summary>
        public void SetControlDetail(POTS1LineLiveControl liveControl, int lineIndex)
        {
            ignoreEvents = true;

			this.liveControl = liveControl;
            //Set line number for use in dynamic scaling
            this.lineNumber = (lineIndex + 1);

			ringToneLevelSpinEdit.Value = (decimal)liveControl.RingToneLevel;
            autoAnswerRingCountComboBox.SelectedValue = liveControl.AutoAnswerRingCount;
            autoDisconnectComboBox.SelectedValue = liveControl.AutoDisconnect;

            // Called directly because assigning an unchanged SelectedValue raises no
            // SelectedIndexChanged, which would leave the label out of date.
            UpdateCallerIDWillNotWorkLabelVisibility();

            ignoreEvents = false;
		}

        /// <summary>
        /// Needs a selection in both combo boxes, since unboxing a null SelectedValue throws.
        /// </summary>
        public void SetEntityDetail()
        {
            liveControl.RingToneLevel = (float)ringToneLevelSpinEdit.Value;
            liveControl.AutoAnswerRingCount = (POTS1RingCount)autoAnswerRingCountComboBox.SelectedValue;
            liveControl.AutoDisconnect = (POTS1AutoDisconnection)autoDisconnectComboBox.SelectedValue;
        }

        #endregion
        #region Private Methods
        private void PopulateEnumComboBox(ComboBox comboBox, Type enumType)
        {
            // DisplayMember and ValueMember are set before DataSource, so each item shows its
            // Value and SelectedValue returns its Key.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = EnumHelper.ToList(enumType);
        }

        private void UpdateLiveControlValue()
        {
            // Both the local flag and the service check must pass; the service is handed this
            // panel along with the line number.
            if (liveControlTxEnabled && (LiveControlService.CanControlSendLiveControl(this)))
            {
                LiveControlService.UpdateLiveControlValue(worldId, deviceTypeId, this, LiveControlType.POTS_LINE_CONTROL, lineNumber);
            }
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                if (null != Changing)
                {
                    Changing(sender, e);
                }

                SetEntityDetail();
                UpdateLiveControlValue();
            }
        }

        /// <summary>
        /// Shares its logic with OnValueChanged, then also refreshes the caller ID warning.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents)
            {
                if (null != Changing)
                {
                    Changing(sender, e);
                }

                SetEntityDetail();
                UpdateLiveControlValue();
            }

            // Outside the ignoreEvents check, so the warning also follows selections made by code.
            if (sender == autoAnswerRingCountComboBox)
            {
                UpdateCallerIDWillNotWorkLabelVisibility();
            }
        }

        private void UpdateCallerIDWillNotWorkLabelVisibility()
        {
            // With no selection, the label keeps its current visibility.
            if (autoAnswerRingCountComboBox.SelectedValue != null)
            {
                // Only a ring count of Ring1 shows the warning.
                if ((POTS1RingCount)autoAnswerRingCountComboBox.SelectedValue == POTS1RingCount.Ring1)
                {
                    callerIDWillNotWorkLabel.Visible = true;
                }
                else
                {
                    callerIDWillNotWorkLabel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Reads channel values with the lineNumber parameter, not the field; returns false for
        /// data types it does not show, leaving the boxes unchanged.
        /// </summary>
        public bool SetMeteringData(BaseMeteringData data, int lineNumber)
        {
            var result = true;

            switch (data.DataType)
            {
                case (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineReady:
                    lineReadyTextBox.Text = ((SimpleMeteringData)data).GetChannelActive(lineNumber) ? Resources.IdYes : Resources.IdNo;
                    break;
                case (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineRinging:
                    ringingTextBox.Text = ((SimpleMeteringData)data).GetChannelActive(lineNumber) ? Resources.IdYes : Resources.IdNo;
                    break;
                case (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineInUse:
                    lineInUseTextBox.Text = ((SimpleMeteringData)data).GetChannelActive(lineNumber) ? Resources.IdYes : Resources.IdNo;
                    break;
                case (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineFaultMessage:
                    // Values above 255 are skipped, so the previous text and colour stay.
                    uint statusValue = ((SimpleMeteringData)data).Get32BitChannelValue(lineNumber);

                    //Ensure value is within byte range
                    if ((statusValue >= byte.MinValue) && (statusValue <= byte.MaxValue))
                    {
                        // Cleared first, so a code not defined in POTS1LineFaultMessage leaves the
                        // box empty, though its colour is kept.
                        lineFaultMessageValueTextBox.Text = string.Empty;

                        // The value is passed as a byte, which Enum.IsDefined accepts only if the
                        // enum's underlying type is byte.
                        if (Enum.IsDefined(typeof(POTS1LineFaultMessage), (byte)statusValue))
                        {
                            var pots1LineFaultMessage = (POTS1LineFaultMessage)((byte)statusValue);
                            lineFaultMessageValueTextBox.Text = pots1LineFaultMessage.GetDescription();
                            lineFaultMessageValueTextBox.BackColor = (pots1LineFaultMessage == POTS1LineFaultMessage.NoFault) ? lineFaultMessageBackColor : Color.Salmon;
                        }
                    }
                    break;
                case (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineVoltage:
                    // The signed byte is shown as is with a unit, so -48 appears as "-48 V".
                    lineVoltageValueTextBox.Text = string.Format("{0} V", ((SimpleMeteringData)data).GetChannelSignedByteValue(lineNumber));
                    break;
                case (MeteringDataTypes)POTS1MeteringDataTypes.POTS1LineCurrent:
                    // The raw 32-bit value is divided by ScalingFactorForLineCurrent, multiplied
                    // by CurrentPerBitForLineCurrent and shown with one decimal place.
                    lineCurrentValueTextBox.Text = string.Format("{0:0.0} mA", ETC2Card.CurrentPerBitForLineCurrent * ((float)((SimpleMeteringData)data).Get32BitChannelValue(lineNumber) / ETC2Card.ScalingFactorForLineCurrent)); 
                  break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        public void ResetMeteringData()
        {
            lineReadyTextBox.Text = String.Empty;
            ringingTextBox.Text = String.Empty;
            lineInUseTextBox.Text = String.Empty;
            lineVoltageValueTextBox.Text = String.Empty;
            lineCurrentValueTextBox.Text = String.Empty;
            lineFaultMessageValueTextBox.Text = String.Empty;

            // The colour is restored too, so a cleared box no longer shows an earlier fault.
            lineFaultMessageValueTextBox.BackColor = lineFaultMessageBackColor;
        }
        #endregion
    }
}
