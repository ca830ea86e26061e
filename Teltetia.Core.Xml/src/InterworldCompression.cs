/*
 * Defines configuration records that are exchanged as XML. They share a set of identity fields:
 * source machine, project times, GUI version, release flag and generation date. On top of these,
 * each record holds data for one topic: interworld audio link quality, RS-232 port settings, MS1
 * hosts, user credentials or nurse-call rules. The interworld and RS-232 proxies implement
 * IXmlSerializable and read and write a fixed sequence of child elements by hand, converting
 * between their enums and the stored text. The other classes use XmlSerializer's default handling
 * of public properties, with XmlType and XmlRoot fixing element names. Most classes have their own
 * comparison method covering only some of their fields, and the nurse-call rule classes nest, with
 * each parent comparing its children through the child's IsEqual.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using Teltetia.Network.Config;
using Teltetia.Devices;
using System.IO.Ports;
using System.Xml;
using System.Xml.Schema;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// Holds identity fields shared by several proxies. The two IXmlSerializable subclasses write
    /// these values themselves and leave World out, so World survives a round trip only through
    /// XmlSerializer's default handling, as in NurseCallConfigFileListXMLProxy.
    /// </summary>
    [Serializable]
    public class BaseXMLProxy
    {
        /// <summary>
        /// Builds a new ConfigId on every read from five stored fields. World, ConfigVersionNumber
        /// and DateOfGeneration take no part in it, and XmlIgnore keeps this property out of the
        /// XML.
        /// </summary>
        [XmlIgnore]
        public ConfigId ConfigId
        {
            get
            {
                return new ConfigId(SourceMachine, ProjectCreationTime, ProjectCompilationTime, WasCreatedInAReleaseVersion, GUIVersionNumber);
            }
        }
        private UInt32 configVersionNumber;
        public UInt32 ConfigVersionNumber
        {
            get
            {
                return configVersionNumber;
            }
            set
            {
                configVersionNumber = value;
            }
        }

        private Byte world;
        public Byte World
        {
            get
            {
                return world;
            }
            set
            {
                world = value;
            }
        }

        private UInt32 sourceMachine;
        public UInt32 SourceMachine
        {
            get
            {
                return sourceMachine;
            }
            set
            {
                sourceMachine = value;
            }
        }

        private DateTime projectCompilationTime;
        public DateTime ProjectCompilationTime
        {
            get
            {
                return projectCompilationTime;
            }
            set
            {
                projectCompilationTime = value;
            }
        }

        private DateTime projectCreationTime;
        public DateTime ProjectCreationTime
        {
            get
            {
                return projectCreationTime;
            }
            set
            {
                projectCreationTime = value;
            }
        }

        private UInt32 guiVersionNumber;
        public UInt32 GUIVersionNumber
        {
            get
            {
                return guiVersionNumber;
            }
            set
            {
                guiVersionNumber = value;
            }
        }

        private Boolean wasCreatedInAReleaseVersion;
        public Boolean WasCreatedInAReleaseVersion
        {
            get
            {
                return wasCreatedInAReleaseVersion;
            }
            set
            {
                wasCreatedInAReleaseVersion = value;
            }
        }

        private DateTime dateOfGeneration;
        public DateTime DateOfGeneration
        {
            get
            {
                return dateOfGeneration;
            }
            set
            {
                dateOfGeneration = value;
            }
        }
    }

    /// <summary>
    /// XmlRoot names the list's root element. XmlSerializer writes one
    /// InterworldCompressionXmlProxy element per item and passes each item to that item's own
    /// WriteXml, and likewise to ReadXml when reading.
    /// </summary>
    [Serializable]
    [XmlRoot("InterworldCompressionXmlProxyList")]
    public class InterworldCompressionXmlProxyList : List<InterworldCompressionXmlProxy> { }

    /// <summary>
    /// Stores one world's downlink and uplink LinkQuality and whether each is the default. In XML,
    /// each quality is kept as a sound format flag value plus a decimal quality level, not as the
    /// enum itself.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BaseXMLProxy))]
    public class InterworldCompressionXmlProxy : BaseXMLProxy, IXmlSerializable
    {
        public InterworldCompressionXmlProxy()
        {
        }

        /// <summary>
        /// Sets only the world and link fields. The inherited identity fields keep their defaults
        /// (zero, false, DateTime.MinValue) until they are set through the properties.
        /// </summary>
        public InterworldCompressionXmlProxy(Byte worldId, String worldName, LinkQuality downLinkQuality, LinkQuality upLinkQuality, Boolean isDefaultDownLinkQuality, Boolean isDefaultUpLinkQuality)
        {
            this.worldId = worldId;
            this.worldName = worldName;
            this.downLinkQuality = downLinkQuality;
            this.upLinkQuality = upLinkQuality;
            this.isDefaultDownLinkQuality = isDefaultDownLinkQuality;
            this.isDefaultUpLinkQuality = isDefaultUpLinkQuality;
        }

        private Byte worldId;
        public Byte WorldId
        {
            get
            {
                return worldId;
            }
            set
            {
                worldId = value;
            }
        }

        private String worldName;
        public String WorldName
        {
            get
            {
                return worldName;
            }
            set
            {
                worldName = value;
            }
        }

        /// <summary>
        /// These flag masks classify a stored format. ReadXml tests whether a stored format shares
        /// any bit with each mask, and WriteXml writes the same combinations, spelled out again
        /// inline, as unsigned numbers.
        /// </summary>
        private const SoundFileInfo flacFormat = (SoundFileInfo.FLAC | SoundFileInfo.Codec_PCM | SoundFileInfo.Codec_Lossless);
        private const SoundFileInfo oggFormat = (SoundFileInfo.OggContainer | SoundFileInfo.Codec_Vorbis);

        /// <summary>
        /// These are the levels written for Low, Medium and High. On reading, only lowQuality
        /// matters, as a threshold: an Ogg format with a level above 0.3 means Medium.
        /// </summary>
        private static readonly Decimal lowQuality = 0.3M;
        private static readonly Decimal mediumQuality = 0.5M;
        private static readonly Decimal highQuality = 0.9M;
        private LinkQuality upLinkQuality;
        public LinkQuality UplinkQuality
        {
            get
            {
                return upLinkQuality;
            }
            set
            {
                upLinkQuality = value;
            }
        }

        private LinkQuality downLinkQuality;
        public LinkQuality DownLinkQuality
        {
            get
            {
                return downLinkQuality;
            }
            set
            {
                downLinkQuality = value;
            }
        }

        private Boolean isDefaultDownLinkQuality;
        public Boolean IsDefaultDownLinkQuality
        {
            get
            {
                return isDefaultDownLinkQuality;
            }
            set
            {
                isDefaultDownLinkQuality = value;
            }
        }

        private Boolean isDefaultUpLinkQuality;
        public Boolean IsDefaultUpLinkQuality
        {
            get
            {
                return isDefaultUpLinkQuality;
            }
            set
            {
                isDefaultUpLinkQuality = value;
            }
        }

        /// <summary>
        /// Returns true when both link qualities match. World id, name, the default flags and all
        /// identity fields are ignored, and a null argument throws NullReferenceException when its
        /// fields are read.
        /// </summary>
        public Boolean CompareTo(InterworldCompressionXmlProxy compare)
        {
            return compare.downLinkQuality == downLinkQuality &&
                   compare.upLinkQuality == upLinkQuality;
        }

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the wrapper element that XmlSerializer positions on, then its children in exactly
        /// the order WriteXml emits them. ReadElementString throws if the next element has a
        /// different name, so this method and WriteXml must change together. If the reader is not
        /// on an element named InterworldCompressionXmlProxy, nothing is read and the fields stay
        /// as they were.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "InterworldCompressionXmlProxy")
            {
                reader.ReadStartElement();
                // Byte.Parse throws for text outside 0 to 255, so a stored WorldId must fit in one
                // byte.
                WorldId = Byte.Parse(reader.ReadElementString("WorldId"));
                WorldName = reader.ReadElementString("WorldName");
                ConfigVersionNumber = UInt32.Parse(reader.ReadElementString("ConfigVersionNumber"));
                SourceMachine = UInt32.Parse(reader.ReadElementString("SourceMachine"));
                // WriteXml stores times to whole seconds with no zone suffix, so a value read back
                // here has no fraction of a second and has DateTimeKind.Unspecified.
                ProjectCompilationTime = DateTime.Parse(reader.ReadElementString("ProjectCompilationTime"));
                ProjectCreationTime = DateTime.Parse(reader.ReadElementString("ProjectCreationTime"));
                GUIVersionNumber = UInt32.Parse(reader.ReadElementString("GUIVersionNumber"));
                WasCreatedInAReleaseVersion = Boolean.Parse(reader.ReadElementString("WasCreatedInAReleaseVersion"));
                DateOfGeneration = DateTime.Parse(reader.ReadElementString("DateOfGeneration"));
                isDefaultDownLinkQuality = Boolean.Parse(reader.ReadElementString("IsDefaultDownLinkQuality"));
                isDefaultUpLinkQuality = Boolean.Parse(reader.ReadElementString("IsDefaultUpLinkQuality"));

                // The format is stored as the decimal number of the combined flags, and Enum.Parse
                // accepts numeric text as well as flag names.
                SoundFileInfo format = (SoundFileInfo)Enum.Parse(typeof(SoundFileInfo), reader.ReadElementString("DownlinkFormat"));
                Decimal quality = Decimal.Parse(reader.ReadElementString("DownlinkQuality"));
                // FLAC bits are tested before Ogg bits, so a format sharing bits with both masks
                // becomes High. If neither mask matches, downLinkQuality keeps the value it held
                // before this call.
                if ((format & InterworldCompressionXmlProxy.flacFormat) > 0)
                {
                    downLinkQuality = LinkQuality.High;
                }
                else if ((format & oggFormat) > 0)
                {
                    // Tracing the round trip: Low is written as 0.3, and 0.3 > 0.3 is false, so it
                    // reads back as Low. Medium is written as 0.5 and reads back as Medium. Any
                    // Ogg level above 0.3, such as 0.9, also reads as Medium.
                    downLinkQuality = (quality > lowQuality) ? LinkQuality.Medium : LinkQuality.Low;
                }

                format = (SoundFileInfo)Enum.Parse(typeof(SoundFileInfo), reader.ReadElementString("UplinkFormat"));
                quality = Decimal.Parse(reader.ReadElementString("UplinkQuality"));
                // Uses the same classification as the downlink: FLAC bits first, then Ogg with the
                // 0.3 threshold. If neither matches, upLinkQuality is left unchanged.
                if ((format & InterworldCompressionXmlProxy.flacFormat) > 0)
                {
                    upLinkQuality = LinkQuality.High;
                }
                else if ((format & oggFormat) > 0)
                {
                    upLinkQuality = (quality > lowQuality) ? LinkQuality.Medium : LinkQuality.Low;
                }
                // Leaves the reader past this element, so the next proxy in a list is read too.
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Writes only the child elements, because XmlSerializer supplies the enclosing
        /// InterworldCompressionXmlProxy element that ReadXml checks for. The order of writes here
        /// is the order ReadXml requires.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("WorldId", WorldId.ToString());
            writer.WriteElementString("WorldName", WorldName);
            writer.WriteElementString("ConfigVersionNumber", ConfigVersionNumber.ToString());
            writer.WriteElementString("SourceMachine", SourceMachine.ToString());
            // This custom format keeps whole seconds only and adds no time-zone suffix. The other
            // two time fields use the same format.
            writer.WriteElementString("ProjectCompilationTime", ProjectCompilationTime.ToString("yyyy-MM-ddTHH:mm:ss"));
            writer.WriteElementString("ProjectCreationTime", ProjectCreationTime.ToString("yyyy-MM-ddTHH:mm:ss"));
            writer.WriteElementString("GUIVersionNumber", GUIVersionNumber.ToString());
            writer.WriteElementString("WasCreatedInAReleaseVersion", WasCreatedInAReleaseVersion.ToString());
            writer.WriteElementString("DateOfGeneration", DateOfGeneration.ToString("yyyy-MM-ddTHH:mm:ss"));
            writer.WriteElementString("IsDefaultDownLinkQuality", isDefaultDownLinkQuality.ToString());
            writer.WriteElementString("IsDefaultUpLinkQuality", isDefaultUpLinkQuality.ToString());

            // Each quality maps to a fixed pair of format and level. A LinkQuality value outside
            // these three cases writes neither DownlinkFormat nor DownlinkQuality, yet ReadXml
            // expects both elements to be present.
            switch (downLinkQuality)
            {
                case LinkQuality.Low:
                    // Low and Medium share the Ogg/Vorbis format and differ only in the written
                    // level, 0.3 versus 0.5, which ReadXml tells apart with its threshold.
                    writer.WriteElementString("DownlinkFormat", Convert.ToUInt32((SoundFileInfo.OggContainer | SoundFileInfo.Codec_Vorbis)).ToString());
                    writer.WriteElementString("DownlinkQuality", InterworldCompressionXmlProxy.lowQuality.ToString());
                    break;

                case LinkQuality.Medium:
                    writer.WriteElementString("DownlinkFormat", Convert.ToUInt32((SoundFileInfo.OggContainer | SoundFileInfo.Codec_Vorbis)).ToString());
                    writer.WriteElementString("DownlinkQuality", InterworldCompressionXmlProxy.mediumQuality.ToString());
                    break;

                case LinkQuality.High:
                    // High is the only case written with FLAC, and ReadXml maps FLAC back to High
                    // whatever the stored level is.
                    writer.WriteElementString("DownlinkFormat", Convert.ToUInt32((SoundFileInfo.FLAC | SoundFileInfo.Codec_PCM | SoundFileInfo.Codec_Lossless)).ToString());
                    writer.WriteElementString("DownlinkQuality", InterworldCompressionXmlProxy.highQuality.ToString());
                    break;
            }

            // The uplink mapping mirrors the downlink one and must stay in step with the uplink
            // branch of ReadXml.
            switch (upLinkQuality)
            {
                case LinkQuality.Low:
                    writer.WriteElementString("UplinkFormat", Convert.ToUInt32((SoundFileInfo.OggContainer | SoundFileInfo.Codec_Vorbis)).ToString());
                    writer.WriteElementString("UplinkQuality", InterworldCompressionXmlProxy.lowQuality.ToString());
                    break;

                case LinkQuality.Medium:
                    writer.WriteElementString("UplinkFormat", Convert.ToUInt32((SoundFileInfo.OggContainer | SoundFileInfo.Codec_Vorbis)).ToString());
                    writer.WriteElementString("UplinkQuality", InterworldCompressionXmlProxy.mediumQuality.ToString());
                    break;

                case LinkQuality.High:
                    writer.WriteElementString("UplinkFormat", Convert.ToUInt32((SoundFileInfo.FLAC | SoundFileInfo.Codec_PCM | SoundFileInfo.Codec_Lossless)).ToString());
                    writer.WriteElementString("UplinkQuality", InterworldCompressionXmlProxy.highQuality.ToString());
                    break;
            }
        }
    }

    /// <summary>
    /// Holds serial port settings plus an enabled flag. StopBits, Parity and Handshake are
    /// System.IO.Ports enums, while BaudRate and DataBits come from the project's own types.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BaseXMLProxy))]
    public class RS232XmlProxy : BaseXMLProxy, IXmlSerializable
    {
        public RS232XmlProxy()
        {
        }

        /// <summary>
        /// The enabled flag is not a parameter here, so it stays false until RS232Enabled is set.
        /// </summary>
        public RS232XmlProxy(BaudRate baudRate, StopBits stopBits, Parity parity, DataBits dataBits, Handshake flowControl)
        {
            this.baudRate = baudRate;
            this.stopBits = stopBits;
            this.parity = parity;
            this.dataBits = dataBits;
            this.flowControl = flowControl;
        }

        private Boolean rs232Enabled;
        public Boolean RS232Enabled
        {
            get
            {
                return rs232Enabled;
            }
            set
            {
                rs232Enabled = value;
            }
        }

        private BaudRate baudRate;
        public BaudRate BaudRate
        {
            get
            {
                return baudRate;
            }
            set
            {
                baudRate = value;
            }
        }

        private StopBits stopBits;
        public StopBits StopBits
        {
            get
            {
                return stopBits;
            }
            set
            {
                stopBits = value;
            }
        }

        private Parity parity;
        public Parity Parity
        {
            get
            {
                return parity;
            }
            set
            {
                parity = value;
            }
        }

        private DataBits dataBits;
        public DataBits DataBits
        {
            get
            {
                return dataBits;
            }
            set
            {
                dataBits = value;
            }
        }

        private Handshake flowControl;
        public Handshake FlowControl
        {
            get
            {
                return flowControl;
            }
            set
            {
                flowControl = value;
            }
        }

        /// <summary>
        /// Compares only the five port settings. RS232Enabled and the inherited identity fields do
        /// not affect the result, and a null argument throws NullReferenceException.
        /// </summary>
        public Boolean CompareTo(RS232XmlProxy compare)
        {
            if (compare.baudRate == baudRate &&
                compare.stopBits == stopBits &&
                compare.parity == parity &&
                compare.dataBits == dataBits &&
                compare.flowControl == flowControl)
                return true;

            return false;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Expects the children in the order WriteXml writes them, with the stored element named
        /// Enabled feeding rs232Enabled. World is not read. If the reader is not on an
        /// RS232XmlProxy element, the method returns without reading.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "RS232XmlProxy")
            {
                reader.ReadStartElement();
                ConfigVersionNumber = UInt32.Parse(reader.ReadElementString("ConfigVersionNumber"));
                SourceMachine = UInt32.Parse(reader.ReadElementString("SourceMachine"));
                ProjectCompilationTime = DateTime.Parse(reader.ReadElementString("ProjectCompilationTime"));
                ProjectCreationTime = DateTime.Parse(reader.ReadElementString("ProjectCreationTime"));
                GUIVersionNumber = UInt32.Parse(reader.ReadElementString("GUIVersionNumber"));
                WasCreatedInAReleaseVersion = Boolean.Parse(reader.ReadElementString("WasCreatedInAReleaseVersion"));
                DateOfGeneration = DateTime.Parse(reader.ReadElementString("DateOfGeneration"));
                rs232Enabled = Boolean.Parse(reader.ReadElementString("Enabled"));
                // BaudRate, StopBits and DataBits are stored as integers and Parity as a name, and
                // Enum.Parse accepts both forms. For example, StopBits.One written as 1 parses
                // back to StopBits.One.
                baudRate = (BaudRate)Enum.Parse(typeof(BaudRate), reader.ReadElementString("BaudRate"));
                stopBits = (StopBits)Enum.Parse(typeof(StopBits), reader.ReadElementString("StopBits"));
                parity = (Parity)Enum.Parse(typeof(Parity), reader.ReadElementString("Parity"));
                dataBits = (DataBits)Enum.Parse(typeof(DataBits), reader.ReadElementString("DataBits"));
                // Flow control is stored as text rather than as the enum value. Matching ignores
                // case, so cTsRtS also gives RequestToSend, and any other text, including Disabled
                // or an empty element, gives None.
                String flowControlString = reader.ReadElementString("FlowControl");
                if (flowControlString.Equals("CTSRTS", StringComparison.OrdinalIgnoreCase))
                {
                    flowControl = System.IO.Ports.Handshake.RequestToSend;
                }
                else if (flowControlString.Equals("XOnXOff", StringComparison.OrdinalIgnoreCase))
                {
                    flowControl = System.IO.Ports.Handshake.XOnXOff;
                }
                else
                {
                    flowControl = System.IO.Ports.Handshake.None;
                }
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Mirrors ReadXml, using the same element order and no wrapper element, since
        /// XmlSerializer writes that. World is not written.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("ConfigVersionNumber", ConfigVersionNumber.ToString());
            writer.WriteElementString("SourceMachine", SourceMachine.ToString());
            writer.WriteElementString("ProjectCompilationTime", ProjectCompilationTime.ToString("yyyy-MM-ddTHH:mm:ss"));
            writer.WriteElementString("ProjectCreationTime", ProjectCreationTime.ToString("yyyy-MM-ddTHH:mm:ss"));
            writer.WriteElementString("GUIVersionNumber", GUIVersionNumber.ToString());
            writer.WriteElementString("WasCreatedInAReleaseVersion", WasCreatedInAReleaseVersion.ToString());
            writer.WriteElementString("DateOfGeneration", DateOfGeneration.ToString("yyyy-MM-ddTHH:mm:ss"));
            writer.WriteElementString("Enabled", rs232Enabled.ToString());
            // Convert.ToInt32 writes the numeric value of each enum, which ReadXml turns back into
            // the enum with Enum.Parse.
            writer.WriteElementString("BaudRate", Convert.ToInt32(baudRate).ToString());
            writer.WriteElementString("StopBits", Convert.ToInt32(stopBits).ToString());
            writer.WriteElementString("Parity", parity.ToString());
            writer.WriteElementString("DataBits", Convert.ToInt32(dataBits).ToString());

            // Any other handshake, such as RequestToSendXOnXOff, is written as Disabled, which is
            // how the reader takes any text other than CTSRTS and XOnXOff.
            switch (flowControl)
            {
                case System.IO.Ports.Handshake.None:
                default:
                    writer.WriteElementString("FlowControl", "Disabled");
                    break;

                // RequestToSend is stored as CTSRTS, the spelling ReadXml looks for.
                case System.IO.Ports.Handshake.RequestToSend:
                    writer.WriteElementString("FlowControl", "CTSRTS");
                    break;

                case System.IO.Ports.Handshake.XOnXOff:
                    writer.WriteElementString("FlowControl", "XOnXOff");
                    break;
            }
        }
    }

    /// <summary>
    /// A plain XmlSerializer type stored under the element name MS1, with all three public
    /// properties serialized by default.
    /// </summary>
    [Serializable]
    [XmlType("MS1")]
    public class MS1XmlProxy
    {
        public MS1XmlProxy()
        {
        }

        /// <summary>
        /// The address is stored as the given text, without being parsed.
        /// </summary>
        public MS1XmlProxy(Byte id, String ipAddress, Boolean ftpsSupported)
        {
            this.id = id;
            this.ipAddress = ipAddress;
            this.ftpsSupported = ftpsSupported;
        }

        private Byte id;
        public Byte Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        private String ipAddress;
        public String IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        private Boolean ftpsSupported;
        public Boolean FtpsSupported
        {
            get
            {
                return ftpsSupported;
            }
            set
            {
                ftpsSupported = value;
            }
        }

        /// <summary>
        /// String == is ordinal and case-sensitive, so addresses that differ only in letter case or
        /// in notation compare unequal. A null argument throws NullReferenceException.
        /// </summary>
        public Boolean IsEqualTo(MS1XmlProxy ms1XMLProxy)
        {
            if (this.Id == ms1XMLProxy.Id &&
               this.IPAddress == ms1XMLProxy.IPAddress &&
               this.FtpsSupported == ms1XMLProxy.FtpsSupported)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Repeats BaseXMLProxy's identity fields without deriving from it, so it has no World
    /// property, and adds the user list and two FTP switches. All of its public read/write
    /// properties go through XmlSerializer's default handling.
    /// </summary>
    [Serializable]
    public class ETAPUserListXMLProxy
    {
        public ETAPUserListXMLProxy()
        {
        }

        /// <summary>
        /// Built from the same five fields as BaseXMLProxy.ConfigId, and likewise kept out of the
        /// XML.
        /// </summary>
        [XmlIgnore]
        public ConfigId ConfigId
        {
            get
            {
                return new ConfigId(SourceMachine, ProjectCreationTime, ProjectCompilationTime, WasCreatedInAReleaseVersion, GUIVersionNumber);
            }
        }
        private uint _configVersionNumber;
        public uint ConfigVersionNumber
        {
            get
            {
                return _configVersionNumber;
            }
            set
            {
                _configVersionNumber = value;
            }
        }

        private uint _sourceMachine;
        public uint SourceMachine
        {
            get
            {
                return _sourceMachine;
            }
            set
            {
                _sourceMachine = value;
            }
        }

        private DateTime _projectCompilationTime;
        public DateTime ProjectCompilationTime
        {
            get
            {
                return _projectCompilationTime;
            }
            set
            {
                _projectCompilationTime = value;
            }
        }
        private DateTime _projectCreationTime;
        public DateTime ProjectCreationTime
        {
            get
            {
                return _projectCreationTime;
            }
            set
            {
                _projectCreationTime = value;
            }
        }
        private DateTime _dateOfGeneration;
        public DateTime DateOfGeneration
        {
            get
            {
                return _dateOfGeneration;
            }
            set
            {
                _dateOfGeneration = value;
            }
        }

        /// <summary>
        /// Null until assigned. ContainsSameContents reads Count on both lists and throws if either
        /// one is null.
        /// </summary>
        private List<ETAPUserXMLProxy> _etapUsers;
        public List<ETAPUserXMLProxy> ETAPUsers
        {
            get
            {
                return _etapUsers;
            }
            set
            {
                _etapUsers = value;
            }
        }

        private uint _guiVersionNumber;
        public uint GUIVersionNumber
        {
            get
            {
                return _guiVersionNumber;
            }
            set
            {
                _guiVersionNumber = value;
            }
        }

        private Boolean _wasCreatedInAReleaseVersion;
        public Boolean WasCreatedInAReleaseVersion
        {
            get
            {
                return _wasCreatedInAReleaseVersion;
            }
            set
            {
                _wasCreatedInAReleaseVersion = value;
            }
        }

        private Boolean _enableFTP;
        public Boolean EnableFTP
        {
            get
            {
                return _enableFTP;
            }
            set
            {
                _enableFTP = value;
            }
        }

        private Boolean _enableFTPAnonymousUser;
        public Boolean EnableFTPAnonymousUser
        {
            get
            {
                return _enableFTPAnonymousUser;
            }
            set
            {
                _enableFTPAnonymousUser = value;
            }
        }

        /// <summary>
        /// Returns false when the counts differ; otherwise it returns true only if every user of
        /// this list has an IsEqualTo match in the other. Matching is not one-to-one: with this
        /// list [a, a] and the other [a, b], the counts agree and both a entries find a match, so
        /// the result is true. The FTP flags and identity fields are not compared.
        /// </summary>
        public Boolean ContainsSameContents(ETAPUserListXMLProxy vtpUserList)
        {
            if (this.ETAPUsers.Count != vtpUserList.ETAPUsers.Count)
            {
                return false;
            }

            foreach (ETAPUserXMLProxy etapUser in this.ETAPUsers)
            {
                // If we don't find a match for this teltetia user, exit since the lists are not the same.
                Boolean bFoundMatch = false;
                foreach (ETAPUserXMLProxy vtpUser in vtpUserList.ETAPUsers)
                {
                    if (etapUser.IsEqualTo(vtpUser))
                    {
                        bFoundMatch = true;
                        break;
                    }
                }
                if (!bFoundMatch)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Keeps a user as one colon-separated string, which is the only serialized property. Storage
    /// and equality both work on that string alone.
    /// </summary>
    [Serializable]
    public class ETAPUserXMLProxy
    {
        private string _usernamePasswordString;

        public ETAPUserXMLProxy()
        {
        }

        /// <summary>
        /// Builds username:encryptedPassword:seed:0:0, so the arguments u, p and s give u:p:s:0:0.
        /// The parts are inserted as given, and a colon inside a part is not escaped.
        /// </summary>
        public ETAPUserXMLProxy(string username, string encryptedPassword, string seed)
        {
            _usernamePasswordString = string.Format("{0}:{1}:{2}:0:0", username, encryptedPassword, seed);
        }

        public string UsernamePasswordString
        {
            get
            {
                return _usernamePasswordString;
            }
            set
            {
                _usernamePasswordString = value;
            }
        }

        /// <summary>
        /// Two users are equal only when their whole combined strings match ordinally. A difference
        /// in any part, including the trailing fields, makes them unequal.
        /// </summary>
        public Boolean IsEqualTo(ETAPUserXMLProxy vtpUser)
        {
            if (this.UsernamePasswordString == vtpUser.UsernamePasswordString)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Unlike the interworld and RS-232 proxies, this class uses XmlSerializer's default handling.
    /// World and the other inherited properties are therefore all written, together with the file
    /// names, under the root element NurseCallConfigFileList.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BaseXMLProxy))]
    [XmlRoot("NurseCallConfigFileList")]
    public class NurseCallConfigFileListXMLProxy : BaseXMLProxy
    {
        #region [Members]~

        /// <summary>
        /// Starts as an empty list, so a proxy built with the default constructor can be copied or
        /// compared without a null check.
        /// </summary>
        private List<string> files = new List<string>();
        public List<string> Files
        {
            get { return files; }
            set { files = value; }
        }
        #endregion [Properties]
        #region [Construction]~
        public NurseCallConfigFileListXMLProxy()
        {
        }

        /// <summary>
        /// Stores the caller's list object itself, so later changes to that list show through
        /// Files. CreateCopy is the way to get an independent list.
        /// </summary>
        public NurseCallConfigFileListXMLProxy(Byte world, UInt32 configVersionNumber, DateTime dateOfGeneration,
                 DateTime projectCompilationTime, DateTime projectCreationTime,
                 UInt32 sourceMachine, UInt32 guiVersion, Boolean releaseVersion, List<String> files)
        {
            this.ConfigVersionNumber = configVersionNumber;
            this.World = world;
            this.ProjectCreationTime = projectCreationTime;
            this.ProjectCompilationTime = projectCompilationTime;
            this.SourceMachine = sourceMachine;
            this.DateOfGeneration = dateOfGeneration;
            this.WasCreatedInAReleaseVersion = releaseVersion;
            this.GUIVersionNumber = guiVersion;
            this.files = files;
        }
        #endregion [Constructors]
        #region [Methods]~

        /// <summary>
        /// Copies every field, including World. The file list is rebuilt as a new list holding the
        /// same strings, so adding or removing names on the copy leaves this instance untouched.
        /// </summary>
        public NurseCallConfigFileListXMLProxy CreateCopy()
        {
            NurseCallConfigFileListXMLProxy nurseCallConfigFileListXMLProxy = new NurseCallConfigFileListXMLProxy();
            nurseCallConfigFileListXMLProxy.Files = new List<string>(this.Files.ToArray());
            nurseCallConfigFileListXMLProxy.ConfigVersionNumber = this.ConfigVersionNumber;
            nurseCallConfigFileListXMLProxy.World = this.World;
            nurseCallConfigFileListXMLProxy.ProjectCreationTime = this.ProjectCreationTime;
            nurseCallConfigFileListXMLProxy.ProjectCompilationTime = this.ProjectCompilationTime;
            nurseCallConfigFileListXMLProxy.SourceMachine = this.SourceMachine;
            nurseCallConfigFileListXMLProxy.DateOfGeneration = this.DateOfGeneration;
            nurseCallConfigFileListXMLProxy.WasCreatedInAReleaseVersion = this.WasCreatedInAReleaseVersion;
            nurseCallConfigFileListXMLProxy.GUIVersionNumber = this.GUIVersionNumber;

            return nurseCallConfigFileListXMLProxy;
        }

        /// <summary>
        /// Returns true when both lists have the same count and every name in config's list is in
        /// this list, using case-sensitive string equality; order is ignored. With duplicates the
        /// check is one-sided: this [a, b] against config [a, a] gives true, while this [a, a]
        /// against config [a, b] gives false because b is missing. Identity fields are not
        /// compared.
        /// </summary>
        public Boolean ContainsSameContents(NurseCallConfigFileListXMLProxy config)
        {
            Boolean containsOnlyMembersInThisList = true;
            if (this.files.Count == config.Files.Count)
            {
                foreach (string file in config.files)
                {
                    if (!this.files.Contains(file))
                    {
                        containsOnlyMembersInThisList = false;  // No need to look further.
                        break;
                    }
                }
            }
            else
            {
                containsOnlyMembersInThisList = false;
            }

            return containsOnlyMembersInThisList;
        }
        #endregion [Methods]
    }

    /// <summary>
    /// A filter on one rule field, stored under the element name Filter.
    /// </summary>
    [Serializable]
    [XmlType("Filter")]
    public class NurseCallRuleFieldFilterXMLProxy
    {
        #region [Properties]~
        private Int32 type;

        public Int32 Type
        {
            get { return type; }
            set { type = value; }
        }
        private String prefix;

        public String Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        private Int32 lowerLimit;

        public Int32 LowerLimit
        {
            get { return lowerLimit; }
            set { lowerLimit = value; }
        }
        private Int32 upperLimit;

        public Int32 UpperLimit
        {
            get { return upperLimit; }
            set { upperLimit = value; }
        }

        private Boolean isNumericLimits;

        public Boolean IsNumericLimits
        {
            get { return isNumericLimits; }
            set { isNumericLimits = value; }
        }
        private Boolean isInverse;

        public Boolean IsInverse
        {
            get { return isInverse; }
            set { isInverse = value; }
        }
        #endregion

        #region [Construction]~
        public NurseCallRuleFieldFilterXMLProxy()
        {
        }

        /// <summary>
        /// The arguments map to the properties in order: numeric sets IsNumericLimits and inverted
        /// sets IsInverse.
        /// </summary>
        public NurseCallRuleFieldFilterXMLProxy(Int32 type, String prefix, Int32 lowerLimit, Int32 upperLimit, Boolean numeric, Boolean inverted)
        {
            this.type = type;
            this.prefix = prefix;
            this.lowerLimit = lowerLimit;
            this.upperLimit = upperLimit;
            this.isNumericLimits = numeric;
            this.isInverse = inverted;
        }
        #endregion [Constructors]
        #region [Methods]~
        /// <summary>
        /// All six properties must match. Prefix uses ordinal string equality, under which null
        /// equals only null.
        /// </summary>
        public Boolean IsEqual(NurseCallRuleFieldFilterXMLProxy filter)
        {
            if (this.Type == filter.Type &&
                this.Prefix == filter.Prefix &&
                this.LowerLimit == filter.LowerLimit &&
                this.UpperLimit == filter.UpperLimit &&
                this.IsNumericLimits == filter.IsNumericLimits &&
                this.IsInverse == filter.IsInverse)
            {
                return true;
            }

            return false;
        }
        #endregion [Methods]
    }

    /// <summary>
    /// A key and value pair stored under the element name MappedValue.
    /// </summary>
    [Serializable]
    [XmlType("MappedValue")]
    public class NurseCallRuleSeqElementMappedValueXMLProxy
    {
        #region [Properties]~
        private String key;

        public String Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// In the setter below, value is the implicit parameter, so the field has to be reached as
        /// this.value. In the getter there is no such parameter, and value names the field.
        /// </summary>
        private String value;

        public String Value
        {
            get { return value; }
            set { this.value = value; }
        }
        #endregion

        #region [Construction]~
        public NurseCallRuleSeqElementMappedValueXMLProxy()
        {
        }

        public NurseCallRuleSeqElementMappedValueXMLProxy(String key, String value)
        {
            this.key = key;
            this.value = value;
        }
        #endregion [Constructors]
        #region [Methods]~
        /// <summary>
        /// Key and value must both match under ordinal, case-sensitive string equality.
        /// </summary>
        public Boolean IsEqual(NurseCallRuleSeqElementMappedValueXMLProxy mappedValue)
        {
            if (this.Key == mappedValue.Key &&
                this.Value == mappedValue.Value)
            {
                return true;
            }

            return false;
        }
        #endregion [Methods]
    }

    /// <summary>
    /// One element of a rule sequence, stored as Element. It holds text, voice and audio details
    /// plus a list of mapped values, which CompareMappedValueList compares.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(NurseCallRuleSeqElementMappedValueXMLProxy))]
    [XmlType("Element")]
    public class NurseCallRuleSeqElementXMLProxy
    {
        #region [Properties]~
        private Int32 type;

        public Int32 Type
        {
            get { return type; }
            set { type = value; }
        }
        private String field;

        public String Field
        {
            get { return field; }
            set { field = value; }
        }
        private String text;

        public String Text
        {
            get { return text; }
            set { text = value; }
        }
        private String language;

        public String Language
        {
            get { return language; }
            set { language = value; }
        }
        private String voice;

        public String Voice
        {
            get { return voice; }
            set { voice = value; }
        }

        private string audioFile;

        public string AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        private List<NurseCallRuleSeqElementMappedValueXMLProxy> mappedValues;

        public List<NurseCallRuleSeqElementMappedValueXMLProxy> MappedValues
        {
            get { return mappedValues; }
            set { mappedValues = value; }
        }
        #endregion

        #region [Construction]~
        public NurseCallRuleSeqElementXMLProxy()
        {
        }

        /// <summary>
        /// The parameter order differs from the field order: audioFile comes fourth, before
        /// language and voice. The mapped value list is stored by reference, not copied.
        /// </summary>
        public NurseCallRuleSeqElementXMLProxy(Int32 type, String field, String text, String audioFile, String language, String voice, List<NurseCallRuleSeqElementMappedValueXMLProxy> mappedValues)
        {
            this.type = type;
            this.field = field;
            this.text = text;
            this.language = language;
            this.voice = voice;
            this.audioFile = audioFile;
            this.mappedValues = mappedValues;
        }
        #endregion [Constructors]
        #region [Methods]~
        /// <summary>
        /// All six scalar properties must be equal and the mapped value lists must pass
        /// CompareMappedValueList. Because &amp;&amp; stops at the first false, the lists are
        /// compared only when every scalar matches.
        /// </summary>
        public Boolean IsEqual(NurseCallRuleSeqElementXMLProxy seqElement)
        {
            if (this.Type == seqElement.Type &&
                this.Field == seqElement.Field &&
                this.Text == seqElement.Text &&
                this.Language == seqElement.Language &&
                this.Voice == seqElement.Voice &&
                this.AudioFile == seqElement.AudioFile &&
                this.CompareMappedValueList(seqElement.MappedValues))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Counts must match, and every mapped value here must have an IsEqual match in the other
        /// list; when Find finds none it returns null, which ends the loop with false. Matching is
        /// not one-to-one, so [k=v, k=v] against [k=v, k=w] passes from this side. A null list on
        /// either side throws NullReferenceException.
        /// </summary>
        private Boolean CompareMappedValueList(List<NurseCallRuleSeqElementMappedValueXMLProxy> list)
        {
            Boolean result = true;

            if (this.MappedValues.Count == list.Count)
            {
                foreach (var mappedValue in this.MappedValues)
                {
                    if (list.Find(m => m.IsEqual(mappedValue)) == null)
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }
        #endregion [Methods]
    }

    /// <summary>
    /// A named rule field with its filters, stored under the element name Field.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(NurseCallRuleFieldFilterXMLProxy))]
    [XmlType("Field")]
    public class NurseCallRuleFieldXMLProxy
    {
        #region [Properties]~
        private String name;

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        private List<NurseCallRuleFieldFilterXMLProxy> filters;

        public List<NurseCallRuleFieldFilterXMLProxy> Filters
        {
            get { return filters; }
            set { filters = value; }
        }
        #endregion

        #region [Construction]~
        public NurseCallRuleFieldXMLProxy()
        {
        }

        public NurseCallRuleFieldXMLProxy(String name, List<NurseCallRuleFieldFilterXMLProxy> filters)
        {
            this.name = name;
            this.filters = filters;
        }
        #endregion [Constructors]
        #region [Methods]~
        /// <summary>
        /// Name is compared first, and the filter lists are compared only when the names match.
        /// </summary>
        public Boolean IsEqual(NurseCallRuleFieldXMLProxy field)
        {
            if (this.Name == field.Name &&
                this.CompareFilterList(field.Filters))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Follows the same pattern as CompareMappedValueList: the counts must be equal, then each
        /// filter here must find an IsEqual match in the other list, with order ignored. A null
        /// filter list on either side throws NullReferenceException.
        /// </summary>
        private Boolean CompareFilterList(List<NurseCallRuleFieldFilterXMLProxy> list)
        {
            Boolean result = true;

            if (this.Filters.Count == list.Count)
            {
                foreach (var filter in this.Filters)
                {
                    if (list.Find(f => f.IsEqual(filter)) == null)
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }
        #endregion [Methods]
    }
}
