/*
 * Settings of one input on an option module. These cover its owning module, input type, channel
 * number, description, function, threshold level and active state. They also cover an emergency
 * fault type, zone and message, and a logic event link. Each value is a plain read-write property
 * with no validation, and no checks tie the values to each other or to Function.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
	[Serializable]
	public class LSIInput : UniverseEntity
	{
		public LSIInput()
		{
		}

		#region accessors

		/// <summary>
		/// Back reference to the owning module. IM16 does not set it when it creates its inputs, so
		/// it can be null.
		/// </summary>
		LSIOptionModule optionModule;
		public LSIOptionModule OptionModule
		{
			get { return optionModule; }
			set { optionModule = value; }
		}

		LSIInputType inputType;
		public LSIInputType InputType
		{
			get { return inputType; }
			set { inputType = value; }
		}

		int channel;
		public int Channel
		{
			get { return channel; }
			set { channel = value; }
		}

		/// <summary>
		/// Starts as an empty string, while the other reference fields start as null.
		/// </summary>
		string description = "";
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		LSIInputFunctions function;
		public LSIInputFunctions Function
		{
			get { return function; }
			set { function = value; }
		}

        /// <summary>
        /// Exposed under the property name LogicLevel.
        /// </summary>
        DigitalControlInputThresholdLevels logicThreshold;
        public DigitalControlInputThresholdLevels LogicLevel
		{
			get { return logicThreshold; }
			set { logicThreshold = value; }
		}

        EmergencyFaultTypes type;
        public EmergencyFaultTypes Type
		{
            get { return type; }
            set { type = value; }
		}

        LSIInputActiveLogicStates activeState;
        public LSIInputActiveLogicStates ActiveState
		{
            get { return activeState; }
            set { activeState = value; }
		}

        EmergencyZone emergencyZone;
        public EmergencyZone EmergencyZone
        {
            get { return emergencyZone; }
            set { emergencyZone = value; }
        }

        /// <summary>
        /// Stored independently of EmergencyZone. Setting one does not clear or change the other.
        /// </summary>
        bool allSystemEmergencyZones;
        public bool AllSystemEmergencyZones
        {
            get { return allSystemEmergencyZones; }
            set { allSystemEmergencyZones = value; }
        }

        EmergencyMessage emergencyMessage;
        public EmergencyMessage EmergencyMessage
        {
            get { return emergencyMessage; }
            set { emergencyMessage = value; }
        }

        LogicInputEventType inputEventType;
        public LogicInputEventType InputEventType
        {
            get { return inputEventType; }
            set { inputEventType = value; }
        }

        /// <summary>
        /// Typed as the base logic event, so any subclass such as ControlHandleLogicEvent can be
        /// held here.
        /// </summary>
        LogicEventBase inputEventValue;
        public LogicEventBase InputEventValue
        {
            get { return inputEventValue; }
            set { inputEventValue = value; }
        }
		#endregion
	}
}
