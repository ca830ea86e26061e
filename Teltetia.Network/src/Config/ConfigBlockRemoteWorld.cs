/*
 * Represents a remote world as a config block: its id byte, name, description and a list of MS1 IP
 * address structures. The two value constructors differ in the specific id, built from the world
 * byte or from a DeviceTypeId. Both trim trailing whitespace from the strings before computing the
 * CRC. Serialisation puts the world byte, a 50-byte name field, a 100-byte description field and a
 * one-byte MS1 count after the header, then each MS1 structure. Loading reads them back in the
 * same order and refills the existing list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockRemoteWorld : ConfigBlockBase
    {
        /// <summary>
        /// 152 fixed bytes: 1 for the world id, 50 for the name, 100 for the description and 1 for
        /// the MS1 count.
        /// </summary>
        private const Int32 StaticSize = sizeof(Byte) + // world id
            50 + // world name
            100 + // world description
            1; // num MS1's


        private Byte _world;
        /// <summary>
        /// These defaults give Name, Description and MS1s non-null values until a constructor or a
        /// load replaces them.
        /// </summary>
        private String _name = String.Empty;
        private String _description = String.Empty;
        private List<ConfigStructureMS1IPAddress> _ms1s = new List<ConfigStructureMS1IPAddress>();

        #region Constructors
        public ConfigBlockRemoteWorld(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockRemoteWorld(
            Byte world,
            String name,
            String description,
            List<ConfigStructureMS1IPAddress> ms1s,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_REMOTEWORLD, ConfigBlockBase.CreateSpecificIdForSingleByte(world), generatedByReleaseBuild)
        {
            _world = world;
            // Trailing characters from Endian.WhiteSpaceCharacters are dropped, and a null name or
            // description throws NullReferenceException here.
            _name = name.TrimEnd(Endian.WhiteSpaceCharacters);
            _description = description.TrimEnd(Endian.WhiteSpaceCharacters);
            _ms1s = ms1s;
            ComputeCRC();
        }

        /// <summary>
        /// Matches the world-byte constructor, except that the specific id comes from the device,
        /// so the world is held only in the _world field.
        /// </summary>
        public ConfigBlockRemoteWorld(
            Byte world,
            DeviceTypeId device,
            String name,
            String description,
            List<ConfigStructureMS1IPAddress> ms1s,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_REMOTEWORLD, ConfigBlockBase.CreateSpecificIdForDevice(device), generatedByReleaseBuild)
        {
            _world = world;
            _name = name.TrimEnd(Endian.WhiteSpaceCharacters);
            _description = description.TrimEnd(Endian.WhiteSpaceCharacters);
            _ms1s = ms1s;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public Byte World { get { return _world; } }
        public String Name { get { return _name; } }
        public String Description { get { return _description; } }
        public List<ConfigStructureMS1IPAddress> MS1s { get { return _ms1s; } }

        #endregion // End Properties

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            bytesWritten += BigEndian.InsertBytes(World, bytes, offsetToBlock + bytesWritten);
            // Name and description get fixed widths of 50 and 100 bytes, the same widths the
            // loader advances over.
            bytesWritten += BigEndian.InsertBytes(Name, bytes, offsetToBlock + bytesWritten, 50);
            bytesWritten += BigEndian.InsertBytes(Description, bytes, offsetToBlock + bytesWritten, 100);
            // The count takes one byte, and Convert.ToByte throws OverflowException above 255 MS1
            // entries.
            bytes[offsetToBlock + bytesWritten] = Convert.ToByte(MS1s.Count);
            bytesWritten++;
            foreach (ConfigStructureMS1IPAddress ms1 in MS1s)
            {
                bytesWritten += ms1.ConvertBlockToBytes(bytes, offsetToBlock + bytesWritten);
            }

            return bytesWritten;
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 readBytes = 0;
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            _world = BigEndian.ExtractByte(bytes, offsetToBlock + readBytes);
            readBytes++;
            _name = BigEndian.ExtractString(bytes, offsetToBlock + readBytes, 50, true);
            readBytes += 50;
            _description = BigEndian.ExtractString(bytes, offsetToBlock + readBytes, 100, true);
            readBytes += 100;
            Byte ms1Count = bytes[offsetToBlock + readBytes];
            readBytes++;

            // Delete and populate the ms1 list
            MS1s.Clear();
            // Each MS1 is parsed at the running offset and advances it by its own length; a count
            // of 0 leaves the cleared list empty.
            for (Int32 c = 0 ; c < ms1Count ; c++)
            {
                ConfigStructureMS1IPAddress ms1 = new ConfigStructureMS1IPAddress(bytes, offsetToBlock + readBytes);
                MS1s.Add(ms1);
                readBytes += ms1.GetByteLength();
            }

            return readBytes;
        }

        public override Int32 GetByteLength()
        {
            // Starts from the 152 fixed bytes plus the header and adds every MS1's length. A
            // 20-byte header with two 7-byte MS1s gives 20 + 152 + 14 = 186, which is already
            // even.
            Int32 byteLength = StaticSize + base.GetByteLength();
            foreach (ConfigStructureMS1IPAddress ms1 in MS1s)
            {
                byteLength += ms1.GetByteLength();
            }                      
            
            byteLength += (byteLength % 2);

            return byteLength;
        }

        public override String ToString()
        {
            StringBuilder retString =
                new StringBuilder("Config Block Remote World : \r\n");

            retString.Append(base.ToString());

            // Only the id and the name are printed; the description and the MS1 entries are left
            // out.
            retString.Append("\t ID : " + _world + "\r\n");
            retString.Append("\t Name : " + _name + "\r\n");

            return (retString.ToString());
        }

        #endregion
    }
}
