/*
 * A small amplifier whose device type is fixed to VA4300CV. The constructor appends four false
 * entries to the inherited ground-fault alarm list, so all four start false.
 */
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Network;

using System;

namespace Teltetia.Core
{
    [Serializable]
    public class VA4300CV : SmallAmplifier
    {
        public VA4300CV()
        {
            for (int index = 0; index < 4; index++)
            {
                channelGroundFaultTriggersAlarmList.Add(false);
            }
        }

        #region Properties

        public override DeviceType DeviceType
        {
            get { return DeviceType.VA4300CV; }
        }

        #endregion

        #region Public methods

        public override string GetDeviceTypeString()
        {
            return Resource.Resources.IdVA4300CV;
        }

        #endregion
    }
}
