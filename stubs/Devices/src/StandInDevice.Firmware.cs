// Stand-in for the hardware: not part of the product. The device's side of the firmware upgrade
// (code update protocol): it reports its firmware, takes an image in numbered parts and
// acknowledges each.
namespace Teltetia.DeviceStandIn
{
    using System;
    using Teltetia.Devices;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.CodeUpdateProtocol;

    public partial class StandInDevice
    {
        private FlashBank _flashBank = FlashBank.CodeBank1;
        private ushort _imageHandle;
        private byte[] _image;
        private int _imageCount;
        private int _imageLength;
        private ushort _imageSequence;

        private void Reply(KermitProtocolSubtypeNumbers answered, bool ack, ushort index, byte[] destination)
        {
            Send(new CodeUpdateReplyPacket(Id, answered, ack, DateTime.Now, index, Firmware, false, 0, 0, 0), destination);
        }

        /// <summary>Reports the firmware it runs and the flash bank it runs from.</summary>
        internal void OnCodeUpdateQuery(byte[] source)
        {
            lock (_lock)
                Reply(KermitProtocolSubtypeNumbers.CodeUpdateQuery, true, (ushort)_flashBank, source);
        }

        /// <summary>Prepares for an image of the length (in 16-bit words) and handle it is told.</summary>
        internal void OnCodeUpdateRequest(CodeUpdateRequestPacket request, byte[] source)
        {
            lock (_lock)
            {
                bool ok = request.LargeHeaderSection != null;
                if (ok)
                {
                    _imageHandle = request.LargeHeaderSection.Handle;
                    // The length comes in whole 16-bit words: an odd last byte may follow.
                    _imageLength = (int)request.LargeHeaderSection.Length * 2;
                    _image = new byte[_imageLength + 1];
                    _imageCount = 0;
                    _imageSequence = 0;
                }
                Reply(KermitProtocolSubtypeNumbers.CodeUpdateRequest, ok, 0, source);
            }
        }

        /// <summary>Takes the next part of the image; each part is acknowledged with the next sequence number.</summary>
        internal void OnCodeUpdateData(CodeUpdateDataPacket data, byte[] source)
        {
            lock (_lock)
            {
                var block = data.LargeBlockSection;
                if (_image == null || block == null || block.Handle != _imageHandle)
                    return;

                if (block.Sequence == _imageSequence && _imageCount + block.Length <= _image.Length)
                {
                    Array.Copy(block.BinaryData, (int)block.OffsetToBinaryData, _image, _imageCount, block.Length);
                    _imageCount += block.Length;
                    _imageSequence++;
                }
                if (block.Sequence + 1 == _imageSequence)
                    Reply(KermitProtocolSubtypeNumbers.CodeUpdateData, true, _imageSequence, source);
            }
        }

        /// <summary>
        /// The image is complete when all its bytes came; the device then runs from the other flash bank.
        /// </summary>
        internal void OnCodeUpdateDone(byte[] source)
        {
            lock (_lock)
            {
                bool complete = _image != null && _imageCount >= _imageLength;
                if (complete)
                {
                    WriteLog("Firmware image of " + _imageCount + " bytes taken");
                    _flashBank = _flashBank == FlashBank.CodeBank1 ? FlashBank.CodeBank2 : FlashBank.CodeBank1;
                    _image = null;
                }
                Reply(KermitProtocolSubtypeNumbers.CodeUpdateDone, complete, 0, source);
            }
        }
    }
}
