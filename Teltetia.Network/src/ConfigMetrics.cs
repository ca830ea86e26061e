/*
 * Records each configuration request with its device, block identifier and local time, grouped by
 * device, and prints them all to the network service console on demand. Recording and logging both
 * lock the same dictionary, so a Log call never sees a half-added entry. Nothing is ever removed,
 * so each Log call prints the full history again.
 */
using System;
using System.Collections.Generic;

using Teltetia.Network.Config;
using Teltetia.Devices;

namespace Teltetia.Network
{
    class ConfigMetrics
    {
        #region Variables

        private class ConfigRequest
        {
            public DateTime TimeOfRequest;
            public DeviceTypeId Device;
            public ConfigBlockGUIDStructure GUID;

            /// <summary>
            /// A null GUID prints as "RCB". The "hh" format is a 12-hour clock without AM/PM, so
            /// 14:05:09.123 prints as "02:05:09:123".
            /// </summary>
            public override string ToString()
            {
                if (GUID != null)
                {
                    return Device.ToString() + " : " + GUID.ToString() + " @ " + TimeOfRequest.ToString("hh:mm:ss:fff");
                }
                else
                {
                    return Device.ToString() + " : RCB @ " + TimeOfRequest.ToString("hh:mm:ss:fff");
                }
            }
        }

        /// <summary>
        /// One list per device, created on that device's first request. The dictionary is also the
        /// lock object for both methods.
        /// </summary>
        private Dictionary<DeviceTypeId, List<ConfigRequest>> _deviceRequests = new Dictionary<DeviceTypeId, List<ConfigRequest>>();

        #endregion


        /// <summary>Add device request metric</summary>
        /// <param name="device">The device the request was for.</param>
        /// <param name="guid">The GUID the request was for.</param>
        public void AddDeviceRequest(DeviceTypeId device, ConfigBlockGUIDStructure guid)
        {
            lock (_deviceRequests)
            {
                List<ConfigRequest> requests = null;
                if (_deviceRequests.ContainsKey(device))
                {
                    requests = _deviceRequests[device];
                }
                else
                {
                    requests = new List<ConfigRequest>();
                    _deviceRequests.Add(device, requests);
                }

                ConfigRequest request = new ConfigRequest();
                request.Device = device;
                request.GUID = guid;
                request.TimeOfRequest = DateTime.Now;

                // Requests stay in arrival order within each device's list, and Log prints them in
                // that order.
                requests.Add(request);
            }
        }

        /// <summary>Log the metrics</summary>
        public void Log()
        {
            lock (_deviceRequests)
            {
                foreach (List<ConfigRequest> requests in _deviceRequests.Values)
                {
                    foreach(ConfigRequest request in requests)
                    {
                        NetworkServiceConsole.LogToConsole(typeof(ConfigMetrics), request.ToString());
                    }
                }
            }
        }
    }
}
