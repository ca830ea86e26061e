/*
 * Stores a link group name and id in a fixed 32-byte block: 31 bytes of ASCII name followed by the
 * one-byte id. Encoding and decoding call System.Text.Encoding.ASCII directly rather than the
 * BigEndian string helpers.
 */
using System;
using System.Linq;
using System.Text;

namespace Teltetia.Network.Config
{
    public class ConfigStructureLinkGroupDefinition : ConfigStructure
    {
        const int StaticSize = 32;
        string _linkGroupName;
        byte _linkGroupId;

        public ConfigStructureLinkGroupDefinition(string linkGroupName, byte linkGroupId)
        {
            LinkGroupName = linkGroupName;
            LinkGroupId = linkGroupId;
        }

        public ConfigStructureLinkGroupDefinition(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public string LinkGroupName
        {
            get { return _linkGroupName; }
            private set { _linkGroupName = value; }
        }
        public byte LinkGroupId
        {
            get { return _linkGroupId; }
            private set { _linkGroupId = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            // Names longer than 31 characters are cut to their first 31, and characters outside
            // ASCII become '?'. The offset advances a full 31 bytes whatever the name length, so
            // the id always lands at byte 31 of the block.
            System.Text.Encoding.ASCII.GetBytes(LinkGroupName, 0, Math.Min(LinkGroupName.Length, ((StaticSize - 1))), bytes, offsetToBlock + offset);
            offset += ((StaticSize - 1));
            bytes[offsetToBlock + offset] = LinkGroupId;
            offset++;
            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            // Zero bytes at either end of the 31-byte field are trimmed, so "Lobby" padded with
            // zeros to 31 bytes reads back as "Lobby".
            LinkGroupName = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offset, StaticSize - 1).Trim(Convert.ToChar(0));
            offset += StaticSize - 1;
            LinkGroupId = bytes[offsetToBlock + offset];
            offset++;
            return offset;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
