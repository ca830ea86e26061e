/*
 * Holds the world number, device id and alarm list for one device; DeviceAlarmListing builds on
 * this base.
 */
using System.ComponentModel;
using Teltetia.Devices;

namespace Teltetia.Network.Alarms
    {
    public class SimpleDeviceAlarmListing
        {
        #region Private variables
        private BindingList<LocalisedAlarm> _alarms;
        private DeviceTypeId _device;
        private byte _world;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// World and Device are fixed here; their setters are private, and nothing else in this
        /// class writes them.
        /// </summary>
        public SimpleDeviceAlarmListing(byte world, DeviceTypeId device)
            {
            World = world;
            Device = device;
            }
        #endregion

        #region Public properties
        /// <summary>
        /// Created on first read, so callers never get null. Being a BindingList, it raises
        /// list-changed notifications for bound views when entries are added, removed or cleared.
        /// </summary>
        public BindingList<LocalisedAlarm> Alarms
            {
            get
                {
                if (null == _alarms)
                    {
                    _alarms = new BindingList<LocalisedAlarm>();
                    }
                return _alarms;
                }
            private set
                {
                _alarms = value;
                }
            }

        public DeviceTypeId Device
            {
            get
                {
                return _device;
                }
            private set
                {
                _device = value;
                }
            }

        public byte World
            {
            get
                {
                return _world;
                }
            private set
                {
                _world = value;
                }
            }
        #endregion
        }
    }
