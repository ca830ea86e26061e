/*
 * Groups the metering sinks that target the same world, device and MAC address. The combined
 * metering mask is the bitwise OR of every sink's mask, and the change check tells whether one
 * sink's new mask alters that union.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Metering;
using Teltetia.Network.Time;

namespace Teltetia.Network.Services.Metering
{
    class MACLevelMeteringSinkRecord
    {
        public MACLevelMeteringSinkRecord(IMACLevelMeteringSink meteringSink)
        {
            // World, device and MAC come from the first sink only; sinks later added through
            // MeteringSinks are not checked against them.
            this.world = meteringSink.WorldId;
            this.device = meteringSink.GetMeteringTargetDevice();
            this.macAddress = meteringSink.GetMeteringTargetMACAddress();
            this.meteringSinks = new HashSet<IMACLevelMeteringSink>();
            this.meteringSinks.Add(meteringSink);
            // Starts at KermitTime.TheEpoch so it reads as never requested until a caller sets it.
            TimeMeteringWasLastedRequested = KermitTime.TheEpoch;
        }

        public DateTime TimeMeteringWasLastedRequested
        {
            get{return this.timeMeteringWasLastRequested;}
            set{this.timeMeteringWasLastRequested = value;}
        }

        public HashSet<IMACLevelMeteringSink> MeteringSinks
        {
            get{return this.meteringSinks;}
        }

        public byte World
        {
            get{return this.world;}
        }

        public DeviceTypeId Device
        {
            get{return this.device;}
        }

        public byte[] MACAddress
        {
            get{return this.macAddress;}
        }

        public uint GetMeteringMask()
        {
            uint meteringMask = 0;
            foreach(IMACLevelMeteringSink sink in this.MeteringSinks)
            {
                // For sinks with masks 0x1 and 0x4 the result is 0x5; an empty set gives 0.
                meteringMask |= sink.GetMeteringMask();
            }
            return meteringMask;
        }

        public bool MeteringMaskHasChangedBasedOnPreviousMeteringMaskForSink(IMACLevelMeteringSink sink, uint oldMaskForSink)
        {
            uint oldMask = 0;
            uint currentMask = 0;
            foreach(IMACLevelMeteringSink iSink in this.MeteringSinks)
            {
                // Interface == is a reference comparison, so only the very sink passed in has its
                // live mask replaced by oldMaskForSink in the old union.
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

            // True only when the union moves: sink A going from 0x2 to 0x6 beside sink B at 0x4
            // gives 0x6 both times, so the result is false.
            if(oldMask != currentMask)
                return true;
            return false;
        }

        private byte world;
        private DeviceTypeId device;
        private byte[] macAddress;

        private HashSet<IMACLevelMeteringSink> meteringSinks;
        private DateTime timeMeteringWasLastRequested;
    }
}
