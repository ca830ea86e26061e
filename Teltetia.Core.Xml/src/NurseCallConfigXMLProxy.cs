/*
 * Holds the nurse-call interface settings as an XML-serializable object: serial-port parameters,
 * protocol and mode flags, login strings, voice and language defaults, and two nested lists of TAP
 * transaction fields and nurse-call rules, along with the header values inherited from
 * BaseXMLProxy. An instance is filled in one of two ways: by the full constructor, or by
 * XmlSerializer through the parameterless constructor and the property setters. CreateCopy builds
 * a new instance with fresh list objects. ContainsSameContents compares two instances value by
 * value and hands each list entry to the IsEqual methods of TAPTransactionFieldXMLProxy and
 * NurseCallRuleXMLProxy. Both methods dereference the two lists, so the lists must be set before
 * either method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// XmlRoot makes NurseCallConfig the document element when this type is serialized at top
    /// level, and XmlInclude registers BaseXMLProxy as a known type with XmlSerializer.
    /// </summary>
    [XmlRoot("NurseCallConfig"),
    XmlInclude(typeof(BaseXMLProxy))]
    [Serializable]
    public class NurseCallConfigXMLProxy : BaseXMLProxy
    {
        /// <summary>
        /// These are backing fields for the public properties; XmlSerializer reads and writes the
        /// public properties, not these private fields, so a value reaches the XML only through its
        /// property.
        /// </summary>
        private bool                            nurseCallEnabled;
        private string                          comPortName;
        private int                             baudRate;
        /// <summary>
        /// Stop bits, parity, data bits and handshake are plain ints that this class never
        /// range-checks, so any value set here is kept and serialized as given.
        /// </summary>
        private int                             stopBits;
        private int                             parity;
        private int                             dataBits;
        private int                             handShake;
        private bool                            dtrEnable;
        private bool                            rtsEnable;
        private int                             nurseCallProtocol;
        private bool                            passiveModeEnable;
        private bool                            heartBeatEnable;
        private string                          systemUserName;
        private string                          systemPassword;
        private bool                            tapLegacyMode;
        private int                             raulandAreaFieldWidth;
        private int                             textConversionListSize;
        /// <summary>
        /// Both lists stay null after the parameterless constructor until the full constructor, a
        /// setter or deserialization assigns them, and CreateCopy and the comparison methods read
        /// them.
        /// </summary>
        private List<TAPTransactionFieldXMLProxy> tapTransactionFields;
        private List<NurseCallRuleXMLProxy>     nurseCallRules;
        private string                          defaultVoiceName;
        private string                          defaultLanguage;

        public bool NurseCallEnabled
        {
            get
            {
                return nurseCallEnabled;
            }
            set
            {
                nurseCallEnabled = value;
            }
        }

        public string ComPortName
        {
            get
            {
                return comPortName;
            }
            set
            {
                comPortName = value;
            }
        }

        public int BaudRate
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

        public int StopBits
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

        public int Parity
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

        public int DataBits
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

        public int HandShake
        {
            get
            {
                return handShake;
            }
            set
            {
                handShake = value;
            }
        }

        public bool DtrEnable
        {
            get
            {
                return dtrEnable;
            }
            set
            {
                dtrEnable = value;
            }
        }

        public bool RtsEnable
        {
            get
            {
                return rtsEnable;
            }
            set
            {
                rtsEnable = value;
            }
        }

        public int NurseCallProtocol
        {
            get
            {
                return nurseCallProtocol;
            }
            set
            {
                nurseCallProtocol = value;
            }
        }

        public bool PassiveModeEnable
        {
            get
            {
                return passiveModeEnable;
            }
            set
            {
                passiveModeEnable = value;
            }
        }

        public bool HeartBeatEnable
        {
            get
            {
                return heartBeatEnable;
            }
            set
            {
                heartBeatEnable = value;
            }
        }

        public string SystemUserName
        {
            get { return systemUserName; }
            set { systemUserName = value; }
        }

        public string SystemPassword
        {
            get { return systemPassword; }
            set { systemPassword = value; }
        }

        public bool TapLegacyMode
        {
            get { return tapLegacyMode; }
            set { tapLegacyMode = value; }
        }

        public int RaulandAreaFieldWidth
        {
            get { return raulandAreaFieldWidth; }
            set { raulandAreaFieldWidth = value; }
        }


        public int TextConversionListSize
        {
            get { return textConversionListSize;  }
            set { textConversionListSize = value; }
        }

        /// <summary>
        /// The getter returns the stored list itself, not a copy, so adding or removing entries
        /// through it changes this instance.
        /// </summary>
        public List<TAPTransactionFieldXMLProxy> TAPTransactionFields
        {
            get { return tapTransactionFields; }
            set { tapTransactionFields = value; }
        }

        public List<NurseCallRuleXMLProxy> NurseCallRules
        {
            get { return nurseCallRules; }
            set { nurseCallRules = value;}
        }

        public string DefaultVoiceName
        {
            get 
            {
                return defaultVoiceName;
            }
            set
            {
                defaultVoiceName = value;
            }
        }

        public string DefaultLanguage
        {
            get 
            {
                return defaultLanguage;
            }
            set
            {
                defaultLanguage = value;
            }
        }

        /// <summary>
        /// XmlSerializer needs this constructor: it creates the object here and then fills it
        /// through the property setters, and until then every field keeps its default of false, 0
        /// or null.
        /// </summary>
        public NurseCallConfigXMLProxy()
        {
        }

        /// <summary>
        /// The base-class header values come first, then the nurse-call settings, but the argument
        /// order does not follow the property order (textConversionListSize comes before
        /// systemUserName), so positional calls must follow this signature exactly. The two lists
        /// are stored by reference, not copied.
        /// </summary>
        public NurseCallConfigXMLProxy(byte world, uint configVersionNumber, DateTime dateOfGeneration, DateTime projectCompilationTime, DateTime projectCreationTime, uint sourceMachine, uint guiVersion, bool releaseVersion,
            bool nurseCallEnabled, string comPortName, int baudRate, int stopBits, int parity, int dataBits, int handShake, bool dtrEnable, bool rtsEnable, int nurseCallProtocol, bool passiveModeEnable, bool heartBeatEnable,
            int textConversionListSize, string systemUserName, string systemPassword, bool tapLegacyMode, int raulandAreaFieldWidth, List<TAPTransactionFieldXMLProxy> tapTransactionFields, List<NurseCallRuleXMLProxy> nurseCallRules, string defaultVoiceName, string defaultLanguage)
        {
            // The header values are set through members inherited from BaseXMLProxy rather than
            // through fields of this class.
            ConfigVersionNumber     = configVersionNumber;
            World                   = world;
            ProjectCreationTime     = projectCreationTime;
            ProjectCompilationTime  = projectCompilationTime;
            SourceMachine           = sourceMachine;
            DateOfGeneration        = dateOfGeneration;
            WasCreatedInAReleaseVersion = releaseVersion;
            GUIVersionNumber        = guiVersion;

            // The remaining values go straight to the backing fields, which has the same effect as
            // the plain setters.
            this.comPortName = comPortName;
            this.baudRate = baudRate;
            this.stopBits = stopBits;
            this.parity = parity;
            this.dataBits = dataBits;
            this.handShake = handShake;
            this.dtrEnable = dtrEnable;
            this.rtsEnable = rtsEnable;
            this.nurseCallProtocol = nurseCallProtocol;
            this.passiveModeEnable = passiveModeEnable;
            this.heartBeatEnable = heartBeatEnable;
            this.systemUserName = systemUserName;
            this.systemPassword = systemPassword;

            this.tapLegacyMode = tapLegacyMode;
            this.raulandAreaFieldWidth = raulandAreaFieldWidth;

            this.textConversionListSize = textConversionListSize;
            this.tapTransactionFields = tapTransactionFields;
            this.nurseCallRules = nurseCallRules;
            this.nurseCallEnabled = nurseCallEnabled;

            this.defaultLanguage = defaultLanguage;
            this.defaultVoiceName = defaultVoiceName;
        }

        /// <summary>
        /// Returns a new instance carrying every property of this one, including the inherited
        /// header values. The two lists are new List objects, so adding or removing entries in the
        /// copy leaves the original alone. The entries themselves are the same
        /// TAPTransactionFieldXMLProxy and NurseCallRuleXMLProxy objects, though, so editing an
        /// entry is seen through both instances.
        /// </summary>
        public NurseCallConfigXMLProxy CreateCopy()
        {
            // ToArray is called on each list, so a null TAPTransactionFields or NurseCallRules
            // throws NullReferenceException here.
            NurseCallConfigXMLProxy copy = new NurseCallConfigXMLProxy()
            {
                   NurseCallEnabled = NurseCallEnabled,
                   ComPortName      = ComPortName,
                   BaudRate         = BaudRate,
                   StopBits         = StopBits,
                   Parity           = Parity,          
                   DataBits         = DataBits,
                   HandShake        = HandShake,        
                   DtrEnable        = DtrEnable,       
                   RtsEnable        = RtsEnable,       
                   NurseCallProtocol        = NurseCallProtocol,       
                   PassiveModeEnable        = PassiveModeEnable,       
                   HeartBeatEnable          = HeartBeatEnable,         
                   SystemUserName           = SystemUserName,          
                   SystemPassword           = SystemPassword,          
                   TapLegacyMode            = TapLegacyMode,           
                   RaulandAreaFieldWidth    = RaulandAreaFieldWidth,   
                   TextConversionListSize   = TextConversionListSize,  
                   TAPTransactionFields = new List<TAPTransactionFieldXMLProxy>( TAPTransactionFields.ToArray() ),
                   NurseCallRules       = new List<NurseCallRuleXMLProxy>( NurseCallRules.ToArray() ),
                   ConfigVersionNumber = ConfigVersionNumber,
                   World = World,
                   ProjectCreationTime = ProjectCreationTime,
                   ProjectCompilationTime = ProjectCompilationTime,
                   SourceMachine = SourceMachine,
                   DateOfGeneration = DateOfGeneration,
                   WasCreatedInAReleaseVersion = WasCreatedInAReleaseVersion,
                   GUIVersionNumber = GUIVersionNumber,
                   DefaultLanguage = DefaultLanguage,
                   DefaultVoiceName = DefaultVoiceName
            };

            return copy;
        }

        /// <summary>
        /// Returns true only when every setting and both lists match, and config must not be null.
        /// The inherited header values (ConfigVersionNumber, the times, SourceMachine and the rest)
        /// are not compared, so a copy that differs only in ConfigVersionNumber still counts as the
        /// same. Strings use ==, an ordinal comparison in which two nulls are equal but null and
        /// empty differ.
        /// </summary>
        public bool ContainsSameContents(NurseCallConfigXMLProxy config)
        {
            // The && chain stops at the first difference, so the list comparisons run only when
            // every scalar setting before them agrees.
            if (NurseCallEnabled == config.NurseCallEnabled &&
                    ComPortName == config.ComPortName &&
                    BaudRate == config.BaudRate &&
                    StopBits == config.StopBits &&
                    Parity == config.Parity &&
                    DataBits == config.DataBits &&
                    HandShake == config.HandShake &&
                    DtrEnable == config.DtrEnable &&
                    RtsEnable == config.RtsEnable &&
                    NurseCallProtocol == config.NurseCallProtocol &&
                    PassiveModeEnable == config.PassiveModeEnable &&
                    HeartBeatEnable == config.HeartBeatEnable &&
                    SystemUserName == config.SystemUserName &&
                    SystemPassword == config.SystemPassword &&
                    TapLegacyMode == config.TapLegacyMode &&
                    RaulandAreaFieldWidth == config.RaulandAreaFieldWidth &&
                    TextConversionListSize == config.TextConversionListSize &&
                    CompareTransactionFieldList(config.TAPTransactionFields) &&
                    CompareRuleList(config.NurseCallRules) &&
                    DefaultLanguage == config.DefaultLanguage &&
                    DefaultVoiceName == config.DefaultVoiceName
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Treats the rule lists as unordered: the counts must be equal, and each rule of this
        /// instance must have some IsEqual match in list. Matches are not used up, so with equal
        /// counts [A, A, B] and [A, B, B] compare as the same, and two empty lists compare as the
        /// same.
        /// </summary>
        private bool CompareRuleList(List<NurseCallRuleXMLProxy> list)
        {
            bool same = true;

            if (NurseCallRules.Count == list.Count)
            {
                foreach (NurseCallRuleXMLProxy rule in NurseCallRules)
                {
                    // List.Find returns null when no element satisfies the predicate, which marks
                    // this rule as absent from the other list, and the loop ends at the first
                    // absent rule.
                    if (list.Find(r => r.IsEqual(rule)) == null)
                    {
                        same = false;
                        break;
                    }
                }
            }
            else
            {
                same = false;
            }

            return same;
        }

        /// <summary>
        /// Uses the same unordered check as CompareRuleList but applies it to the TAP transaction
        /// fields through TAPTransactionFieldXMLProxy.IsEqual, so two lists that differ only in
        /// order count as the same.
        /// </summary>
        private bool CompareTransactionFieldList(List<TAPTransactionFieldXMLProxy> list)
        {
            bool same = true;

            // A count mismatch ends the check before any entry is compared.
            if (TAPTransactionFields.Count == list.Count)
            {
                foreach (TAPTransactionFieldXMLProxy field in TAPTransactionFields)
                {
                    if (list.Find(f => f.IsEqual(field)) == null)
                    {
                        same = false;
                        break;
                    }
                }
            }
            else
            {
                same = false;
            }

            return same;
        }
    }
}
