/*
 * Wraps a list of raw 32-bit words, one per channel, and offers readers that interpret a channel's
 * word in different ways: as fixed-point or floating-point levels in decibels, masked integers,
 * status bits, a bit field across words, raw bytes, an IPv4 address or a signed byte. Channel
 * numbers are 1-based, and each reader first checks the number against the list length (or the bit
 * count, for the bit-field reader). An out-of-range channel returns a fixed default instead of
 * throwing. Reading MeterData turns a null list into an empty one, so every range check fails
 * cleanly on a payload built with null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.BinaryUtils;

using System.Net;

namespace Teltetia.Network.Metering
{
    public class SimpleMeteringData : BaseMeteringData
    {
        private List<uint> meterData;

        public SimpleMeteringData(MeteringDataTypes dataType,List<uint> meterData)
        {
            this.dataType = dataType;

            this.meterData = meterData;
        }

        public List<uint> MeterData
        {
            get
            {
                if (meterData == null)
                {
                    meterData = new List<uint>();
                }
                return meterData;
            }
        }

        /// <summary>
        /// Divides the word by 2^16 and takes 10·log10. For example, 65536 gives 0.0 and 655360
        /// gives 10.0. A zero word or a bad channel returns -100.0, which keeps log10 away from
        /// zero.
        /// </summary>
        public double GetFixedPointMeterChannelValueAsDecibelsRelativeToSystemNominal(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] > 0)
                {
                    return (10.0 * Math.Log10(meterData[channel - 1] / Math.Pow(2.0, 16)));
                }
            }

            return -100.0;
        }

        /// <summary>
        /// Divides the word by 2^31 and adds 27 to 10·log10 of the result. For example, 2^31 gives
        /// 27.0 and 2^30 gives about 24.0. A zero word or a bad channel returns -120.0.
        /// </summary>
        public double GetFixedPointMeterChannelValueAsDecibelsRelativeToFullScale(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] > 0)
                {
                    return (27.0 + 10.0 * Math.Log10(meterData[channel - 1] / Math.Pow(2.0, 31)));
                }
            }

            return -120.0;
        }

        /// <summary>
        /// Turns the word into a float by writing it to four bytes and reading them back with the
        /// BigEndian helpers, then returns 20·log10 of it plus 6. A float of 1.0 therefore gives
        /// 6.0.
        /// </summary>
        public double GetFloatingPointAmplifierMeterChannelValueAsDecibelsRelativeToNominal(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    Byte[] metringBytes = new Byte[4];
                    BigEndian.InsertBytes(MeterData[channel - 1], metringBytes, 0);
                    float value = BigEndian.ExtractFloat(metringBytes, 0);
                    return ((20 * Math.Log10(value)) + 6.0);
                }
            }

            return -100.0;
        }

        /// <summary>
        /// Same conversion as the amplifier reader, but the caller supplies the offset that is
        /// added to 20·log10 of the float.
        /// </summary>
        public double GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(Int32 channel, double headRoom)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    Byte[] metringBytes = new Byte[4];
                    BigEndian.InsertBytes(MeterData[channel - 1], metringBytes, 0);
                    float value = BigEndian.ExtractFloat(metringBytes, 0);
                    return ((20 * Math.Log10(value)) + headRoom);
                }
            }

            return -100.0;
        }

        /// <summary>
        /// Unlike the other decibel readers, this takes no logarithm: it adds 18 directly to the
        /// float, so a stored -18.0 reads as 0.0.
        /// </summary>
        public double GetFloatingPointMeterChannelValueAsDecibelsRelativeToNominal(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    Byte[] metringBytes = new Byte[4];
                    BigEndian.InsertBytes(MeterData[channel - 1], metringBytes, 0);
                    float value = BigEndian.ExtractFloat(metringBytes, 0);
                    return (value + 18.0);
                }
            }

            return -100.0;
        }

        /// <summary>
        /// Returns the float decoded from the word without scaling. -100.0 is also what a bad
        /// channel returns, so that stored value cannot be told apart from an error.
        /// </summary>
        public double GetFloatingPointMeterChannelValue(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    Byte[] metringBytes = new Byte[4];
                    BigEndian.InsertBytes(MeterData[channel - 1], metringBytes, 0);
                    return BigEndian.ExtractFloat(metringBytes, 0);
                }
            }

            return -100.0;
        }

        /// <summary>
        /// Keeps the low 16 bits, so the conversion cannot overflow; for example, 0x0001ABCD gives
        /// 0xABCD.
        /// </summary>
        public UInt16 Get16BitADCChannelValue(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    return Convert.ToUInt16(MeterData[channel - 1] & 0xffff);
                }
            }

            return 0;
        }

        /// <summary>
        /// Keeps the low eight bits of the word, so 0x1234 gives 0x34.
        /// </summary>
        public Byte  GetAnalogChannelValue(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    return Convert.ToByte(MeterData[channel - 1] & 0xff);
                }
            }

            return 0;
        }

        /// <summary>
        /// Treats the whole list as one run of bits, 32 per word, with channel 1 as bit 0 of the
        /// first word. The upper bound is therefore Count × 32 rather than Count.
        /// </summary>
        public bool GetDigitalChannelValueForABitField(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count*32)
            {
                // Channel 33 maps to word 1, bit 0. Channel 32 maps to word 0, bit 31.
                Int32 uintIndex = (channel-1)/32;
                Int32 bitIndex = (channel-1)%32;

                // For bit 31, 1 << 31 is negative as an int, and the unchecked cast turns it into
                // 0x80000000, which masks the top bit as needed.
                UInt32 bitMask = (bitIndex > 0) ? (UInt32)(1 << bitIndex) : 1;

                if ((meterData[uintIndex] & bitMask) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The status readers below each test one of the four lowest bits of the channel's word:
        /// active is bit 0, online bit 1, fault bit 2 and installed bit 3.
        /// </summary>
        public bool GetChannelActive(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if ((meterData[channel - 1] & 0x0000001) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool GetChannelIsOnline(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if ((meterData[channel - 1] & 0x0000002) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool GetChannelInFault(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if ((meterData[channel - 1] & 0x0000004) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool GetChannelIsInstalled(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if ((meterData[channel - 1] & 0x0000008) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns bits 4 to 7 still in place, without shifting them down; for example, a word of
        /// 0x35 gives 0x30.
        /// </summary>
        public UInt32 GetPLDStatus(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                return meterData[channel - 1] & 0x0000f0;
            }

            return 0;
        }

        public UInt32 Get32BitChannelValue(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                return meterData[channel - 1];
            }

            return 0;
        }

        /// <summary>
        /// A bad channel gets four zero bytes rather than null, so callers can always index all
        /// four.
        /// </summary>
        public Byte[] GetChannelValueBytes(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                Byte[] bytes = new Byte[4];
                BigEndian.InsertBytes(meterData[channel - 1],bytes,0);
                return bytes;
            }

            return new Byte[4];
        }

        /// <summary>
        /// Builds the address from the four bytes in the order BigEndian.InsertBytes writes them. A
        /// bad channel returns IPAddress.Any.
        /// </summary>
        public IPAddress GetChannelIPAddress(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                Byte[] bytes = new Byte[4];
                BigEndian.InsertBytes(meterData[channel - 1], bytes, 0);
                return new IPAddress(bytes);
            }

            return IPAddress.Any;
        }

        public float GetChannelFloatingPointValue(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                if (meterData[channel - 1] >= 0)
                {
                    Byte[] bytes = new Byte[4];
                    BigEndian.InsertBytes(MeterData[channel - 1], bytes, 0);
                    return BigEndian.ExtractFloat(bytes, 0);
                }
            }

            return 0;
        }

        /// <summary>
        /// Takes the last of the four written bytes and reinterprets it as signed, so 0xFF becomes
        /// -1 and 0x7F stays 127.
        /// </summary>
        public sbyte GetChannelSignedByteValue(Int32 channel)
        {
            if (channel >= 1 && channel <= MeterData.Count)
            {
                Byte[] bytes = new Byte[4];
                BigEndian.InsertBytes(meterData[channel - 1], bytes, 0);
                return (sbyte)(bytes[3]);
            }

            return 0;
        }
    }
}
