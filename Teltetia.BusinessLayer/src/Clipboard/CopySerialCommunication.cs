/*
 * Copies the five serial port settings (baud rate, data bits, flow control, parity and stop bits)
 * onto an existing target. CopyNurseCallCommunicationsSettings uses it for its serial part.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopySerialCommunication : CopyBaseEntity<SerialCommunication>
    {
        public CopySerialCommunication()
            : base()
        {
        }

        public override void Copy(SerialCommunication source, SerialCommunication target)
        {
            target.BaudRate = source.BaudRate;
            target.DataBits = source.DataBits;
            target.FlowControl = source.FlowControl;
            target.Parity = source.Parity;
            target.StopBits = source.StopBits;
        }

    }
}
