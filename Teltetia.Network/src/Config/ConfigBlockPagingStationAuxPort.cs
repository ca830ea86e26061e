using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

// Namespace holds configuration block for sending and receiving
namespace Teltetia.Network.Config
{
    /// <summary>
    /// "ConfigBlock" to hold the configuration items for the PagingStation Aux Port params
    /// </summary>
    public class ConfigBlockPagingStationAuxPort : ConfigBlockBase
    {
        // Size of all elements in the configuration block.
        private const int StaticSize = 7;

        /// <summary>
        /// Constructor to pack the fields into a block for serialization to bytes.
        /// </summary>
        /// <param name="auxPortMode"></param>
        /// <param name="pttSource"></param>
        /// <param name="audioSource"></param>
        /// <param name="vm1PageCodeOption"></param>
        /// <param name="vm1PageCodeId"></param>
        /// <param name="securityMethod"></param>
        /// <param name="deviceType"></param>
        /// <param name="id"></param>
        /// <param name="generatedByReleaseBuild">true : built for release, false : built for debug</param>
        public ConfigBlockPagingStationAuxPort(PagingStationAuxPortModes auxPortMode,PagingStationPTTSources pttSource,PagingStationAudioSources audioSource,PagingStationVAM1PageCodeOptions vm1PageCodeOption,UInt16 vm1PageCodeId,PagingStationSecurityLockingMethods securityMethod, DeviceType deviceType, byte id, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PAGING_STATION_AUX_PORT,ConfigBlockBase.CreateSpecificIdForDevice(deviceType, id),generatedByReleaseBuild)
        {
            // The fields must be set before ComputeCRC runs below, because the CRC is taken over
            // the packed field values.
            AuxPortMode = auxPortMode;
            PTTSource = pttSource;
            AudioSource = audioSource;
            VM1PageCodeOption = vm1PageCodeOption;
            VM1PageCodeId = vm1PageCodeId;
            SecurityLockingMethod = securityMethod;
            // Computing the CRC last means it covers every field assigned above; any field set
            // after this point would leave the stored CRC stale.
            ComputeCRC();
        }

        /// <summary>
        /// Constructor to unpack a config block from a byte array. 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockPagingStationAuxPort(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Get the PAGING_STATION_AUX_PORT_MODES from the block
        /// </summary>
        public PagingStationAuxPortModes AuxPortMode { get; private set; }

        /// <summary>
        /// Get the PAGING_STATION_PTT_SOURCES from the block
        /// </summary>
        public PagingStationPTTSources PTTSource { get; private set;}

        /// <summary>
        /// Get the PAGING_STATION_AUDIO_SOURCES from the block
        /// </summary>
        public PagingStationAudioSources AudioSource { get; private set; }

        /// <summary>
        /// Get the PAGING_STATION_VM1_PAGING_CODE_OPTIONS from the block
        /// </summary>
        public PagingStationVAM1PageCodeOptions VM1PageCodeOption { get; private set; }

        /// <summary>
        /// Get the VM1 page code from the block
        /// </summary>
        public UInt16 VM1PageCodeId { get; private set; }
       
        /// <summary>
        /// Get the Security locking method from the block
        /// </summary>
        public PagingStationSecurityLockingMethods SecurityLockingMethod { get; private set; }

        /// <summary>
        /// Packs all the block elements to an array of bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes occupied by block/returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            // Running byte count. It starts with the base header, so each field lands right after
            // the one before it.
            int staticAux = 0;

            staticAux += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The order of these writes is the wire layout, and it must match LoadBytesToBlock
            // exactly. The enums are narrowed to one byte, so any enum value above 255 is
            // truncated.
            staticAux += BigEndian.InsertBytes((byte)AuxPortMode, bytes, offsetToBlock + staticAux);
            staticAux += BigEndian.InsertBytes((byte)PTTSource, bytes, offsetToBlock + staticAux);
            staticAux += BigEndian.InsertBytes((byte)AudioSource, bytes, offsetToBlock + staticAux);
            staticAux += BigEndian.InsertBytes((byte)VM1PageCodeOption, bytes, offsetToBlock + staticAux);
            // The page code ID is the only two-byte field, written big-endian. The six fields
            // total 7 bytes, which matches StaticSize.
            staticAux += BigEndian.InsertBytes(VM1PageCodeId, bytes, offsetToBlock + staticAux);
            staticAux += BigEndian.InsertBytes((byte)SecurityLockingMethod, bytes, offsetToBlock + staticAux);
            return staticAux;
        }

        /// <summary>
        /// Loads the packed bytes into a config block to unpack
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes processed by block/returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticAux = 0;
            staticAux += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Each read advances by the width that was written: one byte per enum, two for the
            // page code. Enum casts do not range-check, so unknown byte values come through as
            // undefined enum members.
            AuxPortMode = (PagingStationAuxPortModes)(BigEndian.ExtractByte(bytes, offsetToBlock + staticAux)); staticAux += 1;
            PTTSource = (PagingStationPTTSources)(BigEndian.ExtractByte(bytes, offsetToBlock + staticAux)); staticAux += 1;
            AudioSource = (PagingStationAudioSources)(BigEndian.ExtractByte(bytes, offsetToBlock + staticAux)); staticAux += 1;
            VM1PageCodeOption = (PagingStationVAM1PageCodeOptions)(BigEndian.ExtractByte(bytes, offsetToBlock + staticAux)); staticAux += 1;
            VM1PageCodeId = BigEndian.ExtractUInt16(bytes, offsetToBlock + staticAux); staticAux += 2;
            SecurityLockingMethod = (PagingStationSecurityLockingMethods)(BigEndian.ExtractByte(bytes, offsetToBlock + staticAux)); staticAux += 1;
            return staticAux;
        }

        /// <summary>
        /// Get the total size of the block once packed into bytes
        /// </summary>
        /// <returns>Byte length of the block</returns>
        public override int GetByteLength()
        {
            // An odd total is padded up by one so the block length stays even. For example, a base
            // length of 11 plus 7 gives 18, with no pad; a base of 10 plus 7 gives 17, padded to
            // 18.
            int returnByteLength = StaticSize + base.GetByteLength(); 
            // The padding is counted here but is not written by ConvertBlockToBytes, which returns
            // only the bytes it actually wrote.
            return returnByteLength + (returnByteLength % 2);
        }

        /// <summary>
        /// Returns a human readable string with the block fields and contents
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var returnString = new StringBuilder("Config Block Paging Station Aux Port: \r\n");
            returnString.Append(base.ToString());
            returnString.AppendFormat("\t Aux Port Mode: {0}\r\n", AuxPortMode.ToString());
            returnString.AppendFormat("\t PTT Source: {0}\r\n", PTTSource.ToString());
            returnString.AppendFormat("\t Audio Source: {0}\r\n", AudioSource.ToString());
            returnString.AppendFormat("\t VM1 Page Code Option: {0}\r\n", VM1PageCodeOption.ToString());
            returnString.AppendFormat("\t VM1 Specific Page Code: {0}\r\n", VM1PageCodeId.ToString());
            returnString.AppendFormat("\t Security Method: {0}\r\n", SecurityLockingMethod.ToString());
            return returnString.ToString();
        }
    }
}
