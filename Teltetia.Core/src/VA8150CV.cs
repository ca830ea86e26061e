/*
 * A small amplifier whose device type is fixed to VA8150CV. The constructor appends eight false
 * entries to the inherited ground-fault alarm list, so all eight start false.
 */
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Network;

using System;

namespace Teltetia.Core
{
    [Serializable]
    public class VA8150CV : SmallAmplifier
    {
        public VA8150CV()
        {
            for (int index = 0; index < 8; index++)
            {
                channelGroundFaultTriggersAlarmList.Add(false);
            }
        }

        #region Properties

        public override DeviceType DeviceType
        {
            get { return DeviceType.VA8150CV; }
        }

        #endregion

        #region Public methods

        public override string GetDeviceTypeString()
        {
            return Resource.Resources.IdVA8150CV;
        }

        #endregion
    }
}
