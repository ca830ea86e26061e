/*
 * Exchanges biquad EQ lists between an EQ control and floating-point DSP devices. LiveControlType
 * chooses whether the Get methods wrap the control's current EQs from GetEqsAsList in a room EQ
 * block or an IIR filter block, addressed either to _deviceId or to a given device, with the
 * channel as a byte. SetLiveControl replaces the control's EQs with a copy of a received block's
 * list, on the UI thread.
 */
using Teltetia.BusinessLayer;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
    public class LiveFloatingPointRoomEqControl : LiveBiquadEqControlBase
    {
        /// <summary>
        /// Can be Room EQ or IIR Filter
        /// </summary>
        private LiveTypes liveControlType = LiveTypes.Standard;

        public enum LiveTypes
        {
            Standard,
            IIR
        }

        public LiveTypes LiveControlType
        {
            get
            {
                return liveControlType;
            }

            set
            {
                liveControlType = value;
            }
        }

        public override ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            ConfigBlockDSPRoomEQBase liveRoomEq = null;

            // Standard is the default, so the room EQ block is sent unless the owner switches the
            // type to IIR.
            switch (liveControlType)
            {
                case LiveTypes.Standard:
                    liveRoomEq = new ConfigBlockFloatingPointDSPRoomEQ(GetEqsAsList(), _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;

                case LiveTypes.IIR:
                    liveRoomEq = new ConfigBlockDSPIIRFilter(GetEqsAsList(), _deviceId.DeviceType, _deviceId.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
            }

            return liveRoomEq;
        }

        public override void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
        {
            if (InvokeRequired)
            {
                // Re-posts the call to the UI thread, where InvokeRequired is false, so ReplaceEqs
                // only touches the graph from that thread.
                BeginInvoke(new Network.LiveControl.LiveControlSetterDelegate(SetLiveControl), new object[] { liveControlConfigBlock });
                return;
            }

            // Both block kinds share this base, so an IIR block updates the graph even when the
            // type is Standard, and a room EQ block does so when it is IIR; other types are
            // skipped.
            ConfigBlockDSPRoomEQBase liveRoomEq = liveControlConfigBlock as ConfigBlockDSPRoomEQBase;
            if (liveRoomEq != null)
            {
                // Update EQ graph
                ReplaceEqs(liveRoomEq.GetCopyOfEqList());
            }
        }

        public override ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int chanReq)
        {
            ConfigBlockDSPRoomEQBase liveRoomEq = null;

            switch (liveControlType)
            {
                case LiveTypes.Standard:
                    liveRoomEq = new ConfigBlockFloatingPointDSPRoomEQ(GetEqsAsList(), redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;

                case LiveTypes.IIR:
                    liveRoomEq = new ConfigBlockDSPIIRFilter(GetEqsAsList(), redundantDevice.DeviceType, redundantDevice.DeviceId, System.Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
            }

            return liveRoomEq;
        }
    }
}
