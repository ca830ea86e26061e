namespace Teltetia.Network
{
    using System;
    using System.Linq;

    /// <summary>
    /// Ethernet II header view over raw bytes: destination MAC at 0-5, source MAC at 6-11, protocol
    /// identifier at 12-13.
    /// </summary>
    public class RawNetworkPacket
    {
        protected const int ETHERNET_HEADER_LENGTH = 14;

        protected byte[] _packet;
        
        /// <summary>
        /// When set, header fields come from the setters and Bytes is built by GetBytes instead of
        /// returning the captured bytes.
        /// </summary>
        protected bool _createdEmptyPacket = false;

        protected byte[] _dest;

        protected byte[] _src;

        protected ushort _protocolIdentifier;


        protected RawNetworkPacket() { }
        /// <summary>
        /// Full-blown constructor that just takes in raw bytes.
        /// </summary>
        public RawNetworkPacket(byte[] bytes)
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes");

            // At least the 14 header bytes are required so the extract methods never index past
            // the end.
            if (bytes.Length < ETHERNET_HEADER_LENGTH)
                throw new ArgumentException("bytes is too short. Must be greater than 14 bytes for an ethernet packet");
                
            // The array is kept by reference, not copied.
            _packet = bytes;
        }       
     
        /// <summary>
        /// The bytes of this packet.
        /// </summary>
        public virtual byte[] Bytes
        {
            get
            {
                if (_createdEmptyPacket)
                    return GetBytes();
                else
                    return _packet;
            }
            set
            {
                _packet = value;
            }
        }

        /// <summary>
        /// destination (6 bytes)
        /// </summary>
        public virtual byte[] Destination
        {
            get
            {
                if (!_createdEmptyPacket)
                {
                    CheckForNullPacket(); 
                    // Re-read from the packet on every get, so a new Bytes value is reflected
                    // here.
                    ExtractDestination(); 
                }

                return _dest;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                // Values of any other length are ignored without an error.
                if (value.Length == 6)
                {
                    _dest = new byte[6];
                    for (int ix = 0; ix < 6; ix++)
                        _dest[ix] = value[ix];
                }
            }
        }
       
        /// <summary>
        /// source (6 bytes)
        /// </summary>
        public virtual byte[] Source
        {
            get
            {
                if (!_createdEmptyPacket)
                {
                    CheckForNullPacket(); 
                    ExtractSource(); 
                }

                return _src;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                if (value.Length == 6)
                {
                    _src = new byte[6];
                    for (int ix = 0; ix < 6; ix++)
                        _src[ix] = value[ix];
                }
            }
        }
     
        /// <summary>
        /// the protocol identifier (2 bytes)
        /// </summary>
        protected ushort ProtocolIdentifier
        {
            get
            {
                if (!_createdEmptyPacket)
                {
                    CheckForNullPacket(); 
                    ExtractProtocolIdentifier(); 
                }
                return _protocolIdentifier;
            }
            set
            {
                _protocolIdentifier = value;
            }
        }

        /// <summary>
        /// Identifies whether the packet is meant to be a multicast packet
        /// </summary>
        public bool IsMulticast
        {
            get
            {
                // The multicast bit is the lowest bit of the first destination byte; broadcast
                // FF-FF-FF-FF-FF-FF also counts as multicast.
                if (Destination != null && Destination.Length == 6 && (Destination[0] & 0x01) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Identifies whether the packet is meant to be unicast.
        /// </summary>
        public bool IsUnicast
        {
            get
            {
                return(!IsMulticast);
            }
        }

        /// <summary>
        /// verifies that the packet member is not null
        /// </summary>
        protected void CheckForNullPacket()
        {
            if (_packet == null)
                throw new NullReferenceException("A property of a null packet has attempted to be accessed.");
        }

        /// <summary>
        /// builds the bytes of the packet to send
        /// </summary>   
        protected virtual byte[] GetBytes()
        {
            return null; //overridden
        }

        /// <summary>
        /// 'decodes' the packet in preparation to handle it.
        /// extracts all the header fields in one pass through.
        /// </summary>
        public virtual void DecodePacket()
        {
            _dest = new byte[6];
            _src = new byte[6];
            ExtractDestination();
            ExtractSource();
            ExtractProtocolIdentifier();
        }
        
        /// <summary>
        /// extracts the destination bytes from the packet
        /// </summary>
        protected void ExtractDestination()
        {
            if (_dest == null)
                _dest = new byte[6];
            for (int ix = 0; ix < 6; ix++)
                _dest[ix] = _packet[ix];
        }

        /// <summary>
        /// extracts the source bytes from the packet
        /// </summary>
        protected void ExtractSource()
        {
            if (_src == null)
                _src = new byte[6];
            for (int ix = 0; ix < 6; ix++)
                _src[ix] = _packet[ix + 6];
        }

        /// <summary>
        /// extracts the protocol type identifier from the packet
        /// turns a byte array, into a UInt16.
        /// </summary>
        protected void ExtractProtocolIdentifier()
        {
            // Big-endian: bytes 0x08 0x00 give 0x0800.
            _protocolIdentifier = Convert.ToUInt16((_packet[12] << 8) + _packet[13]);
        }
    }
}
