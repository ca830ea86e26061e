/*
 * Wraps one amplifier output channel as a tree node for the ELD editing view. It works on a
 * private copy of the device channel and derives a status text and traffic-light color from it.
 * Edits arrive through the property setters, which write the copy, refresh the node's row in the
 * parent's OutputChannels list and recompute status; SetEntityDetail later writes the edited
 * values back to the original channel. Live device state enters through UpdateChannelAvailability,
 * and PLD detection enters through PldDetectionStatus and SetProgress. Changes are forwarded to a
 * linked-chassis node and, for some properties, to a one-to-one failover node so paired nodes stay
 * in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.ELDControl
{
    class OutputChannelNode : BaseNode, INotifyPropertyChanged
    {
        /// <summary>
        /// Last fault flag and raw PLD metering bits stored by UpdateChannelAvailability; the bits
        /// are tested in GetColorAndStatusTextFromMeteringFlags.
        /// </summary>
        bool channelIsInFault = false;
        uint pldStatusValue;
 
        /// <summary>
        /// These start as online, active and installed so a node shows no fault before the first
        /// availability report, and ResetStatus restores these same values.
        /// </summary>
        bool channelIsOnline = true;
        bool channelIsActive = true;
        bool channelIsInstalled = true;
 
        /// <summary>
        /// This is a resource key, not display text: it is looked up through
        /// Resources.ResourceManager when the card is not installed.
        /// </summary>
        string cardNotPresentOrUnconfiguredText;

        protected int pldDetectionProgress = 0;
        /// <summary>
        /// Every getter and setter uses this edited copy, while originalChannel stays untouched
        /// until SetEntityDetail copies values back.
        /// </summary>
        DeviceAudioOutputChannel dataSourceChannel;
        DeviceAudioOutputChannel originalChannel;
        NetworkedAmplifierProcessorNode parent;
        BindingList<ELDNode> elds;

        PLDDetectionStatus pldDetectionStatus = PLDDetectionStatus.NeedCalibration;

        /// <summary>
        /// There are two kinds of partner. The linked-chassis node receives every propagated
        /// change. The one-to-one node receives ELD type changes, forced None types, and PLD status
        /// only while IsAvailableInFailoverMode is true.
        /// </summary>
        OutputChannelNode linkedChassisFailoverChannel;
        bool isAvailableInFailoverMode = true;
        OutputChannelNode oneToOneChannelFailover;
        /// <summary>
        /// Set on this node while it pushes PLD or Location to the linked node, so a link pointing
        /// back to this node stops after one hop instead of recursing.
        /// </summary>
        bool linkedChassisUpdating;

        /// <summary>
        /// Deep-copies the channel through the clipboard copier so edits stay on the copy. A
        /// channel whose PLD is already configured starts as Calibrated; any other starts as
        /// NeedCalibration.
        /// </summary>
        public OutputChannelNode(DeviceAudioOutputChannel channel, string cardNotPresentOrUnconfiguredText)
        {
            originalChannel = channel;
            dataSourceChannel = new DeviceAudioOutputChannel();
            new BusinessLayer.Clipboard.CopyDeviceAudioOutputChannel().Copy(channel, dataSourceChannel, channel.HardwareDevice);

            this.item = dataSourceChannel.Name;
            this.cardNotPresentOrUnconfiguredText = cardNotPresentOrUnconfiguredText;

            pldDetectionStatus = PLDDetectionStatus.NeedCalibration;
            if (dataSourceChannel.Pld.IsConfigured)
            {
                pldDetectionStatus = PLDDetectionStatus.Calibrated;
            }
        }

        public OutputChannelNode OneToOneChannelFailover
        {
            get { return oneToOneChannelFailover; }
            set { oneToOneChannelFailover = value; }
        }

        public bool IsAvailableInFailoverMode
        {
            get { return isAvailableInFailoverMode; }
            set { isAvailableInFailoverMode = value; }
        }

        public OutputChannelNode LinkedChassisFailoverChannelNode
        {
            get { return linkedChassisFailoverChannel; }
            set { linkedChassisFailoverChannel = value; }
        }

        public byte ChannelNumber
        {
            get { return dataSourceChannel.ChannelNumber; }
        }

        public Zone Zone
        {
            get { return dataSourceChannel.Zone; }
        }

        public EmergencyZone EmergencyZone
        {
            get { return dataSourceChannel.EmergencyZone; }
        }

        public AmplifierPowerLevels PowerLevel
        {
            get { return dataSourceChannel.PowerLevel; }
        }

        public AmplifierImpedances Impedance
        {
            get { return dataSourceChannel.Impedance; }
        }

        public HardwareDevice HardwareDevice
        {
            get { return dataSourceChannel.HardwareDevice; }
        }

        #region Properties

        /// <summary>
        /// This is a plain setter with no row refresh or propagation; SetProgress is the path that
        /// refreshes the row and updates the linked node.
        /// </summary>
        public int PldDetectionProgress
        {
            get { return pldDetectionProgress; }
            set { pldDetectionProgress = value; }
        }

        public PLDDetectionStatus PldDetectionStatus
        {
            get { return pldDetectionStatus; }
            // Entering either in-progress step marks the channel offline, so
            // CardIsInstalledAndOnline turns false during detection. The linked node gets the
            // value through its setter, which stops because the value then no longer differs. The
            // one-to-one node gets a direct field write, so that node neither forwards the value
            // nor goes offline.
            set
            {
                if (pldDetectionStatus != value)
                {
                    pldDetectionStatus = value;

                    if (pldDetectionStatus == PLDDetectionStatus.InProgressStep1
                        || pldDetectionStatus == PLDDetectionStatus.InProgressStep2)
                    {
                        channelIsOnline = false;
                    }

                    if (linkedChassisFailoverChannel != null)
                    {
                        linkedChassisFailoverChannel.PldDetectionStatus = value;
                    }

                    if (IsAvailableInFailoverMode && oneToOneChannelFailover != null)
                    {
                        oneToOneChannelFailover.pldDetectionStatus = value;
                    }
                }
            }
        }

        public bool CardIsInstalledAndOnline
        {
            get { return (channelIsInstalled && channelIsOnline); }
        }

        public bool IsOnline
        {
            get { return channelIsOnline; }
            set { channelIsOnline = value; }
        }

        public bool ChannelIsActive
        {
            get { return channelIsActive; }
        }

        public NetworkedAmplifierProcessorNode NetworkedAmplifierProcessorNode
        {
            get { return parent; }
        }

        /// <summary>
        /// The list is created on first read so callers never see null; UpdateStatus compares its
        /// Count with EldCount.
        /// </summary>
        public BindingList<ELDNode> ELDs
        {
            get
            {
                if (elds == null)
                {
                    elds = new BindingList<ELDNode>();
                }
                return elds;
            }
        }

        public override int StateImageIndex
        {
            get
            {
                return -1;
            }
        }

        #endregion //Properties

        /// <summary>
        /// Renames only the node text and refreshes the row; the channel copy's Name and the
        /// original channel are not changed.
        /// </summary>
        public void SetName(string name)
        {
            this.item = name;
            SignalThatWeWereUpdated();
        }

        public byte EldCount
        {
            get { return dataSourceChannel.EldCount; }
            // A nonzero count clears the one-to-one partner's ELD type to None. The linked sync
            // runs even when this value was unchanged. Example with A and B linked both ways:
            // setting 2 on A stores it and pushes 2 to B. B then pushes 2 back to A, where both
            // equality checks fail, ending the exchange.
            set
            {
                if (dataSourceChannel.EldCount != value)
                {
                    dataSourceChannel.EldCount = value;

                    SignalThatWeWereUpdated();

                    if (value > 0)
                    {
                        if (oneToOneChannelFailover != null)
                        {
                            oneToOneChannelFailover.ELDType = ELDType.None;
                        }
                    }

                    UpdateStatus(false);
                }


                if (linkedChassisFailoverChannel != null)
                {
                    if (linkedChassisFailoverChannel.EldCount != value)
                    {
                        linkedChassisFailoverChannel.EldCount = value;
                    }
                }
            }
        }

        public PLD PLD
        {
            get { return dataSourceChannel.Pld; }
            // The incoming PLD is copied into the existing Pld object rather than replacing it,
            // and the detection status is reset from IsConfigured. Example with A and B linked
            // both ways: A raises its flag and sets B.PLD. B copies, raises its own flag and sets
            // A.PLD, which returns at once because A's flag is still set.
            set
            {
                if (!linkedChassisUpdating)
                {
                    new BusinessLayer.Clipboard.CopyPLD().Copy(value, this.dataSourceChannel.Pld);
                    this.pldDetectionStatus = (dataSourceChannel.Pld.IsConfigured ? PLDDetectionStatus.Calibrated : PLDDetectionStatus.NeedCalibration);
                    SignalThatWeWereUpdated();

                    if (linkedChassisFailoverChannel != null)
                    {
                        linkedChassisUpdating = true;
                        linkedChassisFailoverChannel.PLD = value;
                        linkedChassisUpdating = false;
                    }
                }
            }
        }

        public ELDType ELDType
        {
            get { return dataSourceChannel.ELDType; }
            // This is the only setter that raises PropertyChanged. Both partners receive the new
            // type whether or not this node changed, and without the IsAvailableInFailoverMode
            // gate used for PLD status.
            set
            {
                if (dataSourceChannel.ELDType != value)
                {
                    dataSourceChannel.ELDType = value;

                    SignalThatWeWereUpdated();
                    OnPropertyChanged("ELDType");
                    UpdateStatus(false);
                }

                if (linkedChassisFailoverChannel != null)
                {
                    if (linkedChassisFailoverChannel.ELDType != value)
                    {
                        linkedChassisFailoverChannel.ELDType = value;
                    }
                }
                if (oneToOneChannelFailover != null)
                {
                    if (oneToOneChannelFailover.ELDType != value)
                    {
                        oneToOneChannelFailover.ELDType = value;
                    }
                }
            }
        }

        public override string Location
        {
            // With an ELD type other than None, the location lives in the PLD record; otherwise it
            // uses the base node's location.
            get
            {
                if (dataSourceChannel.ELDType != ELDType.None)
                {
                    return dataSourceChannel.Pld.Location;
                }
                else
                {
                    return base.Location;
                }
            }
            set
            {
                // With ELD type None, the base location is written and the row refreshed even when
                // the value is unchanged. The flag stops the linked push from echoing back, as in
                // the PLD setter.
                if (!linkedChassisUpdating)
                {
                    if (dataSourceChannel.ELDType != ELDType.None)
                    {
                        if (dataSourceChannel.Pld.Location != value)
                        {
                            dataSourceChannel.Pld.Location = value;

                            SignalThatWeWereUpdated();
                        }
                    }
                    else
                    {
                        base.Location = value;

                        SignalThatWeWereUpdated();
                    }

                    if (linkedChassisFailoverChannel != null)
                    {
                        linkedChassisUpdating = true;
                        linkedChassisFailoverChannel.Location = value;
                        linkedChassisUpdating = false;
                    }
                }       
            }
        }

        /// <summary>
        /// The linked node is updated only on an actual change, so a mutual link stops once both
        /// hold the same progress.
        /// </summary>
        public void SetProgress(int progress)
        {
            if (pldDetectionProgress != progress)
            {
                pldDetectionProgress = progress;
                SignalThatWeWereUpdated();

                if (linkedChassisFailoverChannel != null)
                {
                    linkedChassisFailoverChannel.SetProgress(progress);
                }
            }
        }

        public void SetParentOutputChannel(NetworkedAmplifierProcessorNode parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Rebuilds the original's ELD list from the current node collection, each new ELD carrying
        /// only MAC address and location. It then copies type, count and PLD. The node name set
        /// through SetName is not written back here.
        /// </summary>
        public void SetEntityDetail()
        {
            originalChannel.ELDs.Clear();

            foreach (ELDNode oldEldText in this.ELDs)
            {
                ELD eld = new ELD();
                eld.MACAddress = oldEldText.MACAddress;
                eld.Location = oldEldText.Location;
                originalChannel.ELDs.Add(eld);
            }
            originalChannel.ELDType = dataSourceChannel.ELDType;
            originalChannel.EldCount = dataSourceChannel.EldCount;
            new BusinessLayer.Clipboard.CopyPLD().Copy(dataSourceChannel.Pld, originalChannel.Pld);
        }

        /// <summary>
        /// Returns true only when something changed. The PLD bits count as a change only for a PLD
        /// ELD type, so for other types a new pldStatus alone is neither stored nor reported. On a
        /// change, every value is stored and logged to the console with the device id and PLD bits
        /// in hex. Status is then recomputed with forceUpdate, so the row refreshes even if the
        /// text and color come out the same.
        /// </summary>
        public bool UpdateChannelAvailability(bool isOnline, bool isActive, bool inFault, bool isInstalled, uint pldStatus)
        {
            bool retVal = false;

            if (channelIsActive != isActive
                || channelIsOnline != isOnline
                || channelIsInFault != inFault
                || channelIsInstalled != isInstalled
                || (ELDDefaultAndLimits.IsPLD(dataSourceChannel.ELDType) && pldStatusValue != pldStatus))
            {
                channelIsActive = isActive;
                channelIsOnline = isOnline;
                channelIsInFault = inFault;
                channelIsInstalled = isInstalled;
                pldStatusValue = pldStatus;
                Console.WriteLine("\r\nChannel Status changed of device 0x{0}:\r\n- Channel {1}\r\n- Online {2}\r\n- Active {3}\r\n- InFault {4}\r\n- Installed {5}\r\n- PLd Status 0x{6}",
                    HardwareDevice.Id.ToString("X"), dataSourceChannel.ChannelNumber, channelIsOnline, channelIsActive, channelIsInFault, channelIsInstalled, pldStatusValue.ToString("X"));

                UpdateStatus(true);
                retVal = true;
                
            }

            return retVal;
        }

        /// <summary>
        /// The caller passes the current status text in. When failover is not available and a
        /// one-to-one partner exists, the text is cleared and the color is left as passed.
        /// </summary>
        public void GetPLDStatusLogic(ref string newStatus, ref Color newHighlighColor)
        {
            if (!IsAvailableInFailoverMode && oneToOneChannelFailover != null)
            {
                newStatus = "";  
                return;
            }

            // Only the Calibrated state defers to the live metering bits, and only once network
            // security is verified; until then it shows plain calibrated text.
            bool trafficLightCheckNeeded = false;            
            
            switch (pldDetectionStatus)
            {
                case PLDDetectionStatus.CalibrationFinished:
                    newStatus = Resources.IdCalibrated;
                    newHighlighColor = TrafficLightColors.NeutralColor;
                    // CalibrationFinished is shown once as calibrated and then stored as
                    // Calibrated, so the next call takes the Calibrated path.
                    pldDetectionStatus = PLDDetectionStatus.Calibrated;
                    break;
                case PLDDetectionStatus.Calibrated:
                    newStatus = Resources.IdCalibrated;
                    trafficLightCheckNeeded = true;
                    newHighlighColor = TrafficLightColors.NeutralColor;
                    break;
                case PLDDetectionStatus.InProgressStep1:
                    newStatus = Resources.IdDetecting;
                    newHighlighColor = TrafficLightColors.NeutralColor;
                    break;
                case PLDDetectionStatus.InProgressStep2:
                    newStatus = Resources.IdCalibrating;
                    newHighlighColor = TrafficLightColors.NeutralColor;
                    break;
                case PLDDetectionStatus.Failed:
                    newStatus = Resources.IdPLDDetectionFailed;
                    newHighlighColor = TrafficLightColors.RedColor;
                    break;
                case PLDDetectionStatus.NeedCalibration:
                    newStatus = Resources.IdRequiresCalibration;
                    newHighlighColor = TrafficLightColors.YellowColor;
                    break;
            }
            if (NetworkService.IsSecurityVerified && trafficLightCheckNeeded)
            {
                GetColorAndStatusTextFromMeteringFlags(ref newHighlighColor, ref newStatus);
            }
        }

        /// <summary>
        /// Chooses text and color by ELD type: PLD types go through the detection-state logic, None
        /// checks the discovered ELD count and then the channel flags, and any other type starts
        /// empty and neutral before the flag check.
        /// </summary>
        public void UpdateStatus(bool forceUpdate)
        {
            Color newHighlighColor = TrafficLightColors.NeutralColor;
            string newStatus = string.Empty;

            if (ELDDefaultAndLimits.IsPLD(dataSourceChannel.ELDType))
            {
                // Starting from the current text means a detection state not listed in the switch
                // keeps what is shown.
                newStatus = status;
                GetPLDStatusLogic(ref newStatus, ref newHighlighColor);
            }
            else if (dataSourceChannel.ELDType == ELDType.None)
            {
                // Example: EldCount 3 with only 2 ELD nodes gives the configured-for-3 message in
                // red, and the channel flags are not consulted.
                if (ELDs.Count != dataSourceChannel.EldCount)
                {
                    newStatus = string.Format(Resources.IdConfiguredForELDs, dataSourceChannel.EldCount);
                    newHighlighColor = TrafficLightColors.RedColor;
                }
                else
                {
                    GetColorAndStatusTextFromMeteringFlags(ref newHighlighColor, ref newStatus);
                }
            }
            else
            {
                newStatus = string.Empty;
                newHighlighColor = TrafficLightColors.NeutralColor;
                GetColorAndStatusTextFromMeteringFlags(ref newHighlighColor, ref newStatus);
            }

            // Without forceUpdate the row is refreshed only when the text or color actually
            // changed.
            if (forceUpdate || status != newStatus || newHighlighColor != highlightColor)
            {
                status = newStatus;
                highlightColor = newHighlighColor;
                SignalThatWeWereUpdated();
            }
        }

        /// <summary>
        /// When the card is installed, only PLD1, PLD2 and None are handled; any other type leaves
        /// the passed text and color unchanged.
        /// </summary>
        private void GetColorAndStatusTextFromMeteringFlags(ref Color trafficColor, ref string status)
        {
            if (channelIsInstalled)
            {
                switch (dataSourceChannel.ELDType)
                {
                    case ELDType.PLD1:
                    case ELDType.PLD2:
                        {
                            // The bits are checked in priority order: fault, then connected, then
                            // calibrated, then needs calibration. A value with both fault and
                            // connected bits set therefore shows fault in red.
                            if ((pldStatusValue & (uint)PLDStatus.Fault) > 0)
                            {
                                status = Resources.IdFaultDetected;
                                trafficColor = TrafficLightColors.RedColor;
                            }
                            else if ((pldStatusValue & (uint)PLDStatus.Connected) > 0)
                            {
                                status = Resources.IdConnected;
                                trafficColor = TrafficLightColors.GreenColor;
                            }
                            else if ((pldStatusValue & (uint)PLDStatus.Calibrated) > 0)
                            {
                                status = Resources.IdCalibrated;
                                trafficColor = TrafficLightColors.NeutralColor;
                            }
                            else if ((pldStatusValue & (uint)PLDStatus.NeedCalibration) > 0)
                            {
                                status = Resources.IdRequiresCalibration;
                                trafficColor = TrafficLightColors.YellowColor;
                            }
                            else
                            {
                                status = string.Empty;
                                trafficColor = TrafficLightColors.NeutralColor;
                            }
                            break;
                        }
                    case ELDType.None:
                        {
                            // With no ELDs, an offline channel counts as a fault, and a fault
                            // outranks inactive.
                            if (channelIsOnline)
                            {
                                if (channelIsInFault)
                                {
                                    status = Resources.IdFaultDetected;
                                    trafficColor = TrafficLightColors.RedColor;
                                }
                                else if (!channelIsActive)
                                {
                                    status = Resources.IdChannelInactive;
                                    trafficColor = TrafficLightColors.YellowColor;
                                }
                                else
                                {
                                    status = string.Empty;
                                    trafficColor = TrafficLightColors.NeutralColor;
                                }
                            }
                            else
                            {
                                status = Resources.IdFaultDetected;
                                trafficColor = TrafficLightColors.RedColor;
                            }
                            break;
                        }
                }
            }
            else
            {
                // The key given to the constructor is resolved here, so the text follows the
                // current resource culture.
                status = Resources.ResourceManager.GetString(cardNotPresentOrUnconfiguredText);
                trafficColor = TrafficLightColors.YellowColor;
            }
        }

        /// <summary>
        /// Makes the parent's OutputChannels binding list raise a reset for this node's position so
        /// bound views redraw it. SetParentOutputChannel must have run first, because a null parent
        /// makes this member access throw.
        /// </summary>
        private void SignalThatWeWereUpdated()
        {
            NetworkedAmplifierProcessorNode.OutputChannels.ResetItem(NetworkedAmplifierProcessorNode.OutputChannels.IndexOf(this));
        }

        /// <summary>
        /// Restores the four channel flags to their initial values after the base reset; the stored
        /// PLD bits and detection state are kept.
        /// </summary>
        public override void ResetStatus()
        {
            base.ResetStatus();
            channelIsActive = true;
            channelIsOnline = true;
            channelIsInFault = false;
            channelIsInstalled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
