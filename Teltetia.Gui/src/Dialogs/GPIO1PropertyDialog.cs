/*
 * Builds a property dialog for one GPIO1 device: it edits five fault-alarm options and the
 * device's control inputs and outputs, checks them, and saves them. It also shows live input and
 * output states and a test panel. SetFormDetail copies the device into the check boxes, the input
 * and output panels and two metering grids. ValidateFormDetails collects input and output problems
 * into one list. SetEntityDetail writes the edits back and persists them through
 * Manager.GPIO1.Update. Change handlers and metering sinks are added and removed in matching
 * pairs. SetFormDetail must have filled the check boxes before SetEntityDetail casts their values
 * to bool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Compression;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.IO_Monitoring;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using Teltetia.Resource;
using DevExpress.XtraEditors;
using System.Drawing;

namespace Teltetia.Gui.Dialogs
{
	/// <summary>
	/// Specialises HardwarePropertyViewDialog by overriding its load, save, validation,
	/// event-wiring and live-metering hooks for a GPIO1 device.
	/// </summary>
	public class GPIO1PropertyDialog : HardwarePropertyViewDialog
	{
		#region Private Data Members

		/// <summary>
		/// The device being edited, set once in the constructor and read by every load, save,
		/// validation and live method; SetFormDetail alone tolerates it being null.
		/// </summary>
		private GPIO1 gpio1;

		/// <summary>
		/// Built from the device type id, the world and both I/O panels; its static handlers follow
		/// the dialog's own add and remove cycle.
		/// </summary>
		private ControlInputOutputController controlInputOutputController;

		/// <summary>
		/// Disposed in Dispose only when non-null; InitializeComponent here never assigns it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Teltetia.Gui.Base.PropertyTabPage propertyTabPage2;
		private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
		private Teltetia.Gui.Base.PropertyTabPage propertyTabPage3;
		private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
		private Teltetia.Gui.Base.PropertyTabPage propertyTabPage4;
		private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
		private Teltetia.Gui.Base.PropertyTabPage propertyTabPage5;
		private Teltetia.Gui.Base.PropertyTabButton propertyTabButton5;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.CheckEdit checkEditSecondaryNetworkFault;
		private DevExpress.XtraEditors.CheckEdit checkEditPoe2PowerSupplyFault;
		private DevExpress.XtraEditors.CheckEdit checkEditPoe1PowerSupplyFault;
		private DevExpress.XtraEditors.CheckEdit checkEditAux2PowerSupplyFault;
		private DevExpress.XtraEditors.CheckEdit checkEditAux1PowerSupplyFault;
		private Teltetia.Gui.Controls.DevicePanels.DeviceControlOutputPanel uxpDeviceControlOutputPanel;
		private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl meteredOutputGridControl;
		private Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl meteredInputGridControl;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private Teltetia.Gui.Controls.LiveControl.TestControlOutPanel testCtrlOutPanel;
		private System.Windows.Forms.Button manageControlHandlesFromControlOutputButton;
		private System.Windows.Forms.Button manageControlHandlesFromControlInputButton;
		private Teltetia.Gui.Controls.DevicePanels.DeviceControlInputWithEmergencyPanel uxpDeviceControlInputPanel;
		private System.Windows.Forms.GroupBox groupBox2;

		#endregion

		#region Constructors and Initialization

		/// <summary>
		/// Creates the designer controls first, then stores the device, sets the icon and help
		/// keyword, and builds the I/O controller from the created panels.
		/// </summary>
		public GPIO1PropertyDialog(GPIO1 gpio1)
			: base(gpio1)
		{
			InitializeComponent();

			this.gpio1 = gpio1;

			// Set the Icon
			this.Icon = ImageService.GetIcon16x16(DeviceType.GPIO1, Color.White);

			// Replaces the "Place Holder" keyword that InitializeComponent sets on the help
			// provider.
			helpProvider.SetHelpKeyword(this, "GPIO-1");

			// The controller is built after InitializeComponent because it takes the input and
			// output panels, which would still be null before.
			controlInputOutputController = new ControlInputOutputController(
				gpio1.GetDeviceTypeId(), gpio1.World,
				this.uxpDeviceControlInputPanel, this.uxpDeviceControlOutputPanel);
		}

		/// <summary>
		/// Runs the base layout, then sets the title, button anchoring and navigation icons outside
		/// design mode.
		/// </summary>
		protected override void LayoutForm()
		{
			base.LayoutForm();

			// Skipped in the designer, where the device is not available and gpio1.Name could not
			// be read.
			if (!this.DesignMode)
			{
				// set up our controls
				Text = gpio1.Name + " - " + Resources.IdGPIO1ConfigTitle;

				// Anchoring top-right keeps both buttons at the right edge when their page is
				// resized.
				manageControlHandlesFromControlInputButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				manageControlHandlesFromControlOutputButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				// Page 1 is the options page; pages 2 and 3 (inputs and outputs) share one icon.
				this.propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
				this.propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("control_24.png");
				this.propertyTabPage3.NavIconId = ImageService.GetBitmap24x24("control_24.png");
			}
		}

		#endregion

		#region Other Event Handlers

		/// <summary>
		/// Routes every option, input and output edit to OnConfigGeneralChanged from the base
		/// class, after the base handlers are attached.
		/// </summary>
		protected override void AddEventHandlers()
		{
			base.AddEventHandlers();

			this.checkEditAux1PowerSupplyFault.CheckStateChanged += new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditAux2PowerSupplyFault.CheckStateChanged += new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditPoe1PowerSupplyFault.CheckStateChanged += new EventHandler(this.OnConfigGeneralChanged);
			// Poe2 and the secondary-network box listen to CheckedChanged while the other three
			// use CheckStateChanged; RemoveEventHandlers uses the same split.
			this.checkEditPoe2PowerSupplyFault.CheckedChanged += new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditSecondaryNetworkFault.CheckedChanged += new EventHandler(this.OnConfigGeneralChanged);

			// The output panel reports edits through AfterModified and the input panel through
			// Changing, each with its own event.
			this.uxpDeviceControlOutputPanel.AfterModified += new EventHandler(this.OnConfigGeneralChanged);
			this.uxpDeviceControlInputPanel.Changing += new EventHandler(this.OnConfigGeneralChanged);

			// The controller's static handlers are attached here and released in
			// RemoveEventHandlers; keep the two lists in step so no handler outlives the dialog.
			this.controlInputOutputController.AttachStaticEventHandlers();
		}

		/// <summary>
		/// Detaches, after the base handlers, every subscription made in AddEventHandlers.
		/// </summary>
		protected override void RemoveEventHandlers()
		{
			base.RemoveEventHandlers();

			// Each removal must mirror the matching addition exactly, including the event chosen,
			// or the handler stays attached.
			this.checkEditAux1PowerSupplyFault.CheckStateChanged -= new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditAux2PowerSupplyFault.CheckStateChanged -= new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditPoe1PowerSupplyFault.CheckStateChanged -= new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditPoe2PowerSupplyFault.CheckedChanged -= new EventHandler(this.OnConfigGeneralChanged);
			this.checkEditSecondaryNetworkFault.CheckedChanged -= new EventHandler(this.OnConfigGeneralChanged);

			this.uxpDeviceControlOutputPanel.AfterModified -= new EventHandler(this.OnConfigGeneralChanged);
			this.uxpDeviceControlInputPanel.Changing -= new EventHandler(this.OnConfigGeneralChanged);

			this.controlInputOutputController.ReleaseStaticEventHandlers();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Loads the device into the controls and reorders the navigation pages; the base detail is
		/// loaded first.
		/// </summary>
		public override void SetFormDetail()
		{
			// Layout is held off while the pages are removed and re-added so the form lays out
			// once at the end.
			this.SuspendLayout();

			base.SetFormDetail();

			// With no device every control keeps its designer default. SetEntityDetail has no such
			// guard, and its bool casts rely on this method having loaded real values first.
			if (gpio1 != null)
			{
				// Each EditValue receives a bool from the device, the type SetEntityDetail later
				// casts back.
				checkEditSecondaryNetworkFault.EditValue = gpio1.SecondaryNetworkFaultTriggersAlarm;
				checkEditAux1PowerSupplyFault.EditValue = gpio1.Aux1PowerSupplyFaultTriggersAlarm;
				checkEditAux2PowerSupplyFault.EditValue = gpio1.Aux2PowerSupplyFaultTriggersAlarm;
				checkEditPoe1PowerSupplyFault.EditValue = gpio1.Poe1PowerSupplyFaultTriggersAlarm;
				checkEditPoe2PowerSupplyFault.EditValue = gpio1.Poe2PowerSupplyFaultTriggersAlarm;

				// The inputs panel is filled only when the option module is an IM16G; with any
				// other module, or none, the panel keeps whatever it held before.
				var controlInputModule = gpio1.OptionModule as IM16G;
				if (controlInputModule != null)
				{
					// One proxy per IM16G input, in the module's Inputs order, becomes the input
					// panel's row list.
					List<DigitalControlInputLogicEventProxy> controlInputs = new List<DigitalControlInputLogicEventProxy>();

					foreach (IM16GInput input in controlInputModule.Inputs)
					{
						DigitalControlInputLogicEventProxy devInputEventProxy = new DigitalControlInputLogicEventProxy(input);

						controlInputs.Add(devInputEventProxy);
					}

					this.uxpDeviceControlInputPanel.SetControlDetail(gpio1, controlInputs);
				}

				// The output editor and the live test panel are both given the same ControlOutputs
				// collection.
				this.uxpDeviceControlOutputPanel.SetControlDetail(gpio1, gpio1.ControlOutputs);

				testCtrlOutPanel.SetControlDetail(gpio1.ControlOutputs);

				// Both grids watch this device; the input grid takes IM16 digital channels and the
				// output grid plain digital channels built with false.
				this.meteredInputGridControl.Device = gpio1;
				this.meteredOutputGridControl.Device = gpio1;

				// Channels are numbered 1 to 16 for both grids, matching one-based channel
				// numbering. This adds to the existing Channels lists, so a second call would
				// append another 16 to each.
				for (int i = 1; i <= 16; i++)
				{
					this.meteredInputGridControl.Channels.Add(new MeteredIM16DigitalChannel(i));
					this.meteredOutputGridControl.Channels.Add(new MeteredDigitalChannel(i, false));
				}

				// Have to remove the pages and re-add them so that they can be layed out properly.
				this.propertyTabControl1.RemovePage(this.propertyTabPage1);
				// Page 1 is removed along with the others and added back last, so the options page
				// ends up after the inputs and outputs pages.
				this.propertyTabControl1.RemovePage(this.propertyTabPage2);
				this.propertyTabControl1.RemovePage(this.propertyTabPage3);

				// Adding in this order leaves the pages as inputs, outputs, options.
				this.propertyTabControl1.AddPage(this.propertyTabPage2);
				this.propertyTabControl1.AddPage(this.propertyTabPage3);
				this.propertyTabControl1.AddPage(this.propertyTabPage1);
			}
			// Runs even when gpio1 is null, so every SuspendLayout above is matched.
			this.ResumeLayout();
		}

		/// <summary>
		/// Copies the controls back into the device and persists it. Unlike SetFormDetail, it does
		/// not check gpio1 for null.
		/// </summary>
		public override void SetEntityDetail()
		{
			base.SetEntityDetail();

			// Each EditValue is cast straight to bool, so the check boxes must hold a boolean, as
			// loaded in SetFormDetail, before saving.
			gpio1.SecondaryNetworkFaultTriggersAlarm = (bool)checkEditSecondaryNetworkFault.EditValue;
			// Each line reads one check box and writes the matching device property, mirroring
			// SetFormDetail.
			gpio1.Aux1PowerSupplyFaultTriggersAlarm = (bool)checkEditAux1PowerSupplyFault.EditValue;
			gpio1.Aux2PowerSupplyFaultTriggersAlarm = (bool)checkEditAux2PowerSupplyFault.EditValue;
			gpio1.Poe1PowerSupplyFaultTriggersAlarm = (bool)checkEditPoe1PowerSupplyFault.EditValue;
			gpio1.Poe2PowerSupplyFaultTriggersAlarm = (bool)checkEditPoe2PowerSupplyFault.EditValue;


			////////////////////////////////
			// inputs
			uxpDeviceControlInputPanel.ApplyChanges();

			////////////////////////////////
			// outputs
			uxpDeviceControlOutputPanel.ApplyChanges(gpio1, gpio1.ControlOutputs);

			// Persist only after every field and panel has been copied across; calling this
			// earlier would store a partial edit.
			Manager.GPIO1.Update(gpio1);
		}

		/// <summary>
		/// Returns true only when neither the input panel nor any output rule produced a message,
		/// and shows every message in one modal window otherwise.
		/// </summary>
		protected override bool ValidateFormDetails()
		{
			// Input and output messages are gathered into one list so the user sees every problem
			// in a single window, instead of the first failure stopping the check.
			bool bRetVal = true;

			List<string> validationMessages = new List<string>();

			// The input panel checks its rows against this device; each returned message both
			// joins the list and marks the form invalid.
			var controlInputMessages = uxpDeviceControlInputPanel.PerformValidation(this.gpio1);
			foreach (var controlMessage in controlInputMessages)
			{
				validationMessages.Add(controlMessage.Message);
				bRetVal = false;
			}

			// Output rule messages are gathered separately and merged after the loop, so the
			// window lists input problems before output problems.
			var controlOutputMessages = new List<ValidationMessage>();
			// Index i addresses both GetLogicEvent and ControlOutputs, so the two must stay in the
			// same order.
			for (var i = 0; i < this.uxpDeviceControlOutputPanel.ControlOutputs.Count; i++)
			{
				Zone zone = null;
				EmergencyZone emergencyZone = null;


				// Only paging-activity events resolve an audio output channel; for any other event
				// type, or when no channel is found, zone and emergencyZone stay null for the rule
				// check.
				PagingActivityLogicEvent pagingEventValue = uxpDeviceControlOutputPanel.GetLogicEvent(i) as PagingActivityLogicEvent;

				if (pagingEventValue != null)
				{
					// The channel is looked up in the dialog's World, so a paging event that is
					// not found there leaves both zones null.
					DeviceAudioOutputChannel deviceAudioOutputChannel = pagingEventValue.GetDeviceAudioOutputChannel(this.World);
					if (deviceAudioOutputChannel != null)
					{
						zone = deviceAudioOutputChannel.Zone;
						emergencyZone = deviceAudioOutputChannel.EmergencyZone;
					}
				}

				// Special case, where the same emergency message is used to reset the same emergency zone
				var uxpOutput = this.uxpDeviceControlOutputPanel.ControlOutputs[i];
				// An emergency-message output is exempt from the normal output rules only when
				// some emergency-zone-alarm input on this unit names the same emergency zone and
				// its message equals the output's single message. An output carrying two or more
				// messages never qualifies, even if one of them matches.
				var isResetLogicEventUsingValidEmergencyMessage = false;
				// Example: an output with messages [M] for emergency zone Z is exempt when an
				// input raises an emergency-zone alarm for Z with message M; the same output with
				// [M, N] is checked normally.
				if (uxpOutput.OutputEventType == LogicOutputEventType.EmergencyMessage)
				{
					foreach (var uxpInput in this.uxpDeviceControlInputPanel.ControlInputs)
					{
						if (uxpInput.InputEventType == LogicInputEventType.EmergencyZoneAlarm)
						{
							var emergencyZoneAlarmLogicEvent = uxpInput.InputEventValue as EmergencyZoneAlarmLogicEvent;
							var emergencyMessageLogicEvent = uxpOutput.OutputEventValue as EmergencyMessageLogicEvent;

							// The null and count checks come before the index, so
							// EmergencyMessages[0] is read only when the list holds exactly one
							// entry.
							if (emergencyMessageLogicEvent != null
								&& emergencyZoneAlarmLogicEvent != null
								&& emergencyMessageLogicEvent.EmergencyZone == emergencyZoneAlarmLogicEvent.EmergencyZone
								&& emergencyZoneAlarmLogicEvent.EmergencyMessage != null
								&& emergencyMessageLogicEvent.EmergencyMessages != null
								&& emergencyMessageLogicEvent.EmergencyMessages.Count == 1
								&& emergencyMessageLogicEvent.EmergencyMessages[0] == emergencyZoneAlarmLogicEvent.EmergencyMessage)
							{
								isResetLogicEventUsingValidEmergencyMessage = true;
								// The first matching input settles the exemption; later inputs are
								// not examined.
								break;
							}
						}
					}
				}

				// Exempted outputs add no messages at all, so zone and emergencyZone are computed
				// but unused for them.
				if (!isResetLogicEventUsingValidEmergencyMessage)
				{
					// The output number passed on is i + 1, so messages show one-based numbers;
					// the output at index 0 is reported as output 1.
					ValidationRuleControlOutput.ValidateControlOutput(this.gpio1, this.uxpDeviceControlOutputPanel.GetLogicEvent(i),
					zone, emergencyZone, controlOutputMessages, i + 1,
					this.uxpDeviceControlOutputPanel.ControlOutputs[i].Name, false,
				    Project.Universe.EmergencyPriorityThreshold, false);
				}
	
			}

			// Output messages are appended after the input messages, and any output message also
			// makes the result false.
			foreach (var controlMessage in controlOutputMessages)
			{
				validationMessages.Add(controlMessage.Message);
				bRetVal = false;
			}

			// The window opens only when there is something to report, and the return value
			// follows the same count: true exactly when no input or output produced a message.
			if (validationMessages.Count > 0)
			{
				// ShowDialog blocks until the user closes the window, and only then does the
				// method return.
				FormValidationWindow fvw = new FormValidationWindow(validationMessages);
				fvw.ShowDialog();
			}

			return bRetVal;
		}

		/// <summary>
		/// Points the live test panel at this device and at the dialog's world.
		/// </summary>
		protected override void SetupLiveUserControls()
		{
			// The live test panel and the metering target both use the same device type id taken
			// from the hardware device.
			DeviceTypeId deviceTypeId = gpio1.GetDeviceTypeId();

			testCtrlOutPanel.Device = deviceTypeId;
			// Replaces the designer's WorldId of 0 with the id of the dialog's World.
			testCtrlOutPanel.WorldId = World.Id;
		}

		/// <summary>
		/// Metering data is requested for the same device type id used by the test panel.
		/// </summary>
		protected override DeviceTypeId OnGetMeteringTargetDevice()
		{
			return gpio1.GetDeviceTypeId();
		}

		/// <summary>
		/// Clears both grids; it does not change their registration.
		/// </summary>
		protected override void ResetAllMeters()
		{
			this.meteredInputGridControl.ResetMeters();
			this.meteredOutputGridControl.ResetMeters();
		}

		/// <summary>
		/// Lets the base register its sinks first, then adds the input grid and then the output
		/// grid.
		/// </summary>
		protected override void RegisterMetering()
		{
			base.RegisterMetering();

			// Register the input grid for metering
			meteredInputGridControl.RegisteredForMetering = true;
			// The grids are flagged before being handed to the service, and cleared before removal
			// in UnregisterMetering, so a grid never receives data while flagged as off.
			MeteringService.RegisterMeteringSink(meteredInputGridControl);

			// Register the output grid for metering
			meteredOutputGridControl.RegisteredForMetering = true;
			// Each grid is registered on its own, so UnregisterMetering must remove both.
			MeteringService.RegisterMeteringSink(meteredOutputGridControl);
		}

		/// <summary>
		/// Reverses RegisterMetering in the same order: base sinks, then the input grid, then the
		/// output grid.
		/// </summary>
		protected override void UnregisterMetering()
		{
			base.UnregisterMetering();

			// Unregister the input grid from metering
			meteredInputGridControl.RegisteredForMetering = false;
			MeteringService.UnregisterMeteringSink(meteredInputGridControl);

			// Unregister the output grid from metering
			meteredOutputGridControl.RegisteredForMetering = false;
			MeteringService.UnregisterMeteringSink(meteredOutputGridControl);
		}

		/// <summary>
		/// After the base refresh, metering starts only when DialogIsLiveControllable returns true;
		/// otherwise this method starts nothing.
		/// </summary>
		protected override void RefreshLiveControl()
		{
			base.RefreshLiveControl();

			// Start metering only when the device can be controlled live.
			if (this.DialogIsLiveControllable())
			{
				StartMetering();
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Wired in InitializeComponent to both buttons' Click events; a new command object is
		/// built on every click.
		/// </summary>
		private void OnManageControlHandlesClicked(object sender, EventArgs e)
		{
			// Both "Manage Control Handles" buttons share this handler and open the same dialog
			// for the current world.
			new ShowControlHandleDialogCommand(this.World).Execute();
		}

		#endregion

		#region IDisposable override

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then always lets the base
		/// class release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: it fills page 1 with the five option check boxes, adds the input and
		/// output pages to propertyTabControl1, and adds the Control (metering grids) and Test
		/// pages to propertyTabControl2. The title text set here is replaced by LayoutForm outside
		/// design mode.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPIO1PropertyDialog));
			this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.uxpDeviceControlInputPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceControlInputWithEmergencyPanel();
			this.manageControlHandlesFromControlInputButton = new System.Windows.Forms.Button();
			this.uxpDeviceControlOutputPanel = new Teltetia.Gui.Controls.DevicePanels.DeviceControlOutputPanel();
			this.meteredOutputGridControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
			this.meteredInputGridControl = new Teltetia.Gui.Controls.IO_Monitoring.MeteredIOGridControl();
			this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabPage3 = new Teltetia.Gui.Base.PropertyTabPage();
			this.manageControlHandlesFromControlOutputButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkEditPoe2PowerSupplyFault = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPoe1PowerSupplyFault = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditSecondaryNetworkFault = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditAux2PowerSupplyFault = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditAux1PowerSupplyFault = new DevExpress.XtraEditors.CheckEdit();
			this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabPage4 = new Teltetia.Gui.Base.PropertyTabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.propertyTabButton5 = new Teltetia.Gui.Base.PropertyTabButton();
			this.propertyTabPage5 = new Teltetia.Gui.Base.PropertyTabPage();
			this.testCtrlOutPanel = new Teltetia.Gui.Controls.LiveControl.TestControlOutPanel();
			this.tabLiveControl.SuspendLayout();
			this.liveControlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.propertyTabPage1.SuspendLayout();
			this.propertyTabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.propertyTabPage3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPoe2PowerSupplyFault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPoe1PowerSupplyFault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSecondaryNetworkFault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAux2PowerSupplyFault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAux1PowerSupplyFault.Properties)).BeginInit();
			this.propertyTabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.propertyTabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabAlarmsAndLogging
			// 
			this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
			this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
			this.tabAlarmsAndLogging.Size = new System.Drawing.Size(775, 482);
			this.tabAlarmsAndLogging.Text = "Alarms && Logs";
			// 
			// deviceStatusLabel
			// 
			this.deviceStatusLabel.Location = new System.Drawing.Point(963, 3);
			// 
			// tabLiveControl
			// 
			this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
			this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
			this.tabLiveControl.Size = new System.Drawing.Size(775, 482);
			// 
			// propertyTabControl2
			// 
			this.propertyTabControl2.Location = new System.Drawing.Point(3, 3);
			this.propertyTabControl2.Size = new System.Drawing.Size(769, 476);
			this.propertyTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage4,
            this.propertyTabPage5});
			// 
			// gradientUserControl6
			// 
			this.gradientUserControl6.Dock = System.Windows.Forms.DockStyle.None;
			this.gradientUserControl6.Enabled = false;
			this.gradientUserControl6.Location = new System.Drawing.Point(304, 293);
			this.gradientUserControl6.Size = new System.Drawing.Size(91, 34);
			this.gradientUserControl6.Visible = false;
			// 
			// liveControlPanel
			// 
			this.liveControlPanel.Size = new System.Drawing.Size(775, 482);
			// 
			// fillerPanel
			// 
			this.fillerPanel.Dock = System.Windows.Forms.DockStyle.None;
			this.fillerPanel.Location = new System.Drawing.Point(304, 234);
			this.fillerPanel.Size = new System.Drawing.Size(91, 53);
			this.fillerPanel.Visible = false;
			// 
			// tabControl
			// 
			this.tabControl.SelectedTabPage = this.tabMain;
			this.tabControl.Size = new System.Drawing.Size(1113, 532);
			// 
			// tabMain
			// 
			this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
			this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
			this.tabMain.Size = new System.Drawing.Size(1105, 504);
			// 
			// propertyTabControl1
			// 
			this.propertyTabControl1.Size = new System.Drawing.Size(1099, 443);
			this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage2,
            this.propertyTabPage3});
			// 
			// propertyTabPage1
			// 
			this.propertyTabPage1.Controls.Add(this.groupBox1);
			this.propertyTabPage1.NavTextId = "IdOptions";
			this.propertyTabPage1.Padding = new System.Windows.Forms.Padding(8);
			this.propertyTabPage1.Size = new System.Drawing.Size(1016, 441);
			// 
			// propertyTabButton1
			// 
			this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.propertyTabButton1.FlatAppearance.BorderSize = 0;
			this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.propertyTabButton1.Text = "IdOptions";
			// 
			// deviceDialogStateIndicator
			// 
			this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1111, 70);
			// 
			// deviceNameTextBox
			// 
			this.deviceNameTextBox.Size = new System.Drawing.Size(246, 20);
			// 
			// cbId
			// 
			this.cbId.Location = new System.Drawing.Point(903, 23);
			this.cbId.Size = new System.Drawing.Size(189, 21);
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Location = new System.Drawing.Point(261, 23);
			this.descriptionTextBox.Size = new System.Drawing.Size(632, 20);
			// 
			// propertyTabButton2
			// 
			this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
			this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
			this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.propertyTabButton2.FlatAppearance.BorderSize = 0;
			this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.propertyTabButton2.Location = new System.Drawing.Point(2, 64);
			this.propertyTabButton2.Name = "propertyTabButton2";
			this.propertyTabButton2.Size = new System.Drawing.Size(75, 60);
			this.propertyTabButton2.TabIndex = 1;
			this.propertyTabButton2.Text = "IdInputs";
			this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.propertyTabButton2.UseVisualStyleBackColor = false;
			// 
			// propertyTabPage2
			// 
			this.propertyTabPage2.Controls.Add(this.groupBox2);
			this.propertyTabPage2.Controls.Add(this.manageControlHandlesFromControlInputButton);
			this.propertyTabPage2.Name = "propertyTabPage2";
			this.propertyTabPage2.NavFlatButton = this.propertyTabButton2;
			this.propertyTabPage2.NavIconId = null;
			this.propertyTabPage2.NavTextId = "IdInputs";
			this.propertyTabPage2.Padding = new System.Windows.Forms.Padding(8);
			this.propertyTabPage2.Size = new System.Drawing.Size(686, 419);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.uxpDeviceControlInputPanel);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
			this.groupBox2.Size = new System.Drawing.Size(670, 370);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "IdControlInputs";
			// 
			// uxpDeviceControlInputPanel
			// 
			this.uxpDeviceControlInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uxpDeviceControlInputPanel.Entity = null;
			this.uxpDeviceControlInputPanel.Location = new System.Drawing.Point(8, 18);
			this.uxpDeviceControlInputPanel.Name = "uxpDeviceControlInputPanel";
			this.uxpDeviceControlInputPanel.Size = new System.Drawing.Size(654, 344);
			this.uxpDeviceControlInputPanel.TabIndex = 0;
			this.uxpDeviceControlInputPanel.VI6DeviceInputChannelPanel = null;
			// 
			// manageControlHandlesFromControlInputButton
			// 
			this.manageControlHandlesFromControlInputButton.Location = new System.Drawing.Point(863, 384);
			this.manageControlHandlesFromControlInputButton.Name = "manageControlHandlesFromControlInputButton";
			this.manageControlHandlesFromControlInputButton.Size = new System.Drawing.Size(145, 25);
			this.manageControlHandlesFromControlInputButton.TabIndex = 3;
			this.manageControlHandlesFromControlInputButton.Text = "Manage Control Handles";
			this.manageControlHandlesFromControlInputButton.UseVisualStyleBackColor = true;
			this.manageControlHandlesFromControlInputButton.Click += new System.EventHandler(this.OnManageControlHandlesClicked);
			// 
			// uxpDeviceControlOutputPanel
			// 
			this.uxpDeviceControlOutputPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxpDeviceControlOutputPanel.Location = new System.Drawing.Point(8, 8);
			this.uxpDeviceControlOutputPanel.Name = "uxpDeviceControlOutputPanel";
			this.uxpDeviceControlOutputPanel.ShowChannelActive = false;
			this.uxpDeviceControlOutputPanel.Size = new System.Drawing.Size(670, 370);
			this.uxpDeviceControlOutputPanel.TabIndex = 0;
			// 
			// meteredOutputGridControl
			// 
			this.meteredOutputGridControl.ChannelColumnLeftAligned = false;
			this.meteredOutputGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meteredOutputGridControl.Location = new System.Drawing.Point(7, 21);
			this.meteredOutputGridControl.Name = "meteredOutputGridControl";
			this.meteredOutputGridControl.Size = new System.Drawing.Size(364, 372);
			this.meteredOutputGridControl.TabIndex = 0;
			// 
			// meteredInputGridControl
			// 
			this.meteredInputGridControl.ChannelColumnLeftAligned = false;
			this.meteredInputGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meteredInputGridControl.Location = new System.Drawing.Point(7, 21);
			this.meteredInputGridControl.Name = "meteredInputGridControl";
			this.meteredInputGridControl.Size = new System.Drawing.Size(365, 372);
			this.meteredInputGridControl.TabIndex = 0;
			// 
			// propertyTabButton3
			// 
			this.propertyTabButton3.Appearance = System.Windows.Forms.Appearance.Button;
			this.propertyTabButton3.BackColor = System.Drawing.Color.Transparent;
			this.propertyTabButton3.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.propertyTabButton3.FlatAppearance.BorderSize = 0;
			this.propertyTabButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.propertyTabButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.propertyTabButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.propertyTabButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.propertyTabButton3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.propertyTabButton3.Location = new System.Drawing.Point(2, 126);
			this.propertyTabButton3.Name = "propertyTabButton3";
			this.propertyTabButton3.Size = new System.Drawing.Size(75, 60);
			this.propertyTabButton3.TabIndex = 2;
			this.propertyTabButton3.Text = "IdOutputs";
			this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.propertyTabButton3.UseVisualStyleBackColor = false;
			// 
			// propertyTabPage3
			// 
			this.propertyTabPage3.Controls.Add(this.manageControlHandlesFromControlOutputButton);
			this.propertyTabPage3.Controls.Add(this.uxpDeviceControlOutputPanel);
			this.propertyTabPage3.Name = "propertyTabPage3";
			this.propertyTabPage3.NavFlatButton = this.propertyTabButton3;
			this.propertyTabPage3.NavIconId = null;
			this.propertyTabPage3.NavTextId = "IdOutputs";
			this.propertyTabPage3.Padding = new System.Windows.Forms.Padding(8);
			this.propertyTabPage3.Size = new System.Drawing.Size(686, 419);
			// 
			// manageControlHandlesFromControlOutputButton
			// 
			this.manageControlHandlesFromControlOutputButton.Location = new System.Drawing.Point(863, 384);
			this.manageControlHandlesFromControlOutputButton.Name = "manageControlHandlesFromControlOutputButton";
			this.manageControlHandlesFromControlOutputButton.Size = new System.Drawing.Size(145, 25);
			this.manageControlHandlesFromControlOutputButton.TabIndex = 2;
			this.manageControlHandlesFromControlOutputButton.Text = "Manage Control Handles";
			this.manageControlHandlesFromControlOutputButton.UseVisualStyleBackColor = true;
			this.manageControlHandlesFromControlOutputButton.Click += new System.EventHandler(this.OnManageControlHandlesClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkEditPoe2PowerSupplyFault);
			this.groupBox1.Controls.Add(this.checkEditPoe1PowerSupplyFault);
			this.groupBox1.Controls.Add(this.checkEditSecondaryNetworkFault);
			this.groupBox1.Controls.Add(this.checkEditAux2PowerSupplyFault);
			this.groupBox1.Controls.Add(this.checkEditAux1PowerSupplyFault);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1000, 425);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// checkEditPoe2PowerSupplyFault
			// 
			this.checkEditPoe2PowerSupplyFault.Location = new System.Drawing.Point(6, 117);
			this.checkEditPoe2PowerSupplyFault.Name = "checkEditPoe2PowerSupplyFault";
			this.checkEditPoe2PowerSupplyFault.Properties.Caption = "IdPoE2PowerSupplyFaultTriggersAlarm";
			this.checkEditPoe2PowerSupplyFault.Size = new System.Drawing.Size(220, 17);
			this.checkEditPoe2PowerSupplyFault.TabIndex = 4;
			// 
			// checkEditPoe1PowerSupplyFault
			// 
			this.checkEditPoe1PowerSupplyFault.Location = new System.Drawing.Point(6, 93);
			this.checkEditPoe1PowerSupplyFault.Name = "checkEditPoe1PowerSupplyFault";
			this.checkEditPoe1PowerSupplyFault.Properties.Caption = "IdPoE1PowerSupplyFaultTriggersAlarm";
			this.checkEditPoe1PowerSupplyFault.Size = new System.Drawing.Size(224, 17);
			this.checkEditPoe1PowerSupplyFault.TabIndex = 3;
			// 
			// checkEditSecondaryNetworkFault
			// 
			this.checkEditSecondaryNetworkFault.Location = new System.Drawing.Point(6, 21);
			this.checkEditSecondaryNetworkFault.Name = "checkEditSecondaryNetworkFault";
			this.checkEditSecondaryNetworkFault.Properties.Caption = "IdSecondaryNetworkPortEnabled";
			this.checkEditSecondaryNetworkFault.Size = new System.Drawing.Size(215, 17);
			this.checkEditSecondaryNetworkFault.TabIndex = 0;
			// 
			// checkEditAux2PowerSupplyFault
			// 
			this.checkEditAux2PowerSupplyFault.Location = new System.Drawing.Point(6, 69);
			this.checkEditAux2PowerSupplyFault.Name = "checkEditAux2PowerSupplyFault";
			this.checkEditAux2PowerSupplyFault.Properties.Caption = "IdAux2PowerSupplyFaultTriggersAlarm";
			this.checkEditAux2PowerSupplyFault.Size = new System.Drawing.Size(224, 17);
			this.checkEditAux2PowerSupplyFault.TabIndex = 2;
			// 
			// checkEditAux1PowerSupplyFault
			// 
			this.checkEditAux1PowerSupplyFault.Location = new System.Drawing.Point(6, 45);
			this.checkEditAux1PowerSupplyFault.Name = "checkEditAux1PowerSupplyFault";
			this.checkEditAux1PowerSupplyFault.Properties.Caption = "IdAux1PowerSupplyFaultTriggersAlarm";
			this.checkEditAux1PowerSupplyFault.Size = new System.Drawing.Size(220, 17);
			this.checkEditAux1PowerSupplyFault.TabIndex = 1;
			// 
			// propertyTabButton4
			// 
			this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
			this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
			this.propertyTabButton4.Checked = true;
			this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.propertyTabButton4.FlatAppearance.BorderSize = 0;
			this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.propertyTabButton4.Image = ((System.Drawing.Image)(resources.GetObject("propertyTabButton4.Image")));
			this.propertyTabButton4.Location = new System.Drawing.Point(2, 2);
			this.propertyTabButton4.Name = "propertyTabButton4";
			this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
			this.propertyTabButton4.TabIndex = 0;
			this.propertyTabButton4.TabStop = true;
			this.propertyTabButton4.Text = "Control";
			this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.propertyTabButton4.UseVisualStyleBackColor = false;
			// 
			// propertyTabPage4
			// 
			this.propertyTabPage4.Controls.Add(this.splitContainer1);
			this.propertyTabPage4.Name = "propertyTabPage4";
			this.propertyTabPage4.NavFlatButton = this.propertyTabButton4;
			this.propertyTabPage4.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage4.NavIconId")));
			this.propertyTabPage4.NavTextId = "Control";
			this.propertyTabPage4.Padding = new System.Windows.Forms.Padding(4);
			this.propertyTabPage4.Size = new System.Drawing.Size(767, 408);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(4, 4);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupBox3);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupBox4);
			this.splitContainer1.Size = new System.Drawing.Size(759, 400);
			this.splitContainer1.SplitterDistance = 379;
			this.splitContainer1.SplitterWidth = 2;
			this.splitContainer1.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.meteredInputGridControl);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Location = new System.Drawing.Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new System.Windows.Forms.Padding(7);
			this.groupBox3.Size = new System.Drawing.Size(379, 400);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Input States";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.meteredOutputGridControl);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.Location = new System.Drawing.Point(0, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new System.Windows.Forms.Padding(7);
			this.groupBox4.Size = new System.Drawing.Size(378, 400);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Output States";
			// 
			// propertyTabButton5
			// 
			this.propertyTabButton5.Appearance = System.Windows.Forms.Appearance.Button;
			this.propertyTabButton5.BackColor = System.Drawing.Color.Transparent;
			this.propertyTabButton5.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
			this.propertyTabButton5.FlatAppearance.BorderSize = 0;
			this.propertyTabButton5.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
			this.propertyTabButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
			this.propertyTabButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
			this.propertyTabButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.propertyTabButton5.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.propertyTabButton5.Image = ((System.Drawing.Image)(resources.GetObject("propertyTabButton5.Image")));
			this.propertyTabButton5.Location = new System.Drawing.Point(74, 2);
			this.propertyTabButton5.Name = "propertyTabButton5";
			this.propertyTabButton5.Size = new System.Drawing.Size(70, 60);
			this.propertyTabButton5.TabIndex = 1;
			this.propertyTabButton5.Text = "Test";
			this.propertyTabButton5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.propertyTabButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.propertyTabButton5.UseVisualStyleBackColor = false;
			// 
			// propertyTabPage5
			// 
			this.propertyTabPage5.Controls.Add(this.testCtrlOutPanel);
			this.propertyTabPage5.Name = "propertyTabPage5";
			this.propertyTabPage5.NavFlatButton = this.propertyTabButton5;
			this.propertyTabPage5.NavIconId = ((System.Drawing.Image)(resources.GetObject("propertyTabPage5.NavIconId")));
			this.propertyTabPage5.NavTextId = "Test";
			this.propertyTabPage5.Padding = new System.Windows.Forms.Padding(4);
			this.propertyTabPage5.Size = new System.Drawing.Size(767, 408);
			// 
			// testCtrlOutPanel
			// 
			this.testCtrlOutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.testCtrlOutPanel.Location = new System.Drawing.Point(4, 4);
			this.testCtrlOutPanel.Name = "testCtrlOutPanel";
			this.testCtrlOutPanel.Size = new System.Drawing.Size(759, 400);
			this.testCtrlOutPanel.TabIndex = 0;
			this.testCtrlOutPanel.WorldId = ((ulong)(0ul));
			// 
			// GPIO1PropertyDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1121, 610);
			this.helpProvider.SetHelpKeyword(this, "Place Holder");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Name = "GPIO1PropertyDialog";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "GPIO1PropertyDialogs";
			this.tabLiveControl.ResumeLayout(false);
			this.liveControlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.propertyTabPage1.ResumeLayout(false);
			this.propertyTabPage2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.propertyTabPage3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditPoe2PowerSupplyFault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPoe1PowerSupplyFault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSecondaryNetworkFault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAux2PowerSupplyFault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAux1PowerSupplyFault.Properties)).EndInit();
			this.propertyTabPage4.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.propertyTabPage5.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
