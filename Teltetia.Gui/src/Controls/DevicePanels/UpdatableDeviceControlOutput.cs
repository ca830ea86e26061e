using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using Teltetia.Gui.Base;
using Teltetia.Core;
using Teltetia.Resource;
using DevExpress.XtraEditors.Controls;

namespace Teltetia.Gui.Controls.DevicePanels {
    /// <summary>
    /// CLASS
    /// UpdatableDeviceControlOutput
    /// 
    /// Non-universe entity taking the form of a device control output updated class.
    /// Note that this won't take effector rotator lists of device control outputs. It
    /// is intended at the moment to take the input panel form.
    /// </summary>
    
    [Serializable]
    public class UpdatableDeviceControlOutput {

        #region Attributes

        /// <summary>
        /// The wrapped output is the object every edit is written back to; the fields below are
        /// working copies until Execute runs.
        /// </summary>
        private DeviceControlOutput                     deviceControlOutput;
        /// <summary>
        /// Looked up once at construction from the hardware device type; construction fails with
        /// InvalidOperationException when the type has no case below.
        /// </summary>
        private BaseList<DeviceControlOutput>           outputCollection;
        private byte                                    channelNumber;
        private string                                  name;
        private string                                  description;
        private int                                     defaultState;
        private short                                   pulseTime;
        private ControlOutputTypeItem                   outputActionType;
        private Devices.LogicOutputEventType            outputEventType;
        private LogicEventBase                          outputEventValue;
        
        #endregion

        #region Public properties

        /// <summary>
        /// Property: ChannelNumber
        /// 
        /// The immediate channel number assigned to the updated channel.
        /// </summary>
        public byte ChannelNumber {
            get { return ( this.channelNumber ); }
            set { this.channelNumber = value; }
        }

        /// <summary>
        /// Property: Name
        /// 
        /// The name of the updated channel.
        /// </summary>
        public string Name {
            get { return ( this.name ); }
            set { this.name = value; }
        }

        /// <summary>
        /// Property: Description
        /// 
        /// The updated channel description.
        /// </summary>
        public string Description {
            get { return ( this.description ); }
            set { this.description = value; }
        }

        /// <summary>
        /// Property: OutputActionType
        /// 
        /// The updated output action type.
        /// </summary>
        public ControlOutputTypeItem OutputActionType {
            get { return ( this.outputActionType ); }
            set { this.outputActionType = value; }
        }

        /// <summary>
        /// Property: DefaultState
        /// 
        /// The default state assigned to the updated channel.
        /// </summary>
        public int DefaultState {
            get { return ( this.defaultState ); }
            set { this.defaultState = value; }
        }

        /// <summary>
        /// Property: PulseTime
        /// 
        /// The updated channel pulse time.
        /// </summary>
        public short PulseTime {
            get { return ( this.pulseTime ); }
            set { this.pulseTime = value; }
        }

        /// <summary>
        /// Property: OutputEventType
        /// 
        /// The updated channel event type.
        /// </summary>
        public Devices.LogicOutputEventType OutputEventType {
            get { return ( this.outputEventType ); }
            set { this.outputEventType = value; }
        }

        /// <summary>
        /// Property: OutputEventValue
        /// 
        /// The updated channel event value.
        /// </summary>
        public LogicEventBase OutputEventValue {
            get { return ( this.outputEventValue ); }
            set { this.outputEventValue = value; }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// 
        /// Initialises a new instance of UpdatableDeviceControlOutput to wrap the given device
        /// control output.
        /// </summary>
        /// <param name="deviceControlOutput">The device control output to wrap.</param>
        public UpdatableDeviceControlOutput( DeviceControlOutput deviceControlOutput ) {
            // Every other member dereferences the wrapped output, so a null is refused here rather
            // than later.
            if ( deviceControlOutput == null ) {
                throw new ArgumentNullException( "deviceControlOutput" );
            }

            // Save the control output, we need this to rebuild it later.

            this.deviceControlOutput = deviceControlOutput;

            // Assign the relevant device output collection.

            this.outputCollection = this.GetDeviceControlOutputs();

            // Make the wrapper values.

            this.PrepareForEditing();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Method: GetDeviceControlOutputs
        /// 
        /// Gets a device control output collection depending on the hardware device type. We need to do this to ensure
        /// we don't execute unnecessary filters and also a whole heap of repeated code for each type - which would look so much
        /// worse no?.
        /// </summary>
        /// <returns>A collection of valid DeviceControlOutput objects on successful load.</returns>
        /// <exception cref="System.InvalidOperationException">Method is unable to distinguish hardware device type contained in the given device control output.</exception>
        private BaseList<DeviceControlOutput> GetDeviceControlOutputs() {
            // Both the device type and the runtime class must match; a mismatch falls through to
            // the exception below rather than returning null.
            switch ( this.deviceControlOutput.HardwareDevice.DeviceType ) {
                case Devices.DeviceType.VI6:
                    VI6 vi6 = this.deviceControlOutput.HardwareDevice as VI6;
                    if ( vi6 != null ) {
                        return ( vi6.ControlOutputs );
                    }
                    break;
                case Devices.DeviceType.VI8:
                    VI8 vi8 = this.deviceControlOutput.HardwareDevice as VI8;
                    if ( vi8 != null ) {
                        return ( vi8.ControlOutputs );
                    }
                    break;
                case Devices.DeviceType.VO4:
                    VO4 vo4 = this.deviceControlOutput.HardwareDevice as VO4;
                    if ( vo4 != null ) {
                        return ( vo4.ControlOutputs );
                    }
                    break;
                case Devices.DeviceType.VO4e:
                    VO4e vo4e = this.deviceControlOutput.HardwareDevice as VO4e;
                    if ( vo4e != null ) {
                        return ( vo4e.ControlOutputs );
                    }
                    break;
                case Devices.DeviceType.GPIO1:
                    GPIO1 gpio = this.deviceControlOutput.HardwareDevice as GPIO1;
                    if ( gpio != null ) {
                        return ( gpio.ControlOutputs );
                    }
                    break;
            }
            // Reached for any device type without a case and for a device whose class does not
            // match its reported type.
            throw new InvalidOperationException( "Unknown deviceControlOutput hardware device" );
        }

        /// <summary>
        /// Method: PrepareForEditing
        /// 
        /// Prepare all editable values for the editor to use.
        /// </summary>
        private void PrepareForEditing() {
            // DefaultState is not read here, so it starts at zero whatever the wrapped output
            // holds.
            this.channelNumber = this.deviceControlOutput.ChannelNumber;
            this.name = this.deviceControlOutput.Name;
            this.description = this.deviceControlOutput.Description;
            // The action type is wrapped in a new item so the editor can show it; Rebuild unwraps
            // it through ItemType.
            this.outputActionType = new ControlOutputTypeItem( this.deviceControlOutput.OutputActionType );
            this.pulseTime = this.deviceControlOutput.PulseTime;
            this.outputEventType = this.deviceControlOutput.LogicEventType;
            // The event value is the wrapped output's own object, not a copy, so edits made to it
            // in the grid reach the device before Rebuild runs.
            this.outputEventValue = this.deviceControlOutput.LogicEvent;
        }

        /// <summary>
        /// Method: Rebuild
        /// 
        /// Rebuilds the device control output from the supplied values in the property grid.
        /// </summary>
        private void Rebuild() {
            // Assign some initial values - mainly they are indepdendent of the type of device control output.
            this.deviceControlOutput.ChannelNumber = this.channelNumber;
            // Plain values are copied back unconditionally, whatever the event type.
            this.deviceControlOutput.Name = this.name;
            this.deviceControlOutput.Description = this.description;
            // Throws if OutputActionType was set to null in the editor.
            this.deviceControlOutput.OutputActionType = this.outputActionType.ItemType;
            this.deviceControlOutput.PulseTime = this.pulseTime;
            
            // If the output action event type is user changeable (i.e. something we can use the property grid for), then
            // we just assigned required property details, otherwise we don't do anything as it's a type we can't
            // assign.
            //
            // Best to check if types are same, as we should not have to reallocate but just assign properties if we
            // have an existing control output of a particular type. Some things we might want to assign aren't nullable
            // through a simple UI so assigned type that contains them is important to prevent null references.

            if ( this.outputEventType == this.deviceControlOutput.LogicEventType ) {
                // Types without a branch here, such as None or the call states, carry no editable
                // values and are left unchanged.
                if ( this.outputEventType == Devices.LogicOutputEventType.ControlHandle ) {
                    this.AssignControlHandleToDeviceOutput();
                }
                else if ( this.outputEventType == Devices.LogicOutputEventType.EmergencyMessage ) {
                    this.AssignEmergencyMessageToDeviceOutput();
                }
                else if ( this.outputEventType == Devices.LogicOutputEventType.EmergencyIndicator ) {
                    this.AssignEmergencyIndicatorToDeviceOutput();
                }
                else if ( this.outputEventType == Devices.LogicOutputEventType.PagingActivity ) {
                    this.AssignPagingActivityToDeviceOutput();
                }
                else if ( this.outputEventType == Devices.LogicOutputEventType.PageCode ) {
                    this.AssignPageCodeToDeviceOutput();
                }
            }
            else {
                this.ConvertDeviceOutputType();
            }
        }

        /// <summary>
        /// Method: AssignControlHandleToDeviceOutput
        /// 
        /// Assigns a device control handle to the device control output.
        /// </summary>
        private void AssignControlHandleToDeviceOutput() {
            // Each assign method expects the editor value to be of the same class as the event
            // type; otherwise the as-cast yields null and the comparison throws.
            ControlHandleLogicEvent logicEvent = this.deviceControlOutput.GetLogicEvent<ControlHandleLogicEvent>();
            ControlHandleLogicEvent editor = this.outputEventValue as ControlHandleLogicEvent;
            // Compared first so the wrapped event is only written when the value actually differs.
            if ( logicEvent.ControlHandle != editor.ControlHandle ) {
                logicEvent.ControlHandle = editor.ControlHandle;
            }
        }

        /// <summary>
        /// Method: AssignEmergencyMessageToDeviceOutput
        /// 
        /// Assigns emergency message to the device control output.
        /// </summary>
        private void AssignEmergencyMessageToDeviceOutput() {
            EmergencyMessageLogicEvent logicEvent = this.deviceControlOutput.GetLogicEvent<EmergencyMessageLogicEvent>();
            EmergencyMessageLogicEvent editor = this.outputEventValue as EmergencyMessageLogicEvent;
            if ( logicEvent.EmergencyMessages != editor.EmergencyMessages ) {
                logicEvent.EmergencyMessages = editor.EmergencyMessages;
            }
            if ( logicEvent.EmergencyZone != editor.EmergencyZone ) {
                logicEvent.EmergencyZone = editor.EmergencyZone;
            }
        }

        /// <summary>
        /// Method: AssignEmergencyIndicatorToDeviceOutput
        /// 
        /// Assigns an emergency indicator to the device control output.
        /// </summary>
        private void AssignEmergencyIndicatorToDeviceOutput() {
            EmergencyIndicatorLogicEvent logicEvent = this.deviceControlOutput.GetLogicEvent<EmergencyIndicatorLogicEvent>();
            EmergencyIndicatorLogicEvent editor = this.outputEventValue as EmergencyIndicatorLogicEvent;
            if ( logicEvent.Status != editor.Status ) {
                logicEvent.Status = editor.Status;
            }
            if ( logicEvent.LSI != editor.LSI ) {
                logicEvent.LSI = editor.LSI;
            }
        }

        /// <summary>
        /// Method: AssignPagingActivityToDeviceOutput
        /// 
        /// Assigns paging notification activity to the device control output.
        /// </summary>
        private void AssignPagingActivityToDeviceOutput() {
            PagingActivityLogicEvent logicEvent = this.deviceControlOutput.GetLogicEvent<PagingActivityLogicEvent>();
            PagingActivityLogicEvent editor = this.outputEventValue as PagingActivityLogicEvent;

            if ( logicEvent.Priority != editor.Priority ) {
                logicEvent.Priority = editor.Priority;
            }
            if ( logicEvent.PagingActivitySource != editor.PagingActivitySource ) {
                logicEvent.PagingActivitySource = editor.PagingActivitySource;
            }
            if ( logicEvent.Zone != editor.Zone ) {
                logicEvent.Zone = editor.Zone;
            }
            if ( logicEvent.EmergencyZone != editor.EmergencyZone ) {
                logicEvent.EmergencyZone = editor.EmergencyZone;
            }
            if ( logicEvent.DeviceTypeId != editor.DeviceTypeId ) {
                logicEvent.DeviceTypeId = editor.DeviceTypeId;
            }
            if ( logicEvent.AudioChannelNumber != editor.AudioChannelNumber ) {
                logicEvent.AudioChannelNumber = editor.AudioChannelNumber;
            }
            if ( logicEvent.UseEmergencyMessagePriority != editor.UseEmergencyMessagePriority ) {
                logicEvent.UseEmergencyMessagePriority = editor.UseEmergencyMessagePriority;
            }
        }

        /// <summary>
        /// Method: AssignPageCodeToDeviceOutput
        /// 
        /// Assigns page code to the device control output.
        /// </summary>
        private void AssignPageCodeToDeviceOutput() {
            PageCodeZoneLogicEvent logicEvent = this.deviceControlOutput.GetLogicEvent<PageCodeZoneLogicEvent>();
            PageCodeZoneLogicEvent editor = this.outputEventValue as PageCodeZoneLogicEvent;

            if ( logicEvent.PageCode != editor.PageCode ) {
                logicEvent.PageCode = editor.PageCode;
            }
            if ( logicEvent.Zone != editor.Zone ) {
                logicEvent.Zone = editor.Zone;
            }
        }

        /// <summary>
        /// Method: ConvertDeviceOutputType
        /// 
        /// Convert the device output type from one to another using notional
        /// assignment based on the current event types.
        /// </summary>
        private void ConvertDeviceOutputType() {
            // Event types with no case leave the wrapped output's event untouched even though the
            // type changed.
            switch ( this.outputEventType ) {
                case Devices.LogicOutputEventType.None:
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.None, null );
                    break;
                case Devices.LogicOutputEventType.ControlHandle:
                    // A direct cast throws InvalidCastException if the editor value does not match
                    // the chosen event type, instead of assigning a wrong object.
                    ControlHandleLogicEvent controlHandleEvent = ( ControlHandleLogicEvent )this.outputEventValue;
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.ControlHandle, controlHandleEvent );
                    break;
                case Devices.LogicOutputEventType.EmergencyMessage:
                    EmergencyMessageLogicEvent eventEmergencyMessage = ( EmergencyMessageLogicEvent )this.outputEventValue;
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.EmergencyMessage, eventEmergencyMessage );
                    break;
                case Devices.LogicOutputEventType.EmergencyIndicator:
                    EmergencyIndicatorLogicEvent eventEmergencyIndicator = ( EmergencyIndicatorLogicEvent )this.outputEventValue;
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.EmergencyIndicator, eventEmergencyIndicator );
                    break;
                case Devices.LogicOutputEventType.PagingActivity:
                    PagingActivityLogicEvent eventPANotification = ( PagingActivityLogicEvent )this.outputEventValue;
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.PagingActivity, eventPANotification );
                    break;
                case Devices.LogicOutputEventType.PageCode:
                    PageCodeZoneLogicEvent eventPageCodeZoneWithCode = ( PageCodeZoneLogicEvent )this.outputEventValue;
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.PageCode, eventPageCodeZoneWithCode );
                    break;
                case Devices.LogicOutputEventType.SIPRegistered:
                    // These types carry no data, so the event is assigned with a null value.
                    this.deviceControlOutput.AssignEvent( Devices.LogicOutputEventType.SIPRegistered, null );
                    break;
                case Devices.LogicOutputEventType.CallActive:
                case Devices.LogicOutputEventType.CallHold:
                case Devices.LogicOutputEventType.CallRinging:
                case Devices.LogicOutputEventType.CallIdle:
                    this.deviceControlOutput.AssignEvent( this.outputEventType, null );
                    break;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Method: Execute
        /// 
        /// Rebuilds the device control output, assigns all edited values to it,
        /// then updates the core.
        /// </summary>
        public void Execute() {
            // Rebuild must run first so the core is updated with the edited values, not the ones
            // loaded at construction.
            this.Rebuild();
            Teltetia.BusinessLayer.Commands.UpdateCoreCommand.Execute( this.deviceControlOutput, true );
        }

        public override string ToString() {
            // Shows the event value's own text, or the resource "none" string when no event is
            // set.
            return ( this.outputEventValue != null ? this.outputEventValue.ToString() : Teltetia.Resource.Resources.IdNone );
        }
        #endregion
    }
}
