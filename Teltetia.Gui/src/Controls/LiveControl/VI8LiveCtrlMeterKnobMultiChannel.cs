/*
 * Makes the multi-channel meter knob a metering display that shows only AudioOutput data, as
 * decibels relative to nominal using the VI8 headroom for the requested channel. It returns false
 * for other types so they are not buffered.
 */
using System.Windows.Forms;

using Teltetia.Gui.Controls.Meters;
using Teltetia.Network;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Metering;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class VI8LiveCtrlMeterKnobMultiChannel : LiveCtrlMeterKnobMultiChannel, IMeteringControl
    {
        public VI8LiveCtrlMeterKnobMultiChannel()
        {
        }

        public bool SetMeteringData(BaseMeteringData data, int channel)
        {
            if (data.DataType == MeteringDataTypes.AudioOutput)
            {
                this.MeterValue = ((SimpleMeteringData)data).GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(channel, Dsp.VI8Headroom);
                return true;
            }
            return false;
        }

        public void ResetMeteringData()
        {
            // -100 dB sets the meter to its reset value.
            MeterValue = -100d;
        }
    }
}
