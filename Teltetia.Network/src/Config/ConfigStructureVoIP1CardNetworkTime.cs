/*
 * Holds a VoIP-1 card's time settings (daylight saving flag, SNTP address, sync mode, sync
 * interval and time zone) in a fixed 77-byte block. The block holds a one-byte flag and a 64-byte
 * SNTP address string. These are followed by three 4-byte uints for mode, interval and zone,
 * written and read in that order. Every property is publicly settable, so an instance built with
 * the empty constructor gets its values by assignment before conversion.
 */
using System;
using System.Linq;
using System.Text;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1CardNetworkTime : ConfigStructure
    {
        /// <summary>
        /// The SNTP field width is derived from this total: 77 - 1 - 4 - 4 - 4 = 64 bytes.
        /// </summary>
        public const int StaticSize = 77;
        bool dayLigthSavingEnable;
        string sntpAddress;
        TimeSynchronisationMode timeSyncMode;
        uint timeSyncInterval;
        uint timeZone;

        /// <summary>
        /// Leaves sntpAddress null and every numeric setting at zero until the properties are
        /// assigned.
        /// </summary>
        public ConfigStructureVoIP1CardNetworkTime()
        {

        }

        public ConfigStructureVoIP1CardNetworkTime(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public bool DayLigthSavingEnable
        {
            get { return dayLigthSavingEnable; }
            set { dayLigthSavingEnable = value; }
        }

        public string SntpAddress
        {
            get { return sntpAddress; }
            set { sntpAddress = value; }
        }

        public TimeSynchronisationMode TimeSyncMode
        {
            get { return timeSyncMode; }
            set { timeSyncMode = value; }
        }

        public uint TimeSyncInterval
        {
            get { return timeSyncInterval; }
            set { timeSyncInterval = value; }
        }

        public uint TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            offset += BigEndian.InsertBytes(dayLigthSavingEnable, bytes, offsetToBlock + offset);
            // The SNTP address is stored as text in a 64-byte slot rather than as raw address
            // bytes.
            offset += BigEndian.InsertBytes(sntpAddress, bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 4 - 4));
            // The mode enum is widened to a 4-byte uint here, and LoadBytesToBlock casts the same
            // four bytes back. A value with no matching enum member therefore still loads, and
            // ToString prints it as its number.
            offset += BigEndian.InsertBytes((uint)timeSyncMode, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(timeSyncInterval, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(timeZone, bytes, offsetToBlock + offset);
            
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            dayLigthSavingEnable = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;
            sntpAddress = BigEndian.ExtractString(bytes, offsetToBlock + offset, (StaticSize - 1 - 4 - 4 - 4), true);
            offset += (StaticSize - 1 - 4 - 4 - 4);
            timeSyncMode = (TimeSynchronisationMode)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            timeSyncInterval = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            // The time zone is read as an unsigned 32-bit value with no sign handling, so whatever
            // encoding the block carries passes through unchanged.
            timeZone = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        public override string ToString()
        {
            // Lists each setting on its own tab-indented line after the base class's text. The
            // sync mode prints by its enum name.
            StringBuilder builder = new StringBuilder("Config Structure VoIP-1 Card Network Time Info: " + Environment.NewLine);
            builder.Append(base.ToString() + Environment.NewLine);
            builder.Append("\t Day Light Saving Enable: " + dayLigthSavingEnable.ToString() + Environment.NewLine);
            builder.Append("\t SNTP Address: " + sntpAddress + Environment.NewLine);
            builder.Append("\t Time Sync Mode: " + timeSyncMode.ToString() + Environment.NewLine);
            builder.Append("\t Time Sync Interval: " + timeSyncInterval + Environment.NewLine); 
            builder.Append("\t Time Zone: " + timeZone + Environment.NewLine);
            return builder.ToString();
        }
    }
}
