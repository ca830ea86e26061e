/*
 * Carries a configuration identity (source machine, creation and build times, release flag, GUI
 * build number) together with a world byte, and packs it into a fixed 16-byte big-endian block.
 * The ConfigId property converts between this flat form and a ConfigId object in both directions.
 * The write and load methods share one field order: machine id, creation time, world, build number
 * with its flag, compilation time.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Network.Time;

namespace Teltetia.Network.Config
{
    public class ConfigStructureConfigID : ConfigStructure
    {
        private const int StaticSize = 16;

        private uint _sourceMachine;

        private DateTime _creationTime;

        private DateTime _buildTime;

        private byte _world;

        private bool _wasCreatedWithAReleaseVersion;

        private uint _guiBuildNumber;

        public ConfigStructureConfigID(byte world, uint sourceMachine, DateTime creationTime, DateTime buildTime, bool createdWithAReleaseVersion, uint guiBuildNumber)
        {
            SourceMachineId = sourceMachine;
            CreationTime = creationTime;
            CompilationTime = buildTime;
            WasCreatedWithAReleaseVersion = createdWithAReleaseVersion;
            GUIBuildNumber = guiBuildNumber;
            World = world;
        }

        /// <summary>
        /// Copies each field of an existing ConfigId, so the new block holds the same identity plus
        /// the given world.
        /// </summary>
        public ConfigStructureConfigID(byte world, ConfigId configId)
            : this(world, configId.SourceMachineId, configId.ProjectCreationTime, configId.ProjectCompilationTime, configId.WasCreatedWithAReleaseVersion, configId.GUIBuildNumber) { }

        public ConfigStructureConfigID(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }

        public uint SourceMachineId
        {
            get { return this._sourceMachine; }
            private set { this._sourceMachine = value; }
        }

        public DateTime CreationTime
        {
            get { return this._creationTime; }
            private set { this._creationTime = value; }
        }

        public DateTime CompilationTime
        {
            get { return this._buildTime; }
            private set { this._buildTime = value; }
        }

        /// <summary>
        /// Each get builds a new ConfigId from the current fields. A set with null is ignored and
        /// leaves every field as it was.
        /// </summary>
        public ConfigId ConfigId
        {
            get { return new ConfigId(SourceMachineId, CreationTime, CompilationTime, WasCreatedWithAReleaseVersion, GUIBuildNumber); }
            set { if (value != null) { SourceMachineId = value.SourceMachineId; CreationTime = value.ProjectCreationTime; CompilationTime = value.ProjectCompilationTime; WasCreatedWithAReleaseVersion = value.WasCreatedWithAReleaseVersion; GUIBuildNumber = value.GUIBuildNumber; } }
        }

        public uint GUIBuildNumber
        {
            get { return this._guiBuildNumber; }
            private set { this._guiBuildNumber = value; }
        }

        public bool WasCreatedWithAReleaseVersion
        {
            get { return this._wasCreatedWithAReleaseVersion; }
            private set { this._wasCreatedWithAReleaseVersion = value; }
        }

        public byte World
        {
            get { return this._world; }
            set { this._world = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            // SourceMachineId takes the first 4 bytes.
            bytesUsed += BigEndian.InsertBytes(SourceMachineId, bytes, offsetToBlock + bytesUsed);

            // Times at or before KermitTime.TheEpoch are written as four zero bytes instead of
            // being converted. Either way the slot is 4 bytes wide, which is why the offset is
            // advanced after the branch.
            if (CreationTime > KermitTime.TheEpoch)
                BigEndian.InsertBytes(KermitTime.ConvertToTimeTFromDateTime(CreationTime), bytes, offsetToBlock + bytesUsed);
            else
            {
                bytes[offsetToBlock + bytesUsed] = 0;
                bytes[offsetToBlock + bytesUsed + 1] = 0;
                bytes[offsetToBlock + bytesUsed + 2] = 0;
                bytes[offsetToBlock + bytesUsed + 3] = 0;
            }
            bytesUsed += 4;

            bytes[offsetToBlock + bytesUsed] = World;
            bytesUsed++;

            // Bits 16–22 of the build number go into the low 7 bits of this byte, and bit 7 holds
            // the release flag. Example: 0x012345 with the release flag gives 0x81, followed by
            // 0x23 0x45. Bits 23 and above are masked off and do not survive a round trip.
            byte buildHigh = Convert.ToByte((GUIBuildNumber >> 16) & 0x7F);
            if (WasCreatedWithAReleaseVersion)
                buildHigh = (byte)(buildHigh | 0x80);
            bytes[offsetToBlock + bytesUsed] = buildHigh;
            bytesUsed++;

            // The low 16 bits of the build number follow as a big-endian ushort, giving 23 bits of
            // build number in total.
            bytesUsed += BigEndian.InsertBytes(Convert.ToUInt16(GUIBuildNumber & 0xffff), bytes, offsetToBlock + bytesUsed);

            // The compilation time uses the same epoch rule and 4-byte slot as the creation time.
            if (CompilationTime > KermitTime.TheEpoch)
                BigEndian.InsertBytes(KermitTime.ConvertToTimeTFromDateTime(CompilationTime), bytes, offsetToBlock + bytesUsed);
            else
            {
                bytes[offsetToBlock + bytesUsed] = 0;
                bytes[offsetToBlock + bytesUsed + 1] = 0;
                bytes[offsetToBlock + bytesUsed + 2] = 0;
                bytes[offsetToBlock + bytesUsed + 3] = 0;
            }
            bytesUsed += 4;

            return bytesUsed;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesUsed = 0;
            SourceMachineId = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 4;

            // Both stored times are read back through KermitTime, so whatever value a zero slot
            // converts to is what CreationTime and CompilationTime hold after a load.
            CreationTime = KermitTime.ConvertToDateTimeFromTimeT(BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed));
            bytesUsed += 4;

            World = bytes[offsetToBlock + bytesUsed];
            bytesUsed++;

            // Only the top bit of this byte gives the release flag; the same byte is masked again
            // below for the build number.
            if ((bytes[offsetToBlock + bytesUsed] & 0x80) > 0)
                WasCreatedWithAReleaseVersion = true;
            else
                WasCreatedWithAReleaseVersion = false;

            // Rebuilds bits 16–22 from the low 7 bits, then ORs in the next two bytes. Example:
            // bytes 0x81 0x23 0x45 give 0x012345 with the flag set.
            GUIBuildNumber = Convert.ToUInt32((bytes[offsetToBlock + bytesUsed] & 0x7F) << 16);
            bytesUsed++;
            GUIBuildNumber |= BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesUsed);
            bytesUsed += 2;

            CompilationTime = KermitTime.ConvertToDateTimeFromTimeT(BigEndian.ExtractUInt32(bytes, offsetToBlock + bytesUsed));
            bytesUsed += 4;

            return bytesUsed;
        }

        public override int GetByteLength()
        {
            // 4 + 4 + 1 + 1 + 2 + 4 = 16 bytes, matching both conversion methods.
            return StaticSize;
        }

        public override string ToString()
        {
            // The world comes first, followed by the ConfigId text.
            return "World: " + World + " " + ConfigId.ToString();
        }
    }
}
