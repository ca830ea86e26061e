/*
 * Groups metering sinks that target the same world and device, without a MAC address, and merges
 * their metering masks by bitwise OR.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Metering;
using Teltetia.Network.Time;

namespace Teltetia.Network.Services.Metering
{
    class MeteringSinkRecord
    {
        public MeteringSinkRecord(IMeteringSink meteringSink)
        {
            // World and device are taken from the first sink; later sinks in MeteringSinks are not
            // compared with them.
            this.world = meteringSink.WorldId;
            this.device = meteringSink.GetMeteringTargetDevice();
            this.meteringSinks = new HashSet<IMeteringSink>();
            this.meteringSinks.Add(meteringSink);
            // TheEpoch marks the record as not yet requested.
            TimeMeteringWasLastedRequested = KermitTime.TheEpoch;
        }

        public DateTime TimeMeteringWasLastedRequested
        {
            get{return this.timeMeteringWasLastRequested;}
            set{this.timeMeteringWasLastRequested = value;}
        }

        public byte World
        {
            get{return this.world;}
        }

        public DeviceTypeId Device
        {
            get{return this.device;}
        }

        public HashSet<IMeteringSink> MeteringSinks
        {
            get{return this.meteringSinks;}
        }

        public uint GetMeteringMask()
        {
            uint meteringMask = 0;
            foreach(IMeteringSink sink in this.MeteringSinks)
            {
                // With masks 0x3 and 0x8 the combined mask is 0xB; an empty set gives 0.
                meteringMask |= sink.GetMeteringMask();
            }
            return meteringMask;
        }

        public bool MeteringMaskHasChangedBasedOnPreviousMeteringMaskForSink(IMeteringSink sink, uint oldMaskForSink)
        {
            uint oldMask = 0;
            uint currentMask = 0;
            foreach(IMeteringSink iSink in this.MeteringSinks)
            {
                // The given sink, matched by reference, contributes oldMaskForSink to the old
                // union and its live mask to the current one; every other sink contributes its
                // live mask to both.
                if(iSink == sink)
                {
                    oldMask |= oldMaskForSink;
                    currentMask |= iSink.GetMeteringMask();
                }
                else
                {
                    oldMask |= iSink.GetMeteringMask();
                    currentMask |= iSink.GetMeteringMask();
                }
            }

            // A sink dropping from 0x3 to 0x1 while another sink holds 0x2 leaves both unions at
            // 0x3 and returns false; a sink not in the set also gives false.
            if(oldMask != currentMask)
                return true;
            return false;
        }

        private byte world;
        private DeviceTypeId device;

        private HashSet<IMeteringSink> meteringSinks;
        private DateTime timeMeteringWasLastRequested;
    }
}
