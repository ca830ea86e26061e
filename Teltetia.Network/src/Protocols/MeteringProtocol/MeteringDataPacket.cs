 /*
  * Represents a metering data packet: a source device section followed by any number of metering
  * sections of six kinds, each kind kept in its own list. The list-based constructor turns simple
  * metering data into plain metering sections and addresses the packet to a chosen device. The
  * byte-array constructor decodes a received packet and files each section into the list for its
  * type. GetBytes serializes the lists in a fixed order, and GetMeteringData converts the same
  * sections back into metering data objects in that same order.
  */
 using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using Teltetia.Devices;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.MeteringProtocol
{

    /// <summary>
    /// The six lists are created lazily by their properties, so code reading them through the
    /// properties never sees null. The backing fields are used directly only by the list-based
    /// constructor, which fills meteringSections.
    /// </summary>
    public class MeteringDataPacket : BaseKermitPacket, ISourceDeviceSection
    {
        /// <summary>
        /// Both constructors set this field when a device section is available. A decoded packet
        /// without a device section leaves it null, and ToString then throws.
        /// </summary>
        private SourceDeviceSection devSection;

        private List<MeteringSection> meteringSections;

        private List<ImpedanceMonitoringMeteringSection> impedanceMonitoringMeteringSections;

        /// <summary>
        /// Full V2 impedance sections are kept apart from the V1 ones, so each kind is serialized
        /// and converted with its own set of fields.
        /// </summary>
        private List<ImpedanceMonitoringMeteringSectionV2> impedanceMonitoringMeteringSectionsV2;

        private List<ImpedanceMonitoringPartialMeteringSectionV2> impedanceMonitoringPartialMeteringSectionsV2;

        private List<PLDMeteringSection> pldMeteringSections;

        private List<DiagnosticSection> diagnosticSections;


        /// <summary>
        /// Create a metering data packet from the device generating it to the destination.
        /// </summary>
        /// <param name="destinationDevice"></param>
        /// <param name="meteringData"></param>
        public MeteringDataPacket(DeviceTypeId destinationDevice, List<Metering.BaseMeteringData> meteringData)
        {
            // Generate sections from metering data objects..
            meteringSections = new List<MeteringSection>();

            // Only SimpleMeteringData items become sections, and any other BaseMeteringData
            // subtype in the list is skipped. For example, a list of one simple item and one
            // impedance item yields a single MeteringSection.
            foreach (Metering.BaseMeteringData dt in meteringData)
            {
                Metering.SimpleMeteringData sm = dt as Metering.SimpleMeteringData;
                if (sm != null)
                {
                    // The section copies the data type and the list of meter values from the
                    // simple data item.
                    MeteringSection section = new MeteringSection(sm.DataType, sm.MeterData);
                    meteringSections.Add(section);
                }
            }

            // Create the device section based on what called this constructor (THIS device).
            devSection = new SourceDeviceSection(new DeviceTypeId(DeviceType.GUI, 1));

            // The source device is fixed to GUI unit 1 whatever the caller is, so every
            // packet built here claims that origin.
            DestinationDevice = destinationDevice;

            // Set the protocol type.
            KermitProtocolSubType = Convert.ToByte(KermitProtocolSubtypeNumbers.MeteringData);
        }

        /// <summary>
        /// Create a metering data packet from the raw data in the network packet.
        /// </summary>
        /// <param name="packet"></param>
        public MeteringDataPacket(byte[] packet) : base(packet)
        {
            // _packet keeps the received array so GetBytes can return it unchanged. DecodePacket
            // fills _sections, which the loop below reads, so it must run first.
            _packet = packet;
            DecodePacket();

            // Each section goes to the first branch whose type it matches, so it is added to at
            // most one list, and unrecognised section types are dropped. A repeated device section
            // replaces the earlier one.
            foreach (BaseSection section in _sections)
            {
                if (section is SourceDeviceSection)
                {
                    devSection = section as SourceDeviceSection;
                }
                else if (section is MeteringSection)
                {
                    // Going through the property rather than the field creates the list on first
                    // use.
                    MeteringSections.Add(section as MeteringSection);
                }
                else if (section is ImpedanceMonitoringMeteringSection)
                {
                    ImpedanceMonitoringMeteringSections.Add(section as ImpedanceMonitoringMeteringSection);
                }
                else if (section is ImpedanceMonitoringMeteringSectionV2)
                {
                    ImpedanceMonitoringMeteringSectionsV2.Add(section as ImpedanceMonitoringMeteringSectionV2);
                }
                else if (section is ImpedanceMonitoringPartialMeteringSectionV2)
                {
                    ImpedanceMonitoringPartialMeteringSectionsV2.Add(section as ImpedanceMonitoringPartialMeteringSectionV2);
                }
                else if (section is PLDMeteringSection)
                {
                    PLDMeteringSections.Add(section as PLDMeteringSection);
                }
                else if (section is DiagnosticSection)
                {
                    DiagnosticSections.Add(section as DiagnosticSection);
                }
            }
        }

        public SourceDeviceSection DeviceSection
        {
            get { return devSection; }
        }

        /// <summary>
        /// The returned list is the live backing list, so sections that callers add are serialized
        /// by GetBytes and reported by GetMeteringData.
        /// </summary>
        public List<MeteringSection> MeteringSections
        {
            get 
            {
                if (meteringSections == null)
                {
                    meteringSections = new List<MeteringSection>();
                }
                return meteringSections; 
            }
        }

        public List<ImpedanceMonitoringMeteringSection> ImpedanceMonitoringMeteringSections
        {
            get
            {
                if (impedanceMonitoringMeteringSections == null)
                {
                    impedanceMonitoringMeteringSections = new List<ImpedanceMonitoringMeteringSection>();
                }
                return impedanceMonitoringMeteringSections;
            }
        }

        public List<ImpedanceMonitoringMeteringSectionV2> ImpedanceMonitoringMeteringSectionsV2
        {
            get
            {
                if (impedanceMonitoringMeteringSectionsV2 == null)
                {
                    impedanceMonitoringMeteringSectionsV2 = new List<ImpedanceMonitoringMeteringSectionV2>();
                }
                return impedanceMonitoringMeteringSectionsV2;
            }
        }

        public List<ImpedanceMonitoringPartialMeteringSectionV2> ImpedanceMonitoringPartialMeteringSectionsV2
        {
            get
            {
                if (impedanceMonitoringPartialMeteringSectionsV2 == null)
                {
                    impedanceMonitoringPartialMeteringSectionsV2 = new List<ImpedanceMonitoringPartialMeteringSectionV2>();
                }
                return impedanceMonitoringPartialMeteringSectionsV2;
            }
        }

        public List<PLDMeteringSection> PLDMeteringSections
        {
            get
            {
                if (pldMeteringSections == null)
                {
                    pldMeteringSections = new List<PLDMeteringSection>();
                }
                return pldMeteringSections;
            }
        }

        public List<DiagnosticSection> DiagnosticSections
        {
            get
            {
                if (diagnosticSections == null)
                {
                    diagnosticSections = new List<DiagnosticSection>();
                }
                return diagnosticSections;
            }
        }

        /// <summary>
        /// Create a test packet that has a single digital input metering section.
        /// </summary>
        /// <returns></returns>
        public static MeteringDataPacket GenerateTestPacket()
        {
            // The test packet holds one digital input reading, 0x1234, and is addressed to VO4
            // unit 18. Its source is still GUI unit 1, as set by the constructor.
            List<Metering.BaseMeteringData> testList = new List<Metering.BaseMeteringData>();
            List<uint> a1Data = new List<uint>();
            a1Data.Add(0x1234);
            Metering.SimpleMeteringData aData = new Metering.SimpleMeteringData(Metering.MeteringDataTypes.DigitalInput, a1Data);
            testList.Add((Metering.BaseMeteringData)aData);

            MeteringDataPacket mdPckt = new MeteringDataPacket(new DeviceTypeId(DeviceType.VO4, 18), testList);
            mdPckt.GenerateTestMACHeader();
	
            return mdPckt;
        }

        /// <summary>
        /// A built packet is serialized in three passes. First it checks that a plain or V1
        /// impedance section exists, then it totals each group's length to size the buffer, then it
        /// writes the header, the device section and every group.
        /// </summary>
        protected override byte[] GetBytes()
        {
            // If conversion is from a packet in a byte array, just return the original packet.
            if (!_createdEmptyPacket)
            {
                return _packet;
            }

            // Only the plain metering list and the V1 impedance list count toward this minimum. A
            // built packet holding only PLD, diagnostic or V2 sections therefore still throws
            // here.
            if (MeteringSections.Count < 1 && ImpedanceMonitoringMeteringSections.Count < 1)
            {
                throw new NullReferenceException("Badly constructed metering data packet. Need at least 1 metering section in the packet!");
            }
	
            // Each group's total is kept in SectionLength units and doubled into bytes later. For
            // example, two MeteringSections of 5 units each give aLength 10, which is 20 bytes of
            // payload.
            int aLength = 0;
            foreach (MeteringSection section in MeteringSections)
            {
                aLength += section.SectionLength;
            }

            int bLength = 0;
            foreach (ImpedanceMonitoringMeteringSection section in ImpedanceMonitoringMeteringSections)
            {
                bLength += section.SectionLength;
            }

            int cLength = 0;
            foreach (ImpedanceMonitoringPartialMeteringSectionV2 section in ImpedanceMonitoringPartialMeteringSectionsV2)
            {
                cLength += section.SectionLength;
            }

            int dLength = 0;
            foreach (ImpedanceMonitoringMeteringSectionV2 section in ImpedanceMonitoringMeteringSectionsV2)
            {
                dLength += section.SectionLength;
            }

            int eLength = 0;
            foreach (PLDMeteringSection section in PLDMeteringSections)
            {
                eLength += section.SectionLength;
            }

            int fLength = 0;
            foreach (DiagnosticSection section in DiagnosticSections)
            {
                fLength += section.SectionLength;
            }

            int packetLength = 0;
            if (aLength > 0)
            {
                packetLength = HEADER_LENGTH + 2 * (devSection.SectionLength + aLength);
            }
            if (bLength > 0)
            {
                packetLength += HEADER_LENGTH + 2 * (devSection.SectionLength + bLength);
            }
            if (cLength > 0)
            {
                packetLength += HEADER_LENGTH + 2 * (devSection.SectionLength + cLength);
            }
            if (dLength > 0)
            {
                packetLength += HEADER_LENGTH + 2 * (devSection.SectionLength + dLength);
            }
            if (eLength > 0)
            {
                packetLength += HEADER_LENGTH + 2 * (devSection.SectionLength + eLength);
            }
            if (fLength > 0)
            {
                packetLength += HEADER_LENGTH + 2 * (devSection.SectionLength + fLength);
            }

            EndMarkSection endSection = new EndMarkSection();
            // The end mark length is doubled to bytes like the other section lengths.
            packetLength += 2 * endSection.SectionLength; // Add room for the end marker section
            
            byte[] newPacket = AllocateByteArrayForPacket(packetLength);

            // Add header
            ConvertHeaderToBytes(newPacket);

            // Writing starts after the fixed header. The index advances by twice each
            // SectionLength, so every section begins right where the previous one ended.
            int index = HEADER_LENGTH; // header length..

		    // Add device section
            devSection.ConvertSectionToBytes(newPacket, index);
            index += devSection.SectionLength * 2;

            // Add sections
            foreach (MeteringSection section in MeteringSections)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }
            // After the plain metering sections, the groups follow in this fixed order: V1
            // impedance, partial V2, full V2, PLD, diagnostic. ToString and GetMeteringData use
            // the same order.
            foreach (ImpedanceMonitoringMeteringSection section in ImpedanceMonitoringMeteringSections)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }
            foreach (ImpedanceMonitoringPartialMeteringSectionV2 section in ImpedanceMonitoringPartialMeteringSectionsV2)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }
            foreach (ImpedanceMonitoringMeteringSectionV2 section in ImpedanceMonitoringMeteringSectionsV2)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }
            foreach (PLDMeteringSection section in PLDMeteringSections)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }
            foreach (DiagnosticSection section in DiagnosticSections)
            {
                section.ConvertSectionToBytes(newPacket, index);
                index += section.SectionLength * 2;
            }

            return newPacket;
        }

        /// <summary>
        /// This function creates a text representation of the packet.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Metering Data Packet: \r\n");

            // Throws when a decoded packet carried no device section.
            sb.Append(devSection.ToString() + "\r\n");

            foreach (MeteringSection section in MeteringSections)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            foreach (ImpedanceMonitoringMeteringSection section in ImpedanceMonitoringMeteringSections)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            foreach (ImpedanceMonitoringPartialMeteringSectionV2 section in ImpedanceMonitoringPartialMeteringSectionsV2)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            foreach (ImpedanceMonitoringMeteringSectionV2 section in ImpedanceMonitoringMeteringSectionsV2)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            foreach (PLDMeteringSection section in PLDMeteringSections)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            foreach (DiagnosticSection section in DiagnosticSections)
            {
                sb.Append(section.ToString() + "\r\n");
            }

            return sb.ToString();
        }


        /// <summary>
        /// Rebuilds metering data objects from the section lists, one object per section, in the
        /// serialization order. The source device is not included in the result.
        /// </summary>
        public List<Metering.BaseMeteringData> GetMeteringData()
        {
            List<Metering.BaseMeteringData> result = new List<Metering.BaseMeteringData>();
            foreach (MeteringSection section in MeteringSections)
            {
                result.Add(new Metering.SimpleMeteringData(section.DataType, section.MeterData));
            }
            foreach (ImpedanceMonitoringMeteringSection section in ImpedanceMonitoringMeteringSections)
            {
                // V1 impedance data copies the section's impedance and band data, alarm lists,
                // progress values and test counters.
                result.Add(new Metering.ImpedanceMonitoringMeteringData(section.DataType, section.ChannelNumber, section.DataConvergeProgress, section.AutocharacterisationSequence, section.ImpedanceData, section.BandData, section.LowAlarms, section.HighAlarms, section.TestInProgress, section.BandDataCount, section.StimulusSource, section.TestCount, section.NoPLDTest));
            }
            foreach (ImpedanceMonitoringPartialMeteringSectionV2 section in ImpedanceMonitoringPartialMeteringSectionsV2)
            {
                // Partial V2 data keeps only the data type, channel, test flag, start index and
                // impedance values.
                result.Add(new Metering.ImpedanceMonitoringPartialMeteringDataV2(section.DataType, section.ChannelNumber, section.TestInProgress, section.ImpedanceStartIndex, section.ImpedanceData ));
            }
            foreach (ImpedanceMonitoringMeteringSectionV2 section in ImpedanceMonitoringMeteringSectionsV2)
            {
                // The full V2 object is built without an impedance array, unlike the V1 and PLD
                // forms, which pass ImpedanceData.
                result.Add(new Metering.ImpedanceMonitoringMeteringDataV2(section.DataType, section.ChannelNumber, section.DataConvergeProgress, section.AutocharacterisationSequence, section.BandData, section.LowAlarms, section.HighAlarms, section.TestInProgress, section.BandDataCount, section.StimulusSource, section.TestCount, section.NoPLDTest));
            }
            foreach (PLDMeteringSection section in PLDMeteringSections)
            {
                // PLD data carries frequency data alongside the impedance data but has no band or
                // alarm fields.
                result.Add(new Metering.PLDMeteringData(section.DataType, section.ChannelNumber, section.DataConvergeProgress, section.AutocharacterisationSequence, section.ImpedanceData, section.FrequencyData, section.TestInProgress, section.StimulusSource));
            }
            foreach (DiagnosticSection section in DiagnosticSections)
            {
                // Diagnostic sections map to data objects that hold only the data type and the raw
                // diagnostic data.
                result.Add(new Metering.DiagnosticMeteringData(section.DataType, section.DiagnosticData));
            }
            return result;
        }
    }
}
