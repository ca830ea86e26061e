/*
 * Endpoint that receives metering data for one target device in one world, filtered by a bit mask.
 * Callers pass data in through NotifyMeteringDataArrived, which raises MeteringDataArrived with
 * this sink as sender, on the caller's thread. The mask can be swapped at any time. Closing only
 * sets a flag that IsMeteringSinkStillShowingMetering reports as false; it does not stop events
 * from being raised.
 */
using System.Collections.Generic;

using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    public class MeteringSink : IMeteringSink
    {
        private byte world;
        private DeviceTypeId device;
        private uint meteringMask;
        private string name;

        /// <summary>
        /// False from construction; CloseMeteringSink sets it to true, and nothing shown sets it
        /// back.
        /// </summary>
        private bool plugMeteringSink;

        public event MeteringDataArrivedHandler MeteringDataArrived;

        public MeteringSink(byte world,DeviceTypeId device, uint meteringMask, string name)
        {

            this.world = world;
            this.device = device;
            this.meteringMask = meteringMask;
            this.name = name;
        }

        public void CloseMeteringSink()
        {
            plugMeteringSink = true;
        }

        /// <summary>
        /// Does nothing when there are no subscribers; otherwise every handler runs before this
        /// method returns.
        /// </summary>
        private void OnMeteringDataArrived(List<BaseMeteringData> meterData)
        {
            if (MeteringDataArrived != null)
            {
                MeteringDataArrived(this,meterData);
            }
        }

        /// <summary>
        /// Returns the mask being replaced so the caller can put it back later.
        /// </summary>
        public uint ChangeMeteringMask(uint newMask)
        {
            uint oldMask = meteringMask;
            meteringMask = newMask;
            return oldMask;
        }

        public DeviceTypeId GetMeteringTargetDevice()
        {
            return device;
        }

        public void NotifyMeteringDataArrived(List<BaseMeteringData> meterData)
        {
            OnMeteringDataArrived(meterData);
        }

        public bool IsMeteringSinkStillShowingMetering()
        {
            return !plugMeteringSink;
        }

        public byte WorldId
        {
            get
            {
                return world;
            }
        }

        public uint GetMeteringMask()
        {
            return meteringMask;
        }

        /// <summary>
        /// An empty name leaves the name out of the text; otherwise the name sits between the
        /// prefix and the world id.
        /// </summary>
        public override string ToString()
        {
            if (name.Length > 0)
            {
                return "Metering Sink " + name + " for W:" + WorldId.ToString() + " - " + GetMeteringTargetDevice().ToString();
            }
            else
            {
                return "Metering Sink for W:" + WorldId.ToString() + " - " + GetMeteringTargetDevice().ToString();
            }
        }
    }
}
