/*
 * Bundles an alarm event, a device status event, or both, with the world byte and a device type/id
 * key taken from whichever event is supplied. Every constructor starts the pair with Queued set to
 * true.
 */
using System;
using Teltetia.Network.Services;
using Teltetia.Devices;

namespace Teltetia.Gui
{
    public class EventPair
    {
        /// <summary>
        /// Stays null when the status-only constructor is used.
        /// </summary>
        private AlarmEventArgs alarm;
        /// <summary>
        /// Stays null when the alarm-only constructor is used.
        /// </summary>
        private DeviceStatusEventArgs deviceStatus;
        private byte world;
        private DeviceTypeId typeId;
        /// <summary>
        /// Only the Queued setter can clear this after construction.
        /// </summary>
        private bool queued;

        public AlarmEventArgs Alarm
        {
            get { return alarm; }
            set { alarm = value; }
        }

        public DeviceStatusEventArgs DeviceStatus
        {
            get { return deviceStatus; }
            set { deviceStatus = value; }
        }

        public Byte World
        {
            get { return this.world; }
            set { this.world = value; }
        }

        public DeviceTypeId TypeId
        {
            get { return this.typeId; }
            set { this.typeId = value; }
        }

        public Boolean Queued
        {
            get { return this.queued; }
            set { this.queued = value; }
        }

        public EventPair(AlarmEventArgs aargs, DeviceStatusEventArgs dargs)
        {
            this.alarm = aargs;
            this.deviceStatus = dargs;
            // World and TypeId come from the alarm alone; dargs is stored without being compared
            // against them.
            this.World = aargs.World;
            this.typeId = new DeviceTypeId(aargs.Device.DeviceType, aargs.Device.DeviceId);
            this.queued = true;
        }

        public EventPair(AlarmEventArgs aargs)
        {
            this.alarm = aargs;
            this.World = aargs.World;
            this.typeId = new DeviceTypeId(aargs.Device.DeviceType, aargs.Device.DeviceId);
            this.queued = true;
        }

        /// <summary>
        /// Leaves alarm null, so callers must check Alarm before reading it.
        /// </summary>
        public EventPair(DeviceStatusEventArgs dargs)
        {
            this.deviceStatus = dargs;
            this.World = dargs.World;
            this.typeId = new DeviceTypeId(dargs.Device.DeviceType, dargs.Device.DeviceId);
            this.queued = true;
        }
    }
}
