/*
 * Edits one LSI device through a tabbed property dialog. SetFormDetail copies the device's
 * settings into the controls and builds the indicator-mapping rows. ValidateFormDetails stops at
 * the first invalid setting. SetEntityDetail writes the controls back onto the same LSI object and
 * calls Manager.LSI16.Update. While the form is being filled, IgnoreModifiedFlags is held true and
 * the change handlers for the zones panel and the paging-station list are attached only
 * afterwards, so loading does not count as an edit. ObserverService events keep the paging-station
 * list, the zone and message combos and the GPIO1 grid current while the dialog is open. The
 * live-control part registers four metering controls and can send a remote system-fault reset,
 * with retry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Base;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Threading;
using Teltetia.Gui.Security;
using Teltetia.Resource;
using Teltetia.Gui.Controls.DevicePanels;

namespace Teltetia.Gui.Dialogs
{
    public partial class LSIPropertyDialog : HardwarePropertyViewDialog
    {
        #region inner classes

        /// <summary>
        /// Row model for one LSI16e indicator channel in the indicator grid. It has five GPIO1
        /// slots, A to E, which hold the devices stored with Order 1 to 5 in
        /// DeviceIndicatedByAnLSI16eIndicator. The grid reads and writes the slots through the
        /// DeviceA to DeviceE properties, which it finds by column field name. The rows are
        /// converted back into stored assignments only when the dialog saves.
        /// </summary>
        public class LSI16eIndicatorAssignmentMapping
        {
            private byte indicatorChannel;
            /// <summary>
            /// A null slot means no device is at that position; all five slots start null.
            /// </summary>
            private GPIO1 deviceA;
            private GPIO1 deviceB;
            private GPIO1 deviceC;
            private GPIO1 deviceD;
            private GPIO1 deviceE;



            /// <summary>
            /// Places each stored device in the slot that matches its Order, so devices with orders
            /// 1 and 3 fill DeviceA and DeviceC and leave B, D and E null. An order outside 1 to 5
            /// falls through the switch and is dropped. If two devices share an order, the later
            /// one in AssignedDevices overwrites the earlier one.
            /// </summary>
            public LSI16eIndicatorAssignmentMapping(LSI16eIndicatorAssignment ledAssignment)
            {
                this.IndicatorChannel = ledAssignment.IndicatorChannel;

                foreach (DeviceIndicatedByAnLSI16eIndicator deviceIndicator in ledAssignment.AssignedDevices)
                {
                    switch (deviceIndicator.Order)
                    {
                        case 1:
                            this.DeviceA = deviceIndicator.Device;
                            break;
                        case 2:
                            this.DeviceB = deviceIndicator.Device;
                            break;
                        case 3:
                            this.DeviceC = deviceIndicator.Device;
                            break;
                        case 4:
                            this.DeviceD = deviceIndicator.Device;
                            break;
                        case 5:
                            this.DeviceE = deviceIndicator.Device;
                            break;
                    }
                }
            }

            /// <summary>
            /// Used for channels that have no stored assignment, so every slot stays null and
            /// HasADeviceAssigned is false.
            /// </summary>
            public LSI16eIndicatorAssignmentMapping(byte indicatorChannel)
            {
                this.IndicatorChannel = indicatorChannel;
            }


            /// <summary>
            /// Bound to channelGridColumn, which the designer makes read-only, so only code sets
            /// this value.
            /// </summary>
            public byte IndicatorChannel
            {
                get
                {
                    return indicatorChannel;
                }
                set
                {
                    indicatorChannel = value;
                }
            }

            /// <summary>
            /// The grid stores the chosen GPIO1 here after OnGPIO1ComboBoxEditValueChanging has
            /// swapped the display item for the device it wraps. The None entry stores null.
            /// GPIO1_Deleted can also null this slot through the grid.
            /// </summary>
            public GPIO1 DeviceA
            {
                get
                {
                    return deviceA;
                }
                set
                {
                    deviceA=value;
                }
            }

            public GPIO1 DeviceB
            {
                get
                {
                    return deviceB;
                }
                set
                {
                    deviceB = value;
                }
            }

            public GPIO1 DeviceC
            {
                get
                {
                    return deviceC;
                }
                set
                {
                    deviceC = value;
                }
            }

            public GPIO1 DeviceD
            {
                get
                {
                    return deviceD;
                }
                set
                {
                    deviceD = value;
                }
            }

            public GPIO1 DeviceE
            {
                get
                {
                    return deviceE;
                }
                set
                {
                    deviceE = value;
                }
            }

            /// <summary>
            /// Collects the non-null slots in A to E order and returns an empty list when nothing
            /// is assigned. OnGPIO1ComboBoxQueryPopUp joins these lists from every row to learn
            /// which GPIO1s are already taken.
            /// </summary>
            public List<GPIO1> GetAllAssignedDevices()
            {
                List<GPIO1> devices = new List<GPIO1>();

                if (this.DeviceA != null)
                {
                    devices.Add(DeviceA);
                }

                if (this.DeviceB != null)
                {
                    devices.Add(DeviceB);
                }

                if (this.DeviceC != null)
                {
                    devices.Add(DeviceC);
                }

                if (this.DeviceD != null)
                {
                    devices.Add(DeviceD);
                }

                if (this.DeviceE != null)
                {
                    devices.Add(DeviceE);
                }

                return devices;

            }

            /// <summary>
            /// Reverses the first constructor. It empties the target's device list, then adds one
            /// entry per filled slot with that slot's fixed order number. Gaps are kept rather than
            /// renumbered: DeviceA and DeviceC give entries with orders 1 and 3, not 1 and 2.
            /// </summary>
            public void UpdateLSI16eIndicatorAssignment(LSI16eIndicatorAssignment indicatorAssignment)
            {
                indicatorAssignment.AssignedDevices.Clear();

                if (this.DeviceA != null)
                {
                    indicatorAssignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(1, this.DeviceA));
                }

                if (this.DeviceB != null)
                {
                    indicatorAssignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(2, this.DeviceB));
                }

                if (this.DeviceC != null)
                {
                    indicatorAssignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(3, this.DeviceC));
                }

                if (this.DeviceD != null)
                {
                    indicatorAssignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(4, this.DeviceD));
                }

                if (this.DeviceE != null)
                {
                    indicatorAssignment.AssignedDevices.Add(new DeviceIndicatedByAnLSI16eIndicator(5, this.DeviceE));
                }


            }

            /// <summary>
            /// HasADeviceAssigned
            /// 
            /// Returns true if the indicator channel has any devices assigned to it.
            /// </summary>
            public bool HasADeviceAssigned
            {
                // Returns at the first filled slot it finds. SetEntityDetail uses this value to
                // skip channels whose row is empty, so no assignment with an empty device list is
                // stored.
                get
                {
                    if (this.DeviceA != null)
                    {
                        return true;
                    }

                    if (this.DeviceB != null)
                    {
                        return true;
                    }

                    if (this.DeviceC != null)
                    {
                        return true;
                    }

                    if (this.DeviceD != null)
                    {
                        return true;
                    }

                    if (this.DeviceE != null)
                    {
                        return true;
                    }


                    return false;
                }
            }
        }

        /// <summary>
        /// Wraps a hardware device as an entry in the GPIO1 combo box. The combo shows each entry's
        /// ToString text. A wrapper around null becomes the None entry.
        /// </summary>
        public class HardwareDeviceDisplayItem
        {
            #region private members

            private HardwareDevice hardwareDevice;
            /// <summary>
            /// Kept as the text whenever the constructor receives a null device.
            /// </summary>
            private string displayString = Teltetia.Resource.Resources.IdNone;

            #endregion

            #region constructors

            public HardwareDeviceDisplayItem(HardwareDevice hardwareDevice)
            {
                this.hardwareDevice = hardwareDevice;

                if (this.HardwareDevice != null)
                {
                    // The text has the form "[type:id] name": the device type string, the device
                    // id as hex from DeviceIdToHexString, then the device name.
                    this.displayString = string.Format("[{0}:{1}] {2}", this.HardwareDevice.GetDeviceTypeString(), this.HardwareDevice.GetDeviceTypeId().DeviceIdToHexString(), this.HardwareDevice.Name);
                }
            }

            #endregion

            #region public properties

            public HardwareDevice HardwareDevice
            {
                get
                {
                    return hardwareDevice;
                }
            }

            #endregion

            #region public methods

            /// <summary>
            /// The combo list and OnGPIO1ComboxBoxCustomDisplayText both take this text, so a cell
            /// and its list entry read the same.
            /// </summary>
            public override string ToString()
            {
                return this.displayString;
            }

            #endregion
        }

        #endregion

        #region private members

        /// <summary>
        /// The device being edited. Only the LSI constructor sets it; every other method reads it
        /// and assumes it is not null.
        /// </summary>
        private LSI lsi = null;
        /// <summary>
        /// One mapping per indicator channel 2 to 16, in that order, so a channel's row index is
        /// its number minus 2. The list is the grid's DataSource, so grid edits change these
        /// objects directly. SetFormDetail fills it only for the E variant, and SetEntityDetail
        /// relies on that same order.
        /// </summary>
        private List<LSI16eIndicatorAssignmentMapping> lsi16eLEDIndicatorAssignments = new List<LSI16eIndicatorAssignmentMapping>();

        #endregion

        #region constructors
        /// <summary>
        /// Exists for the forms designer. Outside design mode it throws after InitializeComponent,
        /// so runtime code has to use the LSI overload.
        /// </summary>
        public LSIPropertyDialog() : base()
        {
            InitializeComponent();

            if (this.DesignMode == false)
            {
                throw new ApplicationException("LSIePropertyDialog() must not be called directly from within the system");
            }
        }

        /// <summary>
        /// The device is passed to the base dialog and kept in lsi for the overridden methods. The
        /// help keyword and icon set here apply to the whole form.
        /// </summary>
        public LSIPropertyDialog(LSI lsi)
            : base(lsi)
        {
            InitializeComponent();
            
            this.lsi = lsi;

            this.helpProvider.SetHelpKeyword(this, "LSI-16");
            this.Icon = ImageService.GetIcon("LSI_32.ico", new Size(16, 16));
            this.BackColor = SystemColors.Control;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Runs base layout first and then sets the runtime-only values: tab icons, title, text
        /// limits and the reset group's enabled state. The DesignMode check keeps this code, which
        /// reads lsi, out of the designer, where lsi is null.
        /// </summary>
        protected override void LayoutForm()
        {
            base.LayoutForm();

            if (this.DesignMode == false)
            {
                this.propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
                this.ptpVirtualInputs.NavIconId = ImageService.GetBitmap24x24("virtualIn_24.png");
                this.ptpVirtualInputsLiveControl.NavIconId = ImageService.GetBitmap24x24("virtualIn_24.png");
                this.ptpIM16LiveControl.NavIconId = ImageService.GetBitmap24x24("IM16_24.png");
                this.ptpLSILiveControl.NavIconId = ImageService.GetBitmap24x24("EmergencyZones_24.png");
                this.ptpGPIO1IndicatorsPropertyTabPage.NavIconId = ImageService.GetBitmap24x24("general24.bmp");

                this.ptbEmergencyInputZones.Image = ImageService.GetBitmap24x24("EmergencyZones_24.png");

                // Builds the title from the device name and a resource text chosen by
                // IsAnEVariant. For a device named "Main" on the E variant, the title is "Main - "
                // followed by the IdLSI16eConfigTitle text.
                this.Text = this.lsi.Name + " - " + (this.lsi.IsAnEVariant ? Teltetia.Resource.Resources.IdLSI16eConfigTitle : Teltetia.Resource.Resources.IdLSIConfigTitle);

                // Repeats at runtime the 16-character limits that the designer already sets on
                // both credential boxes.
                this.txtUserName.MaxLength = 16;
                this.txtPassword.MaxLength = 16;

                this.propertyTabControl1.SelectNewTabPages = false;

                // Makes an empty GPIO1 cell show the same IdNone text as the None entry in the
                // dropdown.
                this.gpio1RepositoryItemComboBox.NullText = Teltetia.Resource.Resources.IdNone;

                //system fault reset
                this.EnableRemoteSystemFaultButtonStatus();
            }
        }

        /// <summary>
        /// Wires the settings controls and the two input panels to the modified-tracking handlers.
        /// It also subscribes to ObserverService so that stations, zones, messages and GPIO1s
        /// changed elsewhere show up here. Each ObserverService subscription and each
        /// settings-control subscription here is undone in RemoveEventHandlers.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            this.im16InputPanel.AfterModified += new Action(im16InputPanel_AfterModified);
            this.virtualInputsPanel.AfterModified += new Action(virtualInputsPanel_AfterModified);

            this.txtUserName.TextChanged += new EventHandler(OnConfigGeneralChanged);
            this.txtPassword.TextChanged += new EventHandler(OnConfigGeneralChanged);

            this.cbRemoteSystemFaultReset.CheckedChanged += new EventHandler(OnConfigGeneralChanged);
            this.systemFaultResetCheckBox.CheckedChanged += new EventHandler(OnConfigGeneralChanged);
            this.poe1FaultTriggersAlarmCheckBox.CheckedChanged += new EventHandler(OnConfigGeneralChanged);
            this.poe2FaultTriggersAlarmCheckBox.CheckedChanged += new EventHandler(OnConfigGeneralChanged);


            // Any WS4 or WS10 change, and EmergencySystemChanged, rebuilds the adjacent
            // paging-station list. Zone and message changes reload the input combos. GPIO1 changes
            // patch the indicator grid in place.
            ObserverService.WS4Added += new EventHandler<UniverseEntityEventArgs>(this.WS4_Added);
            ObserverService.WS4Updated += new EventHandler<UniverseEntityEventArgs>(this.WS4_Updated);
            ObserverService.WS4Deleted += new EventHandler<UniverseEntityEventArgs>(this.WS4_Deleted);

            ObserverService.WS10Added += new EventHandler<UniverseEntityEventArgs>(this.WS10_Added);
            ObserverService.WS10Updated += new EventHandler<UniverseEntityEventArgs>(this.WS10_Updated);
            ObserverService.WS10Deleted += new EventHandler<UniverseEntityEventArgs>(this.WS10_Deleted);

            ObserverService.GPIO1Deleted += new EventHandler<UniverseEntityEventArgs>(this.GPIO1_Deleted);
            ObserverService.GPIO1Updated += new EventHandler<UniverseEntityEventArgs>(this.GPIO1_Updated);

            ObserverService.EmergencyZoneAdded += new EventHandler<UniverseEntityEventArgs>(this.EmergencyZone_Added);
            ObserverService.EmergencyZoneUpdated += new EventHandler<UniverseEntityEventArgs>(this.EmergencyZone_Updated);
            ObserverService.EmergencyZoneDeleted += new EventHandler<UniverseEntityEventArgs>(this.EmergencyZone_Deleted);

            ObserverService.EmergencyMessageAdded += new EventHandler<EmergencyMessageEventArgs>(this.EmergencyMessage_Added);
            ObserverService.EmergencyMessageUpdated += new EventHandler<EmergencyMessageEventArgs>(this.EmergencyMessage_Updated);
            ObserverService.EmergencyMessageDeleted += new EventHandler<EmergencyMessageEventArgs>(this.EmergencyMessage_Deleted);

            ObserverService.EmergencySystemChanged += new EventHandler<EmergencySubsystemEventArgs>(this.EmergencySystem_Changed);
        }

        /// <summary>
        /// Uses "-=" with new delegates. A C# delegate compares equal when its target and method
        /// match, so each removal undoes the matching "+=" in AddEventHandlers. The zones panel is
        /// also asked to drop its own handlers.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();

            this.txtUserName.TextChanged -= new EventHandler(OnConfigGeneralChanged);
            this.txtPassword.TextChanged -= new EventHandler(OnConfigGeneralChanged);
            this.cbRemoteSystemFaultReset.CheckedChanged -= new EventHandler(OnConfigGeneralChanged);
            this.systemFaultResetCheckBox.CheckedChanged -= new EventHandler(OnConfigGeneralChanged);
            this.poe1FaultTriggersAlarmCheckBox.CheckedChanged -= new EventHandler(OnConfigGeneralChanged);
            this.poe2FaultTriggersAlarmCheckBox.CheckedChanged -= new EventHandler(OnConfigGeneralChanged);

            ObserverService.WS4Added -= new EventHandler<UniverseEntityEventArgs>(this.WS4_Added);
            ObserverService.WS4Updated -= new EventHandler<UniverseEntityEventArgs>(this.WS4_Updated);
            ObserverService.WS4Deleted -= new EventHandler<UniverseEntityEventArgs>(this.WS4_Deleted);

            ObserverService.WS10Added -= new EventHandler<UniverseEntityEventArgs>(this.WS10_Added);
            ObserverService.WS10Updated -= new EventHandler<UniverseEntityEventArgs>(this.WS10_Updated);
            ObserverService.WS10Deleted -= new EventHandler<UniverseEntityEventArgs>(this.WS10_Deleted);


            ObserverService.GPIO1Deleted -= new EventHandler<UniverseEntityEventArgs>(this.GPIO1_Deleted);
            ObserverService.GPIO1Updated -= new EventHandler<UniverseEntityEventArgs>(this.GPIO1_Updated);


            ObserverService.EmergencyZoneAdded -= new EventHandler<UniverseEntityEventArgs>(this.EmergencyZone_Added);
            ObserverService.EmergencyZoneUpdated -= new EventHandler<UniverseEntityEventArgs>(this.EmergencyZone_Updated);
            ObserverService.EmergencyZoneDeleted -= new EventHandler<UniverseEntityEventArgs>(this.EmergencyZone_Deleted);

            ObserverService.EmergencyMessageAdded -= new EventHandler<EmergencyMessageEventArgs>(this.EmergencyMessage_Added);
            ObserverService.EmergencyMessageUpdated -= new EventHandler<EmergencyMessageEventArgs>(this.EmergencyMessage_Updated);
            ObserverService.EmergencyMessageDeleted -= new EventHandler<EmergencyMessageEventArgs>(this.EmergencyMessage_Deleted);

            ObserverService.EmergencySystemChanged -= new EventHandler<EmergencySubsystemEventArgs>(this.EmergencySystem_Changed);


            this.uxpEmergencyInputZones.ReleaseEventHandlers();
        }

        /// <summary>
        /// Fills every control from lsi. IgnoreModifiedFlags is held true for the whole fill, and
        /// its previous value is restored at the end instead of being forced to false, so a caller
        /// that had already set it keeps its setting.
        /// </summary>
        public override void SetFormDetail()
        {
            bool priorModifiedState = this.IgnoreModifiedFlags;
            this.IgnoreModifiedFlags = true;

            base.SetFormDetail();

            //set network IP address controls
            this.uxpIpAddress1.SetAddress(lsi.IpAddress);
            this.uxpSubnetMask.SetAddress(lsi.SubnetMask);
            this.uxpGatewayIPAddressControl.SetAddress(lsi.DefaultGateway);

            //set up VTP stuff
            this.txtPassword.Text = lsi.Password;
            this.txtUserName.Text = lsi.UserName;

            //set up the vtp connection mode combo box
            this.vtpConnectionTypeDropDown.DisplayMember = "Text";
            this.vtpConnectionTypeDropDown.ValueMember = "Value";
            this.vtpConnectionTypeDropDown.DataSource = EnumComboBoxItem<LSI16VTPModes>.GetComboBoxArray();
            
            // This starting selection stays when RS232Enabled and TCPEnabled are both false.
            this.vtpConnectionTypeDropDown.SelectedIndex = 0;
            
            // Turns the three stored flags into one mode. RS232 local with TCP gives
            // TCPAndRS232Local. RS232 local without TCP gives RS232Local. RS232 that is not local
            // gives RS232RemoteControlViaLSI16 without checking TCPEnabled. TCP alone gives
            // TCPOnly. The switch in SetEntityDetail turns each mode back into the three flags.
            if(this.lsi.RS232Enabled == true)
            {
                if (this.lsi.RS232IsLocal == true)
                {
                    if (this.lsi.TCPEnabled == true)
                    {
                        this.vtpConnectionTypeDropDown.SelectedValue = LSI16VTPModes.TCPAndRS232Local;
                    }
                    else
                    {
                        this.vtpConnectionTypeDropDown.SelectedValue = LSI16VTPModes.RS232Local;
                    } 
                }
                else
                {
                    this.vtpConnectionTypeDropDown.SelectedValue = LSI16VTPModes.RS232RemoteControlViaLSI16;   
                }
            }
            else if(this.lsi.TCPEnabled == true)
            {
                this.vtpConnectionTypeDropDown.SelectedValue = LSI16VTPModes.TCPOnly;
            }

            //set up remote system fault
            this.cbRemoteSystemFaultReset.Checked = lsi.EnableRemoteSystemFaultReset;
            //set up fault alarms
            this.poe1FaultTriggersAlarmCheckBox.Checked = lsi.EnablePoE1FaultAlarm;
            this.poe2FaultTriggersAlarmCheckBox.Checked = lsi.EnablePoE2FaultAlarm;
            //set up sytem reset binding
            this.systemFaultResetCheckBox.Checked = lsi.EnableSystemFaultReset && lsi.IsMaster;
            // The master-reset option only applies to a master LSI. The box is hidden unless this
            // LSI is the master and the world has more than one LSI, and it was checked only when
            // the stored flag is set and the LSI is master.
            this.systemFaultResetCheckBox.Visible = lsi.IsMaster && lsi.World.LSIs.Count > 1;


            //set up vtp enabled items
            this.ipConfigurationGroupBox.Enabled = lsi.TCPEnabled;
            // Starts these groups from the stored TCP flag. After that,
            // OnVTPConnectionTypeSelectedIndexChanged enables or disables them from the selected
            // mode.
            this.tcpConnectionGroupBox.Enabled = lsi.TCPEnabled;
            this.vtpSecurityGroupBox.Enabled = lsi.TCPEnabled;

            //set up connection names
            if (lsi.ConnectionNames.Count >= 4)
            {
                // A stored name that is not empty marks its slot as in use: the checkbox is
                // checked and the textbox enabled. An empty name leaves both off. Checking a box
                // also raises its CheckedChanged handler. With fewer than four stored names, all
                // four slots keep their designer state.
                this.tcpName1.Text = lsi.ConnectionNames[0];
                this.tcpName1.Enabled = this.cbConnection1.Checked = (this.tcpName1.Text != string.Empty);

                this.tcpName2.Text = lsi.ConnectionNames[1];
                this.tcpName2.Enabled = this.cbConnection2.Checked = (this.tcpName2.Text != string.Empty);

                this.tcpName3.Text = lsi.ConnectionNames[2];
                this.tcpName3.Enabled = this.cbConnection3.Checked = (this.tcpName3.Text != string.Empty);

                this.tcpName4.Text = lsi.ConnectionNames[3];
                this.tcpName4.Enabled = this.cbConnection4.Checked = (this.tcpName4.Text != string.Empty); 
            }
           
            //setup adjacemt emergency paging stations combobox
            LoadAdjancentEmergencyPagingStationComboBox();

            // With more than one LSI, the stored station is selected only when GetLSI16ForDevice
            // returns an LSI whose device id equals this one's; otherwise the selection made by
            // the list rebuild stays. With a single LSI, the station is selected directly. A null
            // station selects index 0, the None entry.
            if(lsi.AdjacentEmergencyPagingStation != null)
            {
                if(this.lsi.World.LSIs.Count > 1)
                {
                    LSI lsiForDevice = this.lsi.World.EmergencySystemConfiguration.GetLSI16ForDevice(lsi.AdjacentEmergencyPagingStation);

                    if (lsiForDevice.GetDeviceTypeId() == this.lsi.GetDeviceTypeId())
                    {
                        this.uxpAdjacentEmergencyPagingStation.SelectedPagingStation = lsi.AdjacentEmergencyPagingStation;
                    }
                }
                else
                {
                    this.uxpAdjacentEmergencyPagingStation.SelectedPagingStation = lsi.AdjacentEmergencyPagingStation;
                }
               
            }
            else
            {
                this.uxpAdjacentEmergencyPagingStation.SelectedIndex = 0;
            }

            //set up emergency inputs
            LoadEmergencyInputZones();

            // On the non-E variant, the IM16 group is hidden and the IM16 live page and GPIO1
            // indicator page are removed. Nothing in this dialog adds them back.
            if (lsi.IsAnEVariant == true)
            {
                //setup IM16 control
                this.im16InputPanel.SetControlDetail(lsi);
            }
            else
            {
                this.im16ConfigGroupBox.Visible = false;
                this.propertyTabControl2.RemovePage(ptpIM16LiveControl);
                this.propertyTabControl1.RemovePage(this.ptpGPIO1IndicatorsPropertyTabPage);
            }


            //set up virtual inputs
            this.virtualInputsPanel.SetControlDetail(lsi);

            //setup metered controls
            this.lsiMeteringControl.Device = lsi;
            // All four metering controls read from the same LSI device, the one
            // OnGetMeteringTargetDevice also returns.
            this.im16MeteringControl.Device = lsi;
            this.im16MeteringControl2.Device = lsi;
            this.virtualInputMeteringControl.Device = lsi;

            this.lsiMeteringControl.ChannelColumnLeftAligned = true;
            this.im16MeteringControl.ChannelColumnLeftAligned = true;
            this.im16MeteringControl2.ChannelColumnLeftAligned = true;
            this.virtualInputMeteringControl.ChannelColumnLeftAligned = true;



            //setup input meter channels
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdPSUFault, 1, true, false));
            // Input channels are numbered 1 to 10 in this control. The third constructor argument
            // is true for every channel in this input group and false for every channel in the
            // output group below.
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdEthernetFault, 2, true, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdTeltetiaAlarmSilenceFromCIE, 3, true, true));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdTeltetiaAlarmResetfromCIE, 4, true, true));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdEmergencyDetectionSystemAlarm1, 5, true, true));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdEmergencyDetectionSystemAlarm2, 6, true, true));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdEmergencyDetectionSystemAlarm3, 7, true, true));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdEmergencyDetectionSystemAlarm4, 8, true, true));

            //these channels are sourced from GPIOs that are on the same device as the operative LSI
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdSystemFaultReset, 9, true, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdSounderSilence, 10, true, false));

            //set up output meter channels
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdSounder, 1, false, false));
            // The output list has channels 1 and 3 to 8; channel 2 is not added.
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdVoiceAlarmActive, 3, false, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdGeneralFault, 4, false, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdPSUFault, 5, false, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdProtectionFault, 6, false, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdPathFault, 7, false, false));
            lsiMeteringControl.Channels.Add(new MeteredDigitalChannelWithActiveState(Resources.IdSystemFault, 8, false, false));


            // The E variant gets 16 IM16 input channels and 16 LED output channels, numbered 1 to
            // 16 in each control.
            if (lsi.IsAnEVariant == true)
            {

                //setup IM16 meter channels
                for (int i = 0; i < 16; i++)
                {
                    im16MeteringControl.Channels.Add(new MeteredIM16DigitalChannel(i + 1));
                }

                for (int i = 0; i < 16; i++)
                {
                    im16MeteringControl2.Channels.Add(new MeteredIM16LEDOutputChannel(i + 1));
                }


                //set up the lsi 16e indicator channel stuff
                this.lsi16eLEDIndicatorAssignments = new List<LSI16eIndicatorAssignmentMapping>();

                // Builds 15 rows, one for each channel from 2 to 16; channel 1 never gets a row.
                // Each row is filled from the first stored assignment with that channel number,
                // and the break skips any later duplicates. For example, stored assignments for
                // channels 3 and 9 fill the rows at indexes 1 and 7 and leave the other 13 empty.
                for (byte i = 2; i <= 16; i++)
                {
                    LSI16eIndicatorAssignment indicatorAssignment = null;

                    //find out if the indicator has a device assigned to it
                    foreach (LSI16eIndicatorAssignment assignment in lsi.LSI16eIndicatorAssignments)
                    {
                        if (assignment.IndicatorChannel == i)
                        {
                            indicatorAssignment = assignment;
                            break;
                        }
                    }


                    if(indicatorAssignment != null)
                    {
                        lsi16eLEDIndicatorAssignments.Add(new LSI16eIndicatorAssignmentMapping(indicatorAssignment));
                    }
                    else
                    {
                        lsi16eLEDIndicatorAssignments.Add(new LSI16eIndicatorAssignmentMapping(i));
                    }
                }

                // The grid edits these mapping objects in place; nothing reaches lsi until
                // SetEntityDetail rebuilds the stored assignments from them.
                this.lsi16eIndicatorMappingGridControl.DataSource = this.lsi16eLEDIndicatorAssignments;
            }


            // The virtual-input meter gets 500 channels, numbered 1 to 500, whatever the variant.
            for (int i = 0; i < 500; i++)
            {
                this.virtualInputMeteringControl.Channels.Add(new MeteredVirtualDigitalChannel(i + 1));
            }


            //clear modified
            this.ConfigModified = false;

            // These two handlers are attached only after the controls are filled and the modified
            // flag is cleared, so the initial zone load and station selection do not mark the
            // dialog changed.
            this.uxpEmergencyInputZones.AfterModified += new EventHandler(OnConfigGeneralChanged);
            this.uxpAdjacentEmergencyPagingStation.SelectedIndexChanged += new EventHandler(OnConfigGeneralChanged);

            // Restores the value saved on entry, so later user edits are tracked again.
            this.IgnoreModifiedFlags = priorModifiedState;

        }

        /// <summary>
        /// Copies the controls back onto lsi in this order: base fields, zones panel, network
        /// addresses, credentials, VTP flags, fault options, adjacent station, IM16 and indicator
        /// mappings on the E variant, virtual inputs, then connection names. Manager.LSI16.Update
        /// runs last so it gets the complete state. The addresses and credentials are written even
        /// when the chosen mode has no TCP.
        /// </summary>
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();
            
            this.uxpEmergencyInputZones.SetEntityDetail();           

            //set network settings
            lsi.IpAddress = uxpIpAddress1.GetAddress();
            lsi.SubnetMask = uxpSubnetMask.GetAddress();
            lsi.DefaultGateway = uxpGatewayIPAddressControl.GetAddress();

            //set tool comms settings
            lsi.UserName = this.txtUserName.Text;
            lsi.Password = this.txtPassword.Text;

            //set the vtp dropdown options
            switch ((LSI16VTPModes) this.vtpConnectionTypeDropDown.SelectedValue)
            {
                case LSI16VTPModes.None:
                    lsi.RS232Enabled = false;
                    lsi.RS232IsLocal = false;
                    lsi.TCPEnabled = false;
                    break;

                case LSI16VTPModes.RS232Local:
                    lsi.RS232Enabled = true;
                    lsi.RS232IsLocal = true;
                    lsi.TCPEnabled = false;
                    break;

                case LSI16VTPModes.RS232RemoteControlViaLSI16:
                    lsi.RS232Enabled = true;
                    lsi.RS232IsLocal = false;
                    lsi.TCPEnabled = false;
                    break;

                case LSI16VTPModes.TCPAndRS232Local:
                    lsi.RS232Enabled = true;
                    lsi.RS232IsLocal = true;
                    lsi.TCPEnabled = true;
                    break;

                case LSI16VTPModes.TCPOnly:
                    lsi.RS232Enabled = false;
                    lsi.RS232IsLocal = false;
                    lsi.TCPEnabled = true;
                    break;

            }


            // The remote-reset and both fault-alarm options are copied directly. The master-reset
            // option below is stored as false on a non-master LSI, even if its box is checked.
            lsi.EnableRemoteSystemFaultReset = this.cbRemoteSystemFaultReset.Checked;
            lsi.EnablePoE1FaultAlarm = this.poe1FaultTriggersAlarmCheckBox.Checked;
            lsi.EnablePoE2FaultAlarm = this.poe2FaultTriggersAlarmCheckBox.Checked;
            lsi.EnableSystemFaultReset = this.systemFaultResetCheckBox.Checked && lsi.IsMaster;


            //set adjacent emergency paging station
            if(this.uxpAdjacentEmergencyPagingStation.SelectedIndex > 0)
            {
                // Index 0 is the None entry that LoadAdjancentEmergencyPagingStationComboBox
                // always puts first, so any higher index holds a real station.
                lsi.AdjacentEmergencyPagingStation = this.uxpAdjacentEmergencyPagingStation.SelectedPagingStation;
            }
            else
            {
                // Choosing None clears the stored station.
                lsi.AdjacentEmergencyPagingStation = null;
            }

            // The stored indicator list is rebuilt from scratch on each save. A channel gets a new
            // assignment only when its row has at least one device, so empty channels are not
            // stored.
            if (this.lsi.IsAnEVariant == true)
            {
                //set IM16 control settings
                this.im16InputPanel.SetEntityDetail();

                //set lsi 16e indicator channel mappings
                this.lsi.LSI16eIndicatorAssignments.Clear();

                //First indicator channel is off limits
                for (byte i = 2; i <= 16; i++)
                {
                    // Channel i reads row i minus 2: channel 2 reads row 0 and channel 16 reads
                    // row 14. This matches the order SetFormDetail used to build the list for the
                    // E variant.
                    LSI16eIndicatorAssignmentMapping mapping = lsi16eLEDIndicatorAssignments[i-2];

                    if(mapping.HasADeviceAssigned == true)
                    {
                        LSI16eIndicatorAssignment assignment = new LSI16eIndicatorAssignment(this.lsi, (byte)i);
                        mapping.UpdateLSI16eIndicatorAssignment(assignment);
                        this.lsi.LSI16eIndicatorAssignments.Add(assignment);
                    }
                }
            }

            //virtual inputs
            this.virtualInputsPanel.SetEntityDetail();

            //set tcp connection stuff
            this.lsi.ConnectionNames[0] = (this.cbConnection1.Checked == true) ? this.tcpName1.Text : string.Empty;
            // An unchecked slot is saved as an empty string. SetFormDetail loads an empty name as
            // an unchecked slot, so the on/off state survives a save and reload, but text typed
            // into an unchecked slot is dropped.
            this.lsi.ConnectionNames[1] = (this.cbConnection2.Checked == true) ? this.tcpName2.Text : string.Empty;
            this.lsi.ConnectionNames[2] = (this.cbConnection3.Checked == true) ? this.tcpName3.Text : string.Empty;
            this.lsi.ConnectionNames[3] = (this.cbConnection4.Checked == true) ? this.tcpName4.Text : string.Empty;


            //update in backend
            Manager.LSI16.Update(this.lsi);
        }

        /// <summary>
        /// Runs the checks in a fixed order. At the first failure it shows one warning, where a
        /// warning is shown here, and returns false. The network, credential and connection-name
        /// checks run only when the chosen mode includes TCP. The three panel checks always run.
        /// </summary>
        protected override bool ValidateFormDetails()
        {
            // The combo's data source holds LSI16VTPModes values, so the selected value unboxes
            // straight to the enum.
            LSI16VTPModes connectionModes = (LSI16VTPModes)this.vtpConnectionTypeDropDown.SelectedValue;

            //check that there is a vtp connection if virtual inputs have been assigned
            if (this.virtualInputsPanel.VirtualInputCount > 0 && connectionModes == LSI16VTPModes.None)
            {
                MessageService.ShowWarning(Resources.IdVirtualInputRequireVTPConnection);
                return false;
            }


            bool isTCPEnabled = false;


            // The same two modes count as TCP here and in OnVTPConnectionTypeSelectedIndexChanged,
            // so the fields checked match the groups the user can edit.
            if (connectionModes == LSI16VTPModes.TCPAndRS232Local || connectionModes == LSI16VTPModes.TCPOnly)
            {
                isTCPEnabled = true;
            }


            //validate network settings
            if (isTCPEnabled == true)
            {
                //validate network settings
                System.Net.IPAddress ipAddress = new System.Net.IPAddress(this.uxpIpAddress1.GetAddressBytes());
                // System.Net.IPAddress is built from the raw bytes of each address control; a
                // 4-byte array gives an IPv4 address.
                System.Net.IPAddress subnetMask = new System.Net.IPAddress(this.uxpSubnetMask.GetAddressBytes());
                System.Net.IPAddress defaultGateway = new System.Net.IPAddress(this.uxpGatewayIPAddressControl.GetAddressBytes());

                // Returns null when the settings pass. Otherwise it returns message text, which is
                // shown as the warning.
                string validationMessage = ValidationRuleLSIHasValidNetworkSettings.Validate(isTCPEnabled, ipAddress, subnetMask, defaultGateway);

                if (validationMessage != null)
                {
                    MessageService.ShowWarning(validationMessage);
                    return false;
                }
            }


            //validate vtp user name and password
            if (isTCPEnabled)
            {
                // Follows the same null-means-valid rule. The returned reason is put into the
                // IdVTPUserNameOrPasswordInvalid format string as its first argument.
                string validationMessage = ValidationToolUserNameAndPasswordAreValid.Validate(this.txtUserName.Text, false, this.txtPassword.Text, false);

                if (validationMessage != null)
                {
                    MessageService.ShowWarning(String.Format(Resources.IdVTPUserNameOrPasswordInvalid, validationMessage));
                    return false;
                }
            }

            
            //validate connection names
            if (isTCPEnabled)
            {
                // Only checked slots take part. Each name is trimmed, so " Desk" and "Desk" count
                // as the same name in the duplicate test below.
                List<string> names = new List<string>();

                if (cbConnection1.Checked == true)
                    names.Add(tcpName1.Text.Trim());

                if (cbConnection2.Checked == true)
                    names.Add(tcpName2.Text.Trim());

                if (cbConnection3.Checked == true)
                    names.Add(tcpName3.Text.Trim());

                if (cbConnection4.Checked == true)
                    names.Add(tcpName4.Text.Trim());

                
                // A checked slot with a blank or whitespace-only name fails before the uniqueness
                // test runs.
                for (int x = 0; x < names.Count; x++)
                {
                    if (string.IsNullOrWhiteSpace(names[x]))
                    {
                        MessageService.ShowWarning(Resources.IdTCPConnectionNamesMustNotBeEmpty);
                        return false;
                    }
                }
                
                // The set ignores case, so checked names "Panel" and "panel" give a list of 2 but
                // a set of 1, and the counts differ. The same holds for any repeat among the up to
                // four names.
                HashSet<string> uniqueNames = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase); // Ignore case.

                if (uniqueNames.Count != names.Count) // Duplicates exist.
                {
                    MessageService.ShowWarning(Resources.IdTCPConnectionNamesMustBeUnique);
                    return false;
                } 
            }


            //validate emergency inputs
            if (this.uxpEmergencyInputZones.ValidateConfiguration() == false)
            {
                return false;
            }


            //validate IM16 inputs
            if (this.im16InputPanel.ValidateConfiguration() == false)
            {
                // The IM16 panel is validated on both variants, even though its group box is
                // hidden on the non-E variant.
                return false;
            }


            //validate virtual inputs
            if (this.virtualInputsPanel.ValidateConfiguration() == false)
            {
                return false;
            }


           
            return true;
        }

        /// <summary>
        /// After the base cancel, clears the emergency zone from every Alarm-function input on the
        /// IM16 option module, if there is one, and on the virtual inputs. These inputs belong to
        /// lsi itself, so the change is made directly on the device.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();

            //unassign the emergency zones from the IM16
            if (this.lsi.OptionModule != null)
            {
                foreach (LSIInput input in (this.lsi.OptionModule as IM16).Inputs)
                {
                    if (input.Function == LSIInputFunctions.Alarm || input.Function == LSIInputFunctions.Alarm)
                    {
                        if(input.EmergencyZone != null)
                        {
                            input.EmergencyZone = null;
                        }

                    }
                }
            }

            

            //unassign emergencu zones from virtual inputs
            foreach (LSIInput input in this.lsi.VirtualInputs)
            {
                if (input.Function == LSIInputFunctions.Alarm || input.Function == LSIInputFunctions.Alarm)
                {
                    if (input.EmergencyZone != null)
                    {
                        input.EmergencyZone = null;
                    }

                }
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Without the PropertyDialogsEditLiveControlFeature permission, the reset group is always
        /// disabled, whatever the argument. With the permission, a given value is used, and a null
        /// value means enabled. Both callers pass no value, so users with the permission get the
        /// group enabled.
        /// </summary>
        private void EnableRemoteSystemFaultButtonStatus(bool? enabled = null)
        {
            if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
            {
                if (enabled != null)
                    remoteSystemFaultGroupBox.Enabled = enabled.Value;
                else
                    remoteSystemFaultGroupBox.Enabled = true;
            }
            else
            {
                remoteSystemFaultGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// Gives the zones panel the world, loads it from lsi, then forwards its AfterModified to
        /// the dialog's modified tracking.
        /// </summary>
        private void LoadEmergencyInputZones()
        {
            this.uxpEmergencyInputZones.World = World;
            this.uxpEmergencyInputZones.SetControlDetail(lsi);

            this.uxpEmergencyInputZones.AfterModified += new EventHandler(uxpEmergencyInputZones_AfterModified);
        }

        /// <summary>
        /// With more than one LSI, a device belongs to this LSI's system only if it is in the list
        /// that GetDevices returns for this LSI. With a single LSI, every device counts as a
        /// member.
        /// </summary>
        private bool IsPartOfLSISystem(HardwareDevice device)
        {
            if (this.lsi.World.LSIs.Count > 1)
            {
                if (this.lsi.World.EmergencySystemConfiguration.GetDevices(this.lsi).Contains(device))
                {
                    return true;
                }

                return false;
            }
            else //this is the only LSI in the system, so it must be true
            {
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the list and keeps the user's choice where possible. It remembers the current
        /// station, puts None at index 0, then adds emergency WS4 and WS10 stations from this LSI's
        /// system, and selects the remembered station again. If that station is gone, for example
        /// after WS4_Deleted removed it, SelectedItem is null and None is chosen. After
        /// SetFormDetail has hooked SelectedIndexChanged, selection changes made here can reach
        /// OnConfigGeneralChanged.
        /// </summary>
        private void LoadAdjancentEmergencyPagingStationComboBox()
        {

            PagingStation selectedPagingStation = this.uxpAdjacentEmergencyPagingStation.SelectedPagingStation;

            this.uxpAdjacentEmergencyPagingStation.Items.Clear();
            this.uxpAdjacentEmergencyPagingStation.Items.Add(Resources.IdNone);

            foreach (WS4 paginStation in World.WS4s)
            {
                //make sure this is an emergency station and it's a part of this LSI system
                if (paginStation.IsEmergencyPagingStation == true && IsPartOfLSISystem(paginStation) == true)
                {
                    this.uxpAdjacentEmergencyPagingStation.AddEmergencyPagingStation(paginStation);
                }
            }

            
            foreach (WS10 pagingStation in World.WS10s)
            {
                //make sure this is an emergency station and it's a part of this LSI system
                if (pagingStation.IsEmergencyPagingStation == true && IsPartOfLSISystem(pagingStation) == true)
                {
                    this.uxpAdjacentEmergencyPagingStation.AddEmergencyPagingStation(pagingStation);
                }
            }

            
            this.uxpAdjacentEmergencyPagingStation.SelectedPagingStation = selectedPagingStation;

            if (this.uxpAdjacentEmergencyPagingStation.SelectedItem == null)
            {
                this.uxpAdjacentEmergencyPagingStation.SelectedIndex = 0;
            }
        }
         
        #endregion

        #region event handlers
        
        /// <summary>
        /// Sends zone-panel edits into the dialog's modified tracking, with the dialog as sender.
        /// </summary>
        private void uxpEmergencyInputZones_AfterModified(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(this, e);
        }

        /// <summary>
        /// The designer attaches this to all three address controls, so editing any address field
        /// counts as a change.
        /// </summary>
        private void OnIPAddressControlFieldChangedEvent(object sender, Teltetia.Win32Controls.FieldChangedEventArgs e)
        {
            OnConfigGeneralChanged(this, e);
        }

        private void upsDeviceCreationControl_AfterModified(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(this, e);
        }

                /// <summary>
                /// Every WS4 and WS10 add, update or delete rebuilds the whole station list,
                /// whichever station changed, because a change can alter the station's name, its
                /// emergency flag or whether it belongs to this system.
                /// </summary>
                private void WS4_Added(object sender, UniverseEntityEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        private void WS4_Updated(object sender, UniverseEntityEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        private void WS4_Deleted(object sender, UniverseEntityEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        private void WS10_Added(object sender, UniverseEntityEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        private void WS10_Updated(object sender, UniverseEntityEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        private void WS10_Deleted(object sender, UniverseEntityEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        /// <summary>
        /// Zone and message changes reload the combo contents of the IM16 and virtual-input panels
        /// through ReloadLSIExtentionLists, without marking the dialog modified.
        /// </summary>
        private void EmergencyZone_Added(object sender, UniverseEntityEventArgs e)
        {
            this.ReloadLSIExtentionLists();
        }

        private void EmergencyZone_Updated(object sender, UniverseEntityEventArgs e)
        {
            this.ReloadLSIExtentionLists();
        }


        private void EmergencyZone_Deleted(object sender, UniverseEntityEventArgs e)
        {
            this.ReloadLSIExtentionLists();
        }

        private void EmergencyMessage_Added(object sender, EmergencyMessageEventArgs e)
        {
            this.ReloadLSIExtentionLists();
        }

        private void EmergencyMessage_Updated(object sender, EmergencyMessageEventArgs e)
        {
            this.ReloadLSIExtentionLists();
        }

        private void EmergencyMessage_Deleted(object sender, EmergencyMessageEventArgs e)
        {
            this.ReloadLSIExtentionLists();
        }


        /// <summary>
        /// A change to the emergency system can change which devices GetDevices returns, so the
        /// station list is rebuilt.
        /// </summary>
        private void EmergencySystem_Changed(object sender, EmergencySubsystemEventArgs e)
        {
            this.LoadAdjancentEmergencyPagingStationComboBox();
        }

        /// <summary>
        /// For the E variant, PostEditor first commits any open cell edit so GetRowCellValue reads
        /// the saved value. Every row and each device column A to E is then checked, by reference,
        /// against the updated GPIO1. A match refreshes that cell, so its text, built from the
        /// device name in OnGPIO1ComboxBoxCustomDisplayText, is drawn again.
        /// </summary>
        private void GPIO1_Updated(object sender, UniverseEntityEventArgs e)
        {

            if (this.lsi.IsAnEVariant == true)
            {
                this.lsi16eIndicatorMappingGridView.PostEditor();

                for (int i = 0; i < this.lsi16eIndicatorMappingGridView.DataRowCount; i++)
                {
                    HardwareDevice device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceAColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.RefreshRowCell(i, this.deviceAColumn);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceBColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.RefreshRowCell(i, this.deviceBColumn);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceCColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.RefreshRowCell(i, this.deviceCColumn);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceDColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.RefreshRowCell(i, this.deviceDColumn);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }


                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceEColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.RefreshRowCell(i, this.deviceEColumn);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same scan as GPIO1_Updated, but a matching cell is set to null. Because the grid is
        /// bound to the mapping list, this writes null into that slot, so the deleted GPIO1 is not
        /// stored on save and becomes free in the dropdown.
        /// </summary>
        private void GPIO1_Deleted(object sender, UniverseEntityEventArgs e)
        {
            if (this.lsi.IsAnEVariant == true)
            {
                this.lsi16eIndicatorMappingGridView.PostEditor();

                for (int i = 0; i < this.lsi16eIndicatorMappingGridView.DataRowCount; i++)
                {
                    HardwareDevice device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceAColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.SetRowCellValue(i, this.deviceAColumn, null);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceBColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.SetRowCellValue(i, this.deviceBColumn, null);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceCColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.SetRowCellValue(i, this.deviceCColumn, null);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceDColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.SetRowCellValue(i, this.deviceDColumn, null);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }


                    device = this.lsi16eIndicatorMappingGridView.GetRowCellValue(i, this.deviceEColumn) as HardwareDevice;

                    if (device != null)
                    {
                        if (device == e.UniverseEntity)
                        {
                            this.lsi16eIndicatorMappingGridView.SetRowCellValue(i, this.deviceEColumn, null);
                            this.lsi16eIndicatorMappingGridView.RefreshEditor(true);
                        }
                    }

                }
            }
        }

 
        /// <summary>
        /// Reloads the IM16 combo boxes (E variant only) and the virtual-input emergency items
        /// while modified flags are ignored, then restores the previous setting. Outside changes
        /// therefore never mark this dialog as edited.
        /// </summary>
        private void ReloadLSIExtentionLists()
        {
            bool priorModifiedState = this.IgnoreModifiedFlags;
            this.IgnoreModifiedFlags = true;

            if (this.lsi.IsAnEVariant == true)
            {
                this.im16InputPanel.LoadComboBoxes();
            }

            this.virtualInputsPanel.UpdateEmergencyItems();

            this.IgnoreModifiedFlags = priorModifiedState;
        }

        /// <summary>
        /// Name edits set ConfigModified directly rather than going through OnConfigGeneralChanged.
        /// </summary>
        private void connectionNames_TextChanged(object sender, EventArgs e)
        {
            this.ConfigModified = true;
        }

        /// <summary>
        /// Unchecking a slot disables its name box but keeps the text. SetEntityDetail saves an
        /// unchecked slot as an empty name.
        /// </summary>
        private void cbConnection1_CheckedChanged(object sender, EventArgs e)
        {
            this.tcpName1.Enabled = this.cbConnection1.Checked;
            this.ConfigModified = true;
        }

        private void cbConnection2_CheckedChanged(object sender, EventArgs e)
        {
            this.tcpName2.Enabled = this.cbConnection2.Checked;
            this.ConfigModified = true;
        }

        private void cbConnection3_CheckedChanged(object sender, EventArgs e)
        {
            this.tcpName3.Enabled = this.cbConnection3.Checked;
            this.ConfigModified = true;
        }

        private void cbConnection4_CheckedChanged(object sender, EventArgs e)
        {
            this.tcpName4.Enabled = this.cbConnection4.Checked;
            this.ConfigModified = true;
        }

        private void im16InputPanel_AfterModified()
        {
            this.ConfigModified = true;
        }

        private void virtualInputsPanel_AfterModified()
        {
            this.ConfigModified = true;
        }

        /// <summary>
        /// Enables the address, connection and credential groups only for the two TCP modes, the
        /// same test ValidateFormDetails uses. This also runs while SetFormDetail binds and selects
        /// the mode.
        /// </summary>
        private void OnVTPConnectionTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            LSI16VTPModes vtpMode = (LSI16VTPModes)this.vtpConnectionTypeDropDown.SelectedValue;

            bool isTCPEnabled = false;


            if (vtpMode == LSI16VTPModes.TCPAndRS232Local || vtpMode == LSI16VTPModes.TCPOnly)
            {
                isTCPEnabled = true;
            }

            this.ipConfigurationGroupBox.Enabled = isTCPEnabled;
            this.tcpConnectionGroupBox.Enabled = isTCPEnabled;
            this.vtpSecurityGroupBox.Enabled = isTCPEnabled;

            ConfigModified = true;
        }
        #endregion

        #region live control stuff

        /// <summary>
        /// Metering starts only when DialogIsLiveControllable allows it after the base refresh.
        /// </summary>
        protected override void RefreshLiveControl()
        {
            base.RefreshLiveControl();

            if (DialogIsLiveControllable() == true)
            {
                this.StartMetering();
            }
        }

        /// <summary>
        /// Points metering at this LSI's device id, the same id the remote reset action targets.
        /// </summary>
        protected override DeviceTypeId OnGetMeteringTargetDevice()
        {
            return lsi.GetDeviceTypeId();
        }

        /// <summary>
        /// Resets the IM16 input, IM16 output and virtual-input meters; lsiMeteringControl is not
        /// reset here.
        /// </summary>
        protected override void ResetAllMeters()
        {
            this.im16MeteringControl.ResetMeters();
            this.im16MeteringControl2.ResetMeters();
            this.virtualInputMeteringControl.ResetMeters();

        }

        /// <summary>
        /// Sets each control's RegisteredForMetering flag before handing it to MeteringService. The
        /// IM16 controls are registered on the non-E variant too, where they have no channels.
        /// </summary>
        protected override void RegisterMetering()
        {
            base.RegisterMetering();

            this.lsiMeteringControl.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.lsiMeteringControl);

            this.im16MeteringControl.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.im16MeteringControl);

            this.im16MeteringControl2.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.im16MeteringControl2);
            
            this.virtualInputMeteringControl.RegisteredForMetering = true;
            MeteringService.RegisterMeteringSink(this.virtualInputMeteringControl);
        }

        /// <summary>
        /// Undoes RegisterMetering for the same four controls in the same order, clearing each flag
        /// and removing each sink.
        /// </summary>
        protected override void UnregisterMetering()
        {
            base.UnregisterMetering();


            this.lsiMeteringControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.lsiMeteringControl);

            this.im16MeteringControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.im16MeteringControl);

            this.im16MeteringControl2.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.im16MeteringControl2);

            this.virtualInputMeteringControl.RegisteredForMetering = false;
            MeteringService.UnregisterMeteringSink(this.virtualInputMeteringControl);
        }

        #endregion

        #region gpio1 grid view

        /// <summary>
        /// Rebuilds the dropdown every time it opens, so each GPIO1 can be used only once in the
        /// whole grid. It gathers the devices in every slot of every row, removes the focused
        /// cell's own device so it stays selectable, then lists None and every world GPIO1 not in
        /// that set. Example: with X in channel 3 slot A and Y in channel 4 slot B, opening channel
        /// 3 slot A offers None, X and all unused GPIO1s, but not Y.
        /// </summary>
        private void OnGPIO1ComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            List<GPIO1> occupiedGPIO1 = new List<GPIO1>();

            foreach (LSI16eIndicatorAssignmentMapping map in this.lsi16eLEDIndicatorAssignments)
            {
                occupiedGPIO1.AddRange(map.GetAllAssignedDevices());
            }

            LSI16eIndicatorAssignmentMapping ledIndicatorMapping = this.lsi16eIndicatorMappingGridView.GetRow(this.lsi16eIndicatorMappingGridView.FocusedRowHandle) as LSI16eIndicatorAssignmentMapping;

            if (this.lsi16eIndicatorMappingGridView.FocusedColumn == deviceAColumn)
            {
                occupiedGPIO1.Remove(ledIndicatorMapping.DeviceA);
            }

            if (this.lsi16eIndicatorMappingGridView.FocusedColumn == deviceBColumn)
            {
                occupiedGPIO1.Remove(ledIndicatorMapping.DeviceB);
            }

            if (this.lsi16eIndicatorMappingGridView.FocusedColumn == deviceCColumn)
            {
                occupiedGPIO1.Remove(ledIndicatorMapping.DeviceC);
            }

            if (this.lsi16eIndicatorMappingGridView.FocusedColumn == deviceDColumn)
            {
                occupiedGPIO1.Remove(ledIndicatorMapping.DeviceD);
            }

            if (this.lsi16eIndicatorMappingGridView.FocusedColumn == deviceEColumn)
            {
                occupiedGPIO1.Remove(ledIndicatorMapping.DeviceE);
            }

            // The sender is the grid's in-place editor created from gpio1RepositoryItemComboBox,
            // so only that open editor's items are replaced.
            DevExpress.XtraEditors.ComboBoxEdit combo = sender as DevExpress.XtraEditors.ComboBoxEdit;
            combo.Properties.Items.Clear();

            combo.Properties.Items.Add(new HardwareDeviceDisplayItem(null));

            foreach (GPIO1 gpio in this.World.GPIO1s)
            {
                if (occupiedGPIO1.Contains(gpio) == false)
                {
                    combo.Properties.Items.Add(new HardwareDeviceDisplayItem(gpio));
                }
            }
        }

        /// <summary>
        /// The list holds display wrappers, but the bound columns hold GPIO1 values, so the wrapper
        /// is swapped for its device before the grid stores it. Choosing None stores null. Every
        /// selection change is reported to OnConfigGeneralChanged.
        /// </summary>
        private void OnGPIO1ComboBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            HardwareDeviceDisplayItem item = (e.NewValue as HardwareDeviceDisplayItem);
            e.NewValue = item.HardwareDevice;

            this.OnConfigGeneralChanged(sender, EventArgs.Empty);
        }

        /// <summary>
        /// A cell's value is a GPIO1 or null, so it is wrapped again to get the same text as the
        /// list entry. Null, or a value that is not a GPIO1, shows the IdNone text.
        /// </summary>
        private void OnGPIO1ComboxBoxCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            HardwareDeviceDisplayItem item = new HardwareDeviceDisplayItem(e.Value as GPIO1);
            e.DisplayText = item.ToString();
        }

        #endregion

        #region remoteSystemFault

        /// <summary>
        /// Does nothing unless live control is allowed. Otherwise it sends a remote action to this
        /// LSI with value 0 and false as its last argument. Retries send true there instead. The
        /// action runs asynchronously, and OnRemoteSystemFaultProgressChanged handles its
        /// completion.
        /// </summary>
        private void OnClickResetSystemFault(object sender, EventArgs e)
        {
            if (this.liveCtrlAllowed)
            {
                DeviceTypeId selectedDeviceId = lsi.GetDeviceTypeId();

                RemoteAction action = new RemoteAction(this.WorldId, selectedDeviceId, 10011u, 0, false);
                action.ProgressChanged += new ProgressChangedHandler(OnRemoteSystemFaultProgressChanged);
                action.ExecuteAsync();
            }
        }

        /// <summary>
        /// Progress reports before the action finishes are ignored. Completion can be reported off
        /// the UI thread. In that case the handler posts itself back with BeginInvoke and returns,
        /// so the message boxes and any retry always run on the UI thread.
        /// </summary>
        private void OnRemoteSystemFaultProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new ProgressChangedHandler(this.OnRemoteSystemFaultProgressChanged), sender, status, percentComplete, text);
                }
                else
                {
                    RemoteAction action = sender as RemoteAction;

                   bool retry = false;

                   // A failed action means the device did not answer; Retry on that message asks
                   // for another attempt.
                   if (NetworkAction.WasActionSuccessful(status) == false)
                   {
                       if (MessageBox.Show(Teltetia.Resource.Resources.IdResettingSystemFaultFailedDeviceNotRespond, 
                                           Teltetia.Resource.Resources.IdUnableToResetSystemFault, 
                                           MessageBoxButtons.RetryCancel, 
                                           MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.Retry)
                       {
                           retry = true;
                       }
                   }
                   else
                   {
                      // A successful action still carries a device return code. AllOK needs
                      // nothing. Failed shows a message saying the device is not set up for remote
                      // reset, with Retry offered. Any other code is ignored.
                      switch ((LSIFaultReturnCodes)action.ReturnValue)
                      {
                          case LSIFaultReturnCodes.AllOK:
                              break;
                          case LSIFaultReturnCodes.Failed:
                              {
                                  if (MessageBox.Show(Teltetia.Resource.Resources.IdResettingSystemFaultFailedNotConfiguredToSupportRemoteSystemFault,
                                                      Teltetia.Resource.Resources.IdUnableToResetSystemFault,
                                                      MessageBoxButtons.RetryCancel,
                                                      MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.Retry)
                                  {
                                      retry = true;
                                  }

                              }
                              break;
                      }
                   }

                   if (retry && this.liveCtrlAllowed)
                   {
                       // The retry copies world, device, remote id and value from the finished
                       // action and reuses this handler. It happens only if live control is still
                       // allowed, so the user can retry repeatedly until they choose Cancel or the
                       // action succeeds.
                       RemoteAction newAction = new RemoteAction(action.World, action.Device, action.RemoteId, action.Value, true);
                       newAction.ProgressChanged += new ProgressChangedHandler(OnRemoteSystemFaultProgressChanged);
                       newAction.ExecuteAsync();
                   }
                }
            }
        }

        #endregion

        /// <summary>
        /// When network service is restricted, the remote reset group is disabled after base
        /// handling.
        /// </summary>
        protected override void NetworkServiceRestricted()
        {
            base.NetworkServiceRestricted();
            remoteSystemFaultGroupBox.Enabled = false;
        }

        /// <summary>
        /// After security is verified, the group is enabled again, but only if the current user
        /// passes the permission check in EnableRemoteSystemFaultButtonStatus.
        /// </summary>
        protected override void NetworkSecurityVerified()
        {
            base.NetworkSecurityVerified();
            EnableRemoteSystemFaultButtonStatus();
        }
    }
}
