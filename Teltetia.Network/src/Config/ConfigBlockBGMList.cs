/*
 * Holds a zone's list of background-music sources as a config block and moves it to and from a
 * byte buffer. The value constructor tags the block with BLOCK_BGM_LIST and an id built from the
 * zone, stores the list, then computes the CRC. The byte constructor leaves the header to the
 * base. Serialisation writes the base header, a one-byte source count, then each source in list
 * order. Loading reads them back in that order, advancing by each source's own reported length.
 * GetByteLength sums the same parts and pads the total to an even number.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
	/// <summary>
	/// Summary description for ConfigBlockBGMList.
	/// </summary>
	public class ConfigBlockBGMList : ConfigBlockBase
    {
        /// <summary>
        /// Fixed bytes added to the header length and the sources' lengths when GetByteLength sizes
        /// the block.
        /// </summary>
        private const Int32 StaticSize = sizeof(UInt16);

        private List<ConfigStructureBGMSource> _bgmSources;

        #region Constructors

        public ConfigBlockBGMList(
            Byte[] bytes,
            Int32 offsetToBlock)
            :
            base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockBGMList(
            Byte zone,
            List<ConfigStructureBGMSource> bgmSources,
            Boolean generatedByReleaseBuild)
            :
            base(ConfigBlockTypes.BLOCK_BGM_LIST, ConfigBlockBase.CreateSpecificIdForSingleByte(zone), generatedByReleaseBuild)
        {
            // The caller's list is assigned directly, so later changes to that list change what
            // this block writes and how long it reports itself to be.
            BGMSources = bgmSources;
            ComputeCRC();
        }

        #endregion

        #region Properties

        public List<ConfigStructureBGMSource> BGMSources
        {
            get { return _bgmSources; }
            set { _bgmSources = value; }
        }

        public Byte Zone
        {
            // The zone is not kept in a field; it is read back from index 3 of the specific block
            // id.
            get { return base.GUID.BlockId.SpecificBlockId[3]; }
        }

        #endregion // End Properties

        #region Conversion Methods

        public override Int32 ConvertBlockToBytes(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            Int32 bytesWritten = 0;
            bytesWritten += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The count takes a single byte, and Convert.ToByte throws OverflowException for more
            // than 255 sources; an empty list writes 0 and no source records.
            bytes[offsetToBlock + bytesWritten] = Convert.ToByte(BGMSources.Count);
            bytesWritten ++;

            foreach (ConfigStructureBGMSource bgmSource in BGMSources)
            {
                bytesWritten += bgmSource.ConvertBlockToBytes(bytes, offsetToBlock + bytesWritten);
            }

            return bytesWritten;
        }

        internal override Int32 LoadBytesToBlock(
            Byte[] bytes,
            Int32 offsetToBlock)
        {
            UInt16 numSources;

            Int32 readBytes = 0;
            // A fresh list is created before reading, so loading never appends to sources from an
            // earlier load.
            BGMSources = new List<ConfigStructureBGMSource>();
            readBytes += base.LoadBytesToBlock(bytes, offsetToBlock);
            numSources = Convert.ToUInt16(bytes[offsetToBlock + readBytes]);
            readBytes ++;
            for (Int32 c = 0 ; c < numSources ; c++)
            {
                // Each source is parsed at the running offset, and its GetByteLength moves the
                // offset to the next one, so sources of differing length are read back to back.
                ConfigStructureBGMSource extractedSource = new ConfigStructureBGMSource(bytes, offsetToBlock + readBytes);
                BGMSources.Add(extractedSource);
                readBytes += extractedSource.GetByteLength();
            }

            return readBytes;
        }

        public override Int32 GetByteLength()
        {
            Int32 bgmStructureLength = 0;
            foreach (ConfigStructureBGMSource bgmSource in BGMSources)
            {
                bgmStructureLength += bgmSource.GetByteLength();
            }

            Int32 byteLength = (StaticSize + bgmStructureLength + base.GetByteLength());
            // Rounds an odd total up to the next even number, so 37 becomes 37 + 1 = 38, while 38
            // stays 38.
            return (byteLength + (byteLength % 2));
        }

        public override String ToString()
        {
            StringBuilder retString =
                new StringBuilder("Config Block BGM Sources : \r\n");

            retString.Append(base.ToString());

            foreach (ConfigStructureBGMSource bgmSource in BGMSources)
            {
                retString.Append("\t Display Name : " + bgmSource.DisplayName + "\r\n");
                retString.Append("\t Bundle : " + bgmSource.Bundle.ToString() + "\r\n");
                retString.Append("\t Bundle Channel : " + bgmSource.BundleChannel.ToString() + "\r\n");
            }

            return (retString.ToString());
        }

        #endregion
    }
}
