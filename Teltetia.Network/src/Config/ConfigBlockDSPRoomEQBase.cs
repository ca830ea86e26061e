/*
 * Represents a room EQ DSP live-control block built on a list of biquad filters. When a derived
 * class assigns the list, a null value is replaced by five default BiquadEq entries, and each
 * entry then has its frequency, gain and Q clamped to fixed ranges. Callers get independent copies
 * of the list through GetCopyOfEqList, while ToString prints one numbered line per filter after
 * the base block text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    public abstract class ConfigBlockDSPRoomEQBase : ConfigBlockLiveControl
    {
        private List<BiquadEq> _eqList;

        protected ConfigBlockDSPRoomEQBase(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        protected ConfigBlockDSPRoomEQBase(ConfigBlockTypes blockType, byte[] specificId, Boolean generatedByReleaseBuild) : base(blockType, specificId, generatedByReleaseBuild)
        {
        }

        public List<BiquadEq> EqList
        {
            get { return _eqList; }
            protected set
            {
                // A null list means no filters were supplied, so five default-constructed BiquadEq
                // entries stand in for them; those defaults still pass through the clamping loop
                // below.
                if (value == null)
                {
                    List<BiquadEq> eqList = new List<BiquadEq>();
                    // Default.
                    for (int i = 0; i < 5; i++)
                    {
                        eqList.Add(new BiquadEq());
                    }
                    _eqList = eqList;
                }
                else
                {
                    // The caller's list is stored as it is, not copied, so the clamping below
                    // changes the caller's BiquadEq objects in place. An empty list stays empty.
                    _eqList = value;
                }
                // Each entry is clamped independently: an Eq with Frequency 25000, Gain -20 and Q
                // 0.05 ends up with 20000, -12 and 0.1.
                foreach (BiquadEq eq in _eqList)
                {
                    if (eq.Frequency < 20)
                    {
                        eq.Frequency = 20; // don't allow a frequency lower than 20 Hz
                    }
                    else if (eq.Frequency > 20000)
                    {
                        eq.Frequency = 20000; // don't allow a frequency higher than 20000 Hz
                    }
                    if (eq.Gain < -12)
                    {
                        eq.Gain = -12; // don't allow a gain lower than -12 dB
                    }
                    else if (eq.Gain > 12)
                    {
                        eq.Gain = 12; // don't allow a gain higher than 12 dB
                    }
                    if (eq.Q < 0.1)
                    {
                        eq.Q = 0.1; // don't allow a Q less than 0.1
                    }
                    else if (eq.Q > 14.424)
                    {
                        eq.Q = 14.424; // don't allow a Q higher than 14.424
                    }
                }
            }
        }

        public Byte Channel
        {
            get
            {
                return GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId);
            }
        }

        public List<BiquadEq> GetCopyOfEqList()
        {
            return CreateCopyOfEqList(this.EqList);
        }

        protected List<BiquadEq> CreateCopyOfEqList(List<BiquadEq> eqList)
        {
            // Builds a new list of new BiquadEq objects filled by Copy, so editing the result
            // leaves this block's filters untouched; a null input gives null, not an empty list.
            if (eqList != null)
            {
                List<BiquadEq> eqListCopy = new List<BiquadEq>();
                foreach (BiquadEq eq in eqList)
                {
                    BiquadEq copy = new BiquadEq();
                    copy.Copy(eq);
                    eqListCopy.Add(copy);
                }
                return eqListCopy;
            }
            return null;
        }

        public override String ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block DSP Room Eq : \r\n");
            configString.Append(base.ToString() + "\r\n");
            int i = 1;
            foreach (BiquadEq eq in this.EqList)
            {
                String temp = String.Format("\t EQ:{0}... G:{1} Q:{2} F:{3} T:{4} O:{5}\r\n", i++, eq.Gain, eq.Q, eq.Frequency, eq.Type, eq.Order);
                configString.Append(temp);
            }
            return configString.ToString();
        }
    }
}
