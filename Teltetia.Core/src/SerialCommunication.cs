/*
 * Holds serial port line settings. Stop bits, parity and flow control use the System.IO.Ports
 * enums, while baud rate and data bits use separate types. Values are stored without checks, so a
 * new instance carries each type's default value.
 */
using System.IO.Ports;
using Teltetia.Devices;
using Teltetia.Framework;
using Resource = Teltetia.Resource.Resources;

namespace Teltetia.Core
{
    public class SerialCommunication : BaseEntity
    {
        private BaudRate baudRate;
        private StopBits stopBits;
        private Parity parity;
        private DataBits dataBits;
        private Handshake flowControl;

        public BaudRate BaudRate
        {
            get { return (baudRate); }
            set { baudRate = value; }
        }

        public StopBits StopBits
        {
            get { return (stopBits); }
            set { stopBits = value; }
        }

        public Parity Parity
        {
            get { return (parity); }
            set { parity = value; }
        }

        public DataBits DataBits
        {
            get { return (dataBits); }
            set { dataBits = value; }
        }

        public Handshake FlowControl
        {
            get { return (flowControl); }
            set { flowControl = value; }
        }
    }
}
