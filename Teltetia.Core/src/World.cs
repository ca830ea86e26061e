/*
 * Holds the whole configuration of one world in memory: zones, page codes and their categories,
 * emergency zones, messages and page codes, CobraNet background inputs, one device list per
 * hardware model, control handles, schedule events, TTS sequences, preambles and a few settings.
 * The constructor creates every collection up front and hands this world to the category, message,
 * VTP, TTS, nurse call and schedule holders. The properties return those live instances, so
 * callers edit the world in place. Lookups are linear scans that return the first match or null,
 * keyed by an int PrimaryKey, by a byte Id within one model's list, by bundle and bundle channel,
 * or by name. Aggregate methods build a new list on each call from the device lists in a fixed
 * model order, and the schedule methods compare the scheduler flag and event list with a proxy
 * received from the network.
 */
namespace Teltetia.Core
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;
    using System.Linq;

    using Teltetia.Devices;
    using Teltetia.Framework;

    /// <summary>
    /// Every field is part of the serialized state, including the readonly collections and the
    /// objects they hold. A type added as a field must therefore be serializable too, or
    /// serializing a world fails at run time.
    /// </summary>
    [Serializable]
    public class World : UniverseEntity
    {

        #region Private Fields

        /// <summary>
        /// Scanned front to back by FindZoneByPrimaryKey, FindZoneById and FindAllDevicesInZone.
        /// Because the field is readonly, the same list instance lasts for the world's lifetime, so
        /// a reference taken from Zones stays current.
        /// </summary>
        private readonly SortedZoneList zones;
        /// <summary>
        /// Zones, page codes, emergency zones and emergency page codes each have their own
        /// CategoryCollection. A category name found by FindZoneCategoryByName is therefore never
        /// matched against the page code categories, and the reverse holds too.
        /// </summary>
        private readonly CategoryCollection zoneCategories;
        private readonly SortedPageCodeList pageCodes;
        private readonly CategoryCollection pageCodeCategories;
        private readonly SortedEmergencyZoneList emergencyZones;
        private readonly CategoryCollection emergencyZoneCategories;
        /// <summary>
        /// Searched in three separate ways: by PrimaryKey, by Name and by the UInt16 MessageId.
        /// Each search returns the first match in collection order.
        /// </summary>
        private readonly EmergencyMessageCollection emergencyMessages;
        private readonly SortedEmergencyPageCodeList emergencyPageCodes;
        private readonly CategoryCollection emergencyPageCodeCategories;
        /// <summary>
        /// Searched both by int PrimaryKey and by uint HandleId. The two keys are independent, so a
        /// handle can be found by either but they are never compared with each other.
        /// </summary>
        private readonly SortedControlHandleList controlHandles;

        /// <summary>
        /// Each input carries a Bundle number and a set of channels with their own BundleChannel.
        /// These feed the bundle lookups, the primary key lookup and the background channel lists.
        /// </summary>
        private readonly SortedCobraNetBackgroundInputList cobraNetBackgroundInputs;
        private readonly SortedVTPAudioFileList vtpAudioFiles;
        /// <summary>
        /// There is one list per device model. Byte Id lookups pick the list from the device type
        /// first, so an Id is only ever compared within one model's list.
        /// </summary>
        private readonly BaseList<DS4> ds4s; 
        private readonly BaseList<DS10> ds10s; 
        private readonly BaseList<WS4> ws4s; 
        private readonly BaseList<WS10> ws10s; 
        private readonly BaseList<VI6> vi6s;
        private readonly BaseList<VI8> vi8s; 
        private readonly BaseList<VA2060> va2060s; 
        private readonly BaseList<VA4030> va4030s; 
        private readonly BaseList<VA8600> va8600s; 
        private readonly BaseList<VA8150CV> va8150cvs; 
        private readonly BaseList<VA4300CV> va4300cvs;
        private readonly BaseList<VO4> vo4s;
        private readonly BaseList<VO4e> vo4es;
        /// <summary>
        /// Unlike its neighbours this is an LSICollection, yet FindLSIById passes it to
        /// FindHardwareDeviceById, which takes a BaseList&lt;T&gt;. The collection must therefore
        /// stay usable as a BaseList&lt;LSI&gt;.
        /// </summary>
        private readonly LSICollection lsis;
        private readonly BaseList<WR1> wr1s;
        private readonly BaseList<MS1> ms1s;
        private readonly BaseList<ANC> ancs;
        /// <summary>
        /// Holds TTS1 and TTS2 units alike. ContainsTTS1s and ContainsTTS2s split them by Model,
        /// while FindTTS1ById and the primary key lookup return either kind.
        /// </summary>
        private readonly BaseList<TTS1> tts1s;
        private readonly BaseList<GPIO1> gpio1s;
        private readonly BaseList<VoIP1> voip1s;
        private readonly BaseList<POTS1> pots1s;

        /// <summary>
        /// Neither non-Teltetia list is checked by HasDevices, listed by GetListOfAllDevices or
        /// searched by FindHardwareDeviceByPrimaryKey. Bundles are reached only through the
        /// bundle-number methods.
        /// </summary>
        private readonly BaseList<NonTeltetiaCobraNetDevice> nonTeltetiaDevices;
        private readonly BaseList<NonTeltetiaBundle> nonTeltetiaBundles; 

        /// <summary>
        /// This event list is what DoesScheduleMatchXmlProxy compares. It is a separate field from
        /// the Schedule object below, and the comparison never looks at that object.
        /// </summary>
        private readonly BaseList<ScheduleEvent> scheduleEvents;
        private readonly SortedTTSSequenceList ttsSequences;

        /// <summary>
        /// Not readonly: the VTPAudioFileList setter can swap it, whereas the sorted vtpAudioFiles
        /// list keeps its instance. The two VTP holders exist side by side and this class does not
        /// link them.
        /// </summary>
        private VTPAudioFileList vtpAudioFileList;
        private TTSSequenceList ttsSequenceList;
        private NurseCallConfigFileList nurseCallFileList;
        /// <summary>
        /// The list is readonly. The customPreambles flag below is only stored and returned through
        /// CustomPreambles; no method here reads it.
        /// </summary>
        private readonly SortedPreambleList preambles;

        private bool customPreambles;

        /// <summary>
        /// The constructor creates a Schedule for this world, but the Schedule setter can later
        /// replace it with any instance. scheduleEnabled is kept apart from it and is the flag that
        /// the proxy comparison checks.
        /// </summary>
        private Schedule schedule;
        private bool scheduleEnabled;

        #endregion

        #region Private Variables

        // setting information
        private string description = string.Empty;

        // universe assigned variables
        private byte id;
        /// <summary>
        /// These three strings are never assigned in the constructor, so they read as null until
        /// set. description, by contrast, starts as the empty string.
        /// </summary>
        private String timeZone;
        private String ntpServerAddress;

        private String systemMuteText;

        /// <summary>
        /// A plain stored byte. No method here compares it with the Ids in Zones, so keeping it in
        /// step with the zones is up to whoever sets it.
        /// </summary>
        private byte maxZoneId;
        /// <summary>
        /// Set and read only through NumberOfSimultaneousRegularPagesComputedAtLastCompile. As a
        /// byte it holds 0 to 255, and it is never recomputed from the page codes here.
        /// </summary>
        private byte numberOfSimultaneousRegularPagesForWorldComputedAtLastCompile;

        /// <summary>
        /// The three qualities are stored independently. LinkQuality is not derived from the uplink
        /// and downlink values anywhere in this class.
        /// </summary>
        private LinkQuality uplinkQuality;
        private LinkQuality downlinkQuality;
        private LinkQuality linkQuality;

        /// <summary>
        /// Starts as a new instance and can be replaced through its setter, which assigns without
        /// any check.
        /// </summary>
        private InterworldCompressionConfigFile interworldCompressionConfigFile;

        /// <summary>
        /// Assigned only in the constructor, and its property has no setter, so it keeps the
        /// instance created there.
        /// </summary>
        private NonTeltetiaDeviceConfig nonTeltetiaDeviceConfig;
        /// <summary>
        /// Readonly with a getter only: callers change its contents but can never replace the
        /// object.
        /// </summary>
        private readonly EmergencySystemConfiguration emergencySystemConfiguration;

        #endregion

        #region Constructor

        /// <summary>
        /// After construction every collection property returns a non-null, empty instance. id and
        /// maxZoneId are 0, both flags are false, description is empty, and the time zone, NTP and
        /// mute strings are null.
        /// </summary>
        public World()
        {
            // Zone Variables
            zones = new SortedZoneList();
            // Category collections are given this world at construction, so they belong to this
            // world.
            zoneCategories = new CategoryCollection(this);

            // Emergency Zone Variables
            emergencyZones = new SortedEmergencyZoneList();
            emergencyZoneCategories = new CategoryCollection(this);
            // Like the category collections, the message collection is handed this world when it
            // is created.
            emergencyMessages = new EmergencyMessageCollection(this);

            // PageCode Variables
            emergencyPageCodes = new SortedEmergencyPageCodeList();
            emergencyPageCodeCategories = new CategoryCollection(this);
            // The regular page code list and its categories are created alongside the emergency
            // ones, but each is searched on its own.
            pageCodes = new SortedPageCodeList();
            pageCodeCategories = new CategoryCollection(this);

            cobraNetBackgroundInputs = new SortedCobraNetBackgroundInputList();

            //VTP
            vtpAudioFiles = new SortedVTPAudioFileList();
            // vtpAudioFileList is handed this world, unlike the sorted vtpAudioFiles list above
            // it.
            vtpAudioFileList = new VTPAudioFileList(this);

            // WR-1 Variables
            wr1s = new BaseList<WR1>();

            // ANC Variables
            ancs = new BaseList<ANC>();

            // MS-1 Variables
            ms1s = new BaseList<MS1>();

            // VI-6 Variables
            vi6s = new BaseList<VI6>();
            // VI8 is created next to VI6, but several lookups cover only VI6, so the two lists are
            // not interchangeable.
            vi8s = new BaseList<VI8>();

            // VO-4 Devices
            vo4s = new BaseList<VO4>();
            vo4es = new BaseList<VO4e>();
            va2060s = new BaseList<VA2060>();
            va4030s = new BaseList<VA4030>();
            va8600s = new BaseList<VA8600>();
            va8150cvs = new BaseList<VA8150CV>();
            va4300cvs = new BaseList<VA4300CV>();
            ds10s = new BaseList<DS10>();
            ds4s = new BaseList<DS4>();
            ws10s = new BaseList<WS10>();
            ws4s = new BaseList<WS4>();

            // LSI-1 Devices
            lsis = new LSICollection();

            // TTS-1 Devices
            tts1s = new BaseList<TTS1>();

            // GPIO-1 Devices
            gpio1s = new BaseList<GPIO1>();

            // VoIP-1 Devices
            voip1s = new BaseList<VoIP1>();

            // pots-1 Devices
            pots1s = new BaseList<POTS1>();

            // Non-Teltetia Cobranet Device Information
            nonTeltetiaDevices = new BaseList<NonTeltetiaCobraNetDevice>();
            // Non-Teltetia devices and bundles get plain BaseLists like the Teltetia models, but
            // the device-wide methods leave them out.
            nonTeltetiaBundles = new BaseList<NonTeltetiaBundle>(); 


            // control handle info
            controlHandles = new SortedControlHandleList(); 

            // background music schedule event list
            this.scheduleEvents = new BaseList<ScheduleEvent>();
            // The schedule is created with this world as its owner.
            this.schedule = new Schedule(this);

            // TTS Sequence info
            ttsSequences = new SortedTTSSequenceList();
            // Like vtpAudioFileList, the TTS sequence list is handed this world and can be
            // replaced through its setter, while the sorted ttsSequences list is readonly.
            ttsSequenceList = new TTSSequenceList(this);

            // The nurse call list also takes this world. Its property setter can swap it out,
            // including for null.
            nurseCallFileList = new NurseCallConfigFileList(this);

            // interworld compression
            interworldCompressionConfigFile = new InterworldCompressionConfigFile();

            // Preambles and the non-Teltetia configuration need no world reference and are created
            // with parameterless constructors.
            preambles = new SortedPreambleList();
            this.nonTeltetiaDeviceConfig = new NonTeltetiaDeviceConfig();

            // Because readonly fields can only be set in a constructor, this configuration object
            // lasts for the world's whole lifetime.
            this.emergencySystemConfiguration = new EmergencySystemConfiguration();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets ID.
        /// </summary>
        public byte Id
        {
            // This is the world's own byte Id, distinct from the per-device byte Ids used by
            // FindHardwareDeviceFromDeviceTypeId.
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets Description.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            // The setter does not check for null, so after assigning null the getter returns null
            // instead of the initial empty string.
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Getter-only collection properties return the live field, so adding to or removing from
        /// what they return changes this world directly.
        /// </summary>
        public CategoryCollection PageCodeCategories
        {
            get
            {
                return pageCodeCategories;
            }
        }

        public CategoryCollection ZoneCategories
        {
            get
            {
                return zoneCategories;
            }
        }

        public SortedZoneList Zones
        {
            get
            {
                return zones;
            }
        }

        /// <summary>
        /// The setter stores any byte without comparing it with the existing zone Ids.
        /// </summary>
        public byte MaxZoneId
        {
            get
            {
                return maxZoneId;
            }
            set
            {
                maxZoneId = value;
            }
        }

        /// <summary>
        /// Returns the same list that FindEmergencyZoneByPrimaryKey and FindEmergencyZoneById scan
        /// through the field.
        /// </summary>
        public SortedEmergencyZoneList EmergencyZones
        {
            get
            {
                return emergencyZones;
            }
        }

        public CategoryCollection EmergencyZoneCategories
        {
            get
            {
                return emergencyZoneCategories;
            }
        }

        public EmergencyMessageCollection EmergencyMessages
        {
            get
            {
                return emergencyMessages;
            }
        }

        public SortedEmergencyPageCodeList EmergencyPageCodes
        {
            get
            {
                return emergencyPageCodes;
            }
        }

        public CategoryCollection EmergencyPageCodeCategories
        {
            get
            {
                return emergencyPageCodeCategories;
            }
        }

        public SortedPageCodeList PageCodes
        {
            get
            {
                return pageCodes;
            }
        }

        public SortedCobraNetBackgroundInputList CobraNetBackgroundInputs
        {
            get
            {
                return cobraNetBackgroundInputs;
            }
        }

    

        /// <summary>
        /// The sorted VTP list has no setter, unlike the VTPAudioFileList property below.
        /// </summary>
        public SortedVTPAudioFileList VTPAudioFiles
        {
            get { return vtpAudioFiles; }
        }


        /// <summary>
        /// The setter replaces the list without any check, so after assigning null the getter
        /// returns null.
        /// </summary>
        public VTPAudioFileList VTPAudioFileList
        {
            get
            {
                return vtpAudioFileList;
            }
            set
            {
                vtpAudioFileList = value;
            }
        }

        public BaseList<WR1> WR1s
        {
            get
            {
                return wr1s;
            }
        }

        public BaseList<ANC> ANCs
        {
            get
            {
                return ancs;
            }
        }

        public BaseList<MS1> MS1s
        {
            get
            {
                return ms1s;
            }
        }
     
        public BaseList<VI6> VI6s
        {
            get { return vi6s; }
        }
        public BaseList<VI8> VI8s
        {
            get { return vi8s; }
        }

        public BaseList<VO4> VO4s
        {
            get { return vo4s; }
        }

        public BaseList<VO4e> VO4es
        {
            get { return vo4es; }
        }

        public BaseList<VA2060> VA2060s
        {
            get { return va2060s; }
        }

        public BaseList<VA4030> VA4030s
        {
            get { return va4030s; }
        }

        public BaseList<VA8600> VA8600s
        {
            get { return va8600s; }
        }

        public BaseList<VA8150CV> VA8150CVs
        {
            get {return va8150cvs; }
        }

        public BaseList<VA4300CV> VA4300CVs
        {
            get { return va4300cvs; }
        }

        public BaseList<DS10> DS10s
        {
            get { return ds10s; }
        }

        public BaseList<DS4> DS4s
        {
            get { return ds4s; }
        }

        public BaseList<WS10> WS10s
        {
            get { return ws10s; }
        }

        public BaseList<WS4> WS4s
        {
            get { return ws4s; }
        }

        /// <summary>
        /// Exposes the LSICollection itself, which GetListOfAllDevices and HasDevices treat like
        /// the other device lists.
        /// </summary>
        public LSICollection LSIs
        {
            get
            {
                return lsis;
            }
        }

        public BaseList<GPIO1> GPIO1s
        {
            get
            {
                return gpio1s;
            }
        }

        public BaseList<VoIP1> VoIP1s
        {
            get { return voip1s; }
        }

        public BaseList<POTS1> POTS1s
        {
            get { return pots1s; }
        }

        public BaseList<NonTeltetiaCobraNetDevice> NonTeltetiaDevices
        {
            get { return nonTeltetiaDevices; }
        }

        public BaseList<NonTeltetiaBundle> NonTeltetiaBundles
        {
            get { return nonTeltetiaBundles; }
        }

        public SortedControlHandleList ControlHandles
        {
            get { return controlHandles; }
        }

        public BaseList<ScheduleEvent> ScheduleEvents
        {
            get
            {
                return this.scheduleEvents;
            }
        }


        /// <summary>
        /// The flag is only stored and returned here; nothing in this class acts on it.
        /// </summary>
        public bool CustomPreambles
        {
            get
            {
                return this.customPreambles;
            }
            set
            {
                this.customPreambles = value;
            }
        }

        /// <summary>
        /// DoesScheduleMatchXmlProxy checks this flag first. A difference here fails the comparison
        /// before any event is examined.
        /// </summary>
        public bool SchedulerEnabled
        {
            get
            {
                return this.scheduleEnabled;
            }
            set
            {
                this.scheduleEnabled = value;
            }
        }
        /// <summary>
        /// The setter replaces the schedule created in the constructor without any check.
        /// </summary>
        public Schedule Schedule
        {
            get
            {
                return this.schedule;
            }
            set
            {
                this.schedule = value;
            }
        }

        /// <summary>
        /// Both TTS1 and TTS2 units are returned here, since they share one list.
        /// </summary>
        public BaseList<TTS1> TTS1s
        {
            get
            {
                return this.tts1s;
            }
        }

        public SortedTTSSequenceList TTSSequences
        {
            get
            {
                return ttsSequences;
            }
        }


        public TTSSequenceList TTSSequenceList
        {
            get
            {
                return ttsSequenceList;
            }
            set
            {
                ttsSequenceList = value;
            }
        }

        /// <summary>
        /// The setter replaces the nurse call list without any check.
        /// </summary>
        public NurseCallConfigFileList NurseCallConfigFileList
        {
            get
            {
                return nurseCallFileList;
            }
            set
            {
                nurseCallFileList = value;
            }
        }

        /// <summary>
        /// A new list is built on every read, so adding to it does not change the world.
        /// </summary>
        public List<PagingStation> PagingStations
        {
            get
            {
                // Stations are added in the order DS4, DS10, WS4, WS10, the same order
                // FindPagingStationByPrimaryKey searches. The count equals GetPagingStationCount.
                List<PagingStation> psList = new List<PagingStation>();
                foreach (PagingStation ps in ds4s)
                {
                    psList.Add(ps);
                }
                foreach (PagingStation ps in ds10s)
                {
                    psList.Add(ps);
                }
                foreach (PagingStation ps in ws4s)
                {
                    psList.Add(ps);
                }
                foreach (PagingStation ps in ws10s)
                {
                    psList.Add(ps);
                }

                return psList;
            }
        }

        /// <summary>
        /// Null until first set, because the constructor leaves timeZone unassigned.
        /// </summary>
        public string TimeZone
        {
            get
            {
                return timeZone;
            }

            set
            {
                timeZone = value;
            }
        }

        /// <summary>
        /// Null until set, like TimeZone and SystemMuteText. The value is stored as given, with no
        /// format check.
        /// </summary>
        public string NtpServerAddress
        {
            get
            {
                return ntpServerAddress;
            }

            set
            {
                ntpServerAddress = value;
            }
        }

        public string SystemMuteText
        {
            get
            {
                return systemMuteText;
            }

            set
            {
                systemMuteText = value;
            }
        }

        public InterworldCompressionConfigFile InterworldCompressionConfigFile
        {
            get
            {
                return interworldCompressionConfigFile;
            }

            set
            {
                interworldCompressionConfigFile = value;
            }
        }

        /// <summary>
        /// Stored without validation. UplinkQuality, DownlinkQuality and LinkQuality are set
        /// independently of one another.
        /// </summary>
        public LinkQuality UplinkQuality
        {
            get
            {
                return uplinkQuality;
            }
            set
            {
                uplinkQuality = value;
            }
        }

        public LinkQuality DownlinkQuality
        {
            get
            {
                return downlinkQuality;
            }
            set
            {
                downlinkQuality = value;
            }
        }
        public LinkQuality LinkQuality
        {
            get
            {
                return linkQuality;
            }
            set
            {
                linkQuality = value;
            }
        }

        public SortedPreambleList Preambles
        {
            get
            {
                return preambles;
            }
        }

        public NonTeltetiaDeviceConfig NonTeltetiaDeviceConfig
        {
            get
            {
                return nonTeltetiaDeviceConfig;
            }
        }

        /// <summary>
        /// The public name is shorter than its backing field, and the value is stored and returned
        /// unchanged.
        /// </summary>
        public byte NumberOfSimultaneousRegularPagesComputedAtLastCompile
        {
            get { return numberOfSimultaneousRegularPagesForWorldComputedAtLastCompile; }
            set { numberOfSimultaneousRegularPagesForWorldComputedAtLastCompile = value; }
        }

        /// <summary>
        /// Getter only, backed by a readonly field, so this always returns the instance created in
        /// the constructor.
        /// </summary>
        public EmergencySystemConfiguration EmergencySystemConfiguration
        {
            get { return emergencySystemConfiguration; }
        }

        #endregion

        /// <summary>
        /// A TTS1 entry counts as a TTS1 unless its Model is TTS2. Both kinds live in the one TTS1s
        /// list.
        /// </summary>
        public bool ContainsTTS1s()
        {
            // FirstOrDefault stops at the first TTS1 that is not a TTS2, so this is true when at
            // least one exists. An empty list gives false.
            var tsOneObjects = from oneTS in TTS1s where oneTS.Model != Teltetia.Core.TTSModel.TTS2 select oneTS;
            return (tsOneObjects.FirstOrDefault() != null);
        }

        /// <summary>
        /// TTS2 units are held in the TTS1s list and are told apart only by Model.
        /// </summary>
        public bool ContainsTTS2s()
        {
            // The mirror of ContainsTTS1s. A list holding only TTS2 units gives true here and
            // false there.
            var ttsTwoObjects = from twoTTS in TTS1s where twoTTS.Model == Teltetia.Core.TTSModel.TTS2 select twoTTS;
            return (ttsTwoObjects.FirstOrDefault() != null);
        }

        /// <summary>
        /// Linear scan of the one list that matches the type. A type without a case returns null,
        /// and so does a key that is absent.
        /// </summary>
        public HardwareDevice FindHardwareDeviceByPrimaryKey(DeviceType deviceType, int devicePrimaryKey)
        {
            // Only the list for the given type is scanned. For example, type VO4e with key 5 looks
            // only in VO4es, so a VA2060 whose key is also 5 is never returned. DeviceType.NONE
            // has no case and falls through to null.
            switch (deviceType)
            {
                case DeviceType.ANC:
                    foreach (ANC anc in this.ANCs)
                    {
                        if (anc.PrimaryKey == devicePrimaryKey)
                        {
                            return anc;
                        }
                    }
                    break;

                case DeviceType.DS4:
                    foreach (DS4 ds4 in this.DS4s)
                    {
                        if (ds4.PrimaryKey == devicePrimaryKey)
                        {
                            return ds4;
                        }
                    }
                    break;

                case DeviceType.DS10:
                    foreach (DS10 ds10 in this.DS10s)
                    {
                        if (ds10.PrimaryKey == devicePrimaryKey)
                        {
                            return ds10;
                        }
                    }
                    break;

                case DeviceType.WS4:
                    foreach (WS4 ws4 in this.WS4s)
                    {
                        if (ws4.PrimaryKey == devicePrimaryKey)
                        {
                            return ws4;
                        }
                    }
                    break;

                case DeviceType.WS10:
                    foreach (WS10 ws10 in this.WS10s)
                    {
                        if (ws10.PrimaryKey == devicePrimaryKey)
                        {
                            return ws10;
                        }
                    }
                    break;


                case DeviceType.GPIO1:
                    foreach (GPIO1 gpio in this.GPIO1s)
                    {
                        if (gpio.PrimaryKey == devicePrimaryKey)
                        {
                            return gpio;
                        }
                    }
                    break;

                case DeviceType.LSI:
                    foreach (LSI lsi in this.LSIs)
                    {
                        if (lsi.PrimaryKey == devicePrimaryKey)
                        {
                            return lsi;
                        }
                    }
                    break;

                case DeviceType.MS1:
                    foreach (MS1 ms1 in this.MS1s)
                    {
                        if (ms1.PrimaryKey == devicePrimaryKey)
                        {
                            return ms1;
                        }
                    }
                    break;

                case DeviceType.TTS1:
                    foreach (TTS1 tts1 in this.TTS1s)
                    {
                        if (tts1.PrimaryKey == devicePrimaryKey)
                        {
                            return tts1;
                        }
                    }
                    break;
                case DeviceType.VA2060:
                    foreach (VA2060 device in this.VA2060s)
                    {
                        if (device.PrimaryKey == devicePrimaryKey)
                        {
                            return device;
                        }
                    }
                    break;
                case DeviceType.VA4030:
                    foreach (VA4030 device in this.VA4030s)
                    {
                        if (device.PrimaryKey == devicePrimaryKey)
                        {
                            return device;
                        }
                    }
                    break;
                case DeviceType.VA8600:
                    foreach (VA8600 device in this.VA8600s)
                    {
                        if (device.PrimaryKey == devicePrimaryKey)
                        {
                            return device;
                        }
                    }
                    break;
                case DeviceType.VA8150CV:
                    foreach (VA8150CV device in this.VA8150CVs)
                    {
                        if (device.PrimaryKey == devicePrimaryKey)
                        {
                            return device;
                        }
                    }
                    break;
                case DeviceType.VA4300CV:
                    foreach (VA4300CV device in this.VA4300CVs)
                    {
                        if (device.PrimaryKey == devicePrimaryKey)
                        {
                            return device;
                        }
                    }
                    break;
                case DeviceType.VO4e:
                    foreach (VO4e vo4e in this.VO4es)
                    {
                        if (vo4e.PrimaryKey == devicePrimaryKey)
                        {
                            return vo4e;
                        }
                    }
                    break;

                case DeviceType.VI6:
                    foreach (VI6 vi6 in this.VI6s)
                    {
                        if (vi6.PrimaryKey == devicePrimaryKey)
                        {
                            return vi6;
                        }
                    }
                    break;
                case DeviceType.VI8:
                    foreach (VI8 vi8 in this.VI8s)
                    {
                        if (vi8.PrimaryKey == devicePrimaryKey)
                        {
                            return vi8;
                        }
                    }
                    break;

                case DeviceType.VO4:
                    foreach (VO4 vo4 in this.VO4s)
                    {
                        if (vo4.PrimaryKey == devicePrimaryKey)
                        {
                            return vo4;
                        }
                    }
                    break;

                case DeviceType.WR1:
                    foreach (WR1 wr1 in this.WR1s)
                    {
                        if (wr1.PrimaryKey == devicePrimaryKey)
                        {
                            return wr1;
                        }
                    }
                    break;
                case DeviceType.POTS1:
                    foreach (POTS1 pots1 in this.POTS1s)
                    {
                        if (pots1.PrimaryKey == devicePrimaryKey)
                        {
                            return pots1;
                        }
                    }
                    break;
                case DeviceType.VoIP1:
                    foreach (VoIP1 voip1 in this.VoIP1s)
                    {
                        if (voip1.PrimaryKey == devicePrimaryKey)
                        {
                            return voip1;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Searches VO4 and VO4e outputs, then each VA model in turn. The first channel whose key
        /// matches wins, so a key shared across lists resolves to the earlier list.
        /// </summary>
        public DeviceAudioOutputChannel FindAudioOutputChannelByPrimaryKey(int primaryKey)
        {
            // Each device's OutputChannels are walked in turn. The search order is VO4, VO4e,
            // VA2060, VA4030, VA8600, VA8150CV, VA4300CV.
            foreach (VO4 vo4 in this.VO4s)
            {
                foreach (DeviceAudioOutputChannel oc in vo4.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            foreach (VO4e vo4e in this.VO4es)
            {
                foreach (DeviceAudioOutputChannel oc in vo4e.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            foreach (VA2060 device in this.VA2060s)
            {
                foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            foreach (VA4030 device in this.VA4030s)
            {
                foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            foreach (VA8600 device in this.VA8600s)
            {
                foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            foreach (VA8150CV device in this.VA8150CVs)
            {
                foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            foreach (VA4300CV device in this.VA4300CVs)
            {
                foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                {
                    if (oc.PrimaryKey == primaryKey)
                    {
                        return oc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Source types other than Teltetia and CobraNet return null.
        /// </summary>
        public IAudioInputChannel FindAudioInputChannelByPrimaryKey(InputChannelSourceTypes sourceType, int primaryKey)
        {
            // The Analog source type is sent to the device input search, which covers VI6, VI8 and
            // paging station inputs. CobraNet is sent to the background input search. Both results
            // are returned through IAudioInputChannel.
            switch (sourceType)
            {
                case (InputChannelSourceTypes.Analog):
                    return FindTeltetiaAudioInputChannelByPrimaryKey(primaryKey);
                
                case (InputChannelSourceTypes.CobraNet):
                    return FindCobraNetAudioInputChannelByPrimaryKey(primaryKey);
                
                default:
                    return null;
            }
        }
        /// <summary>
        /// Covers VI6 and VI8 channels and the single microphone input of each paging station.
        /// CobraNet channels are searched separately.
        /// </summary>
        public DeviceAudioInputChannel FindTeltetiaAudioInputChannelByPrimaryKey(int primaryKey)
        {
            // The search order is VI6 channels, VI8 channels, then the DS4, DS10, WS4 and WS10
            // stations. The first channel whose key matches is returned.
            foreach (VI6 vi6 in this.VI6s)
            {
                foreach (DeviceAudioInputChannel ic in vi6.InputChannels)
                {
                    if (ic.PrimaryKey == primaryKey)
                    {
                        return ic;
                    }
                }
            }
            foreach (VI8 vi8 in this.VI8s)
            {
                foreach (DeviceAudioInputChannel ic in vi8.InputChannels)
                {
                    if (ic.PrimaryKey == primaryKey)
                    {
                        return ic;
                    }
                }
            }
            // A paging station has one InputChannel rather than a channel list, so it is compared
            // directly.
            foreach (DS4 ds4 in this.DS4s)
            {
                if (ds4.InputChannel.PrimaryKey == primaryKey)
                {
                    return ds4.InputChannel;
                }
            }
            foreach (DS10 ds10 in this.DS10s)
            {
                if (ds10.InputChannel.PrimaryKey == primaryKey)
                {
                    return ds10.InputChannel;
                }
            }
            foreach (WS4 ws4 in this.WS4s)
            {
                if (ws4.InputChannel.PrimaryKey == primaryKey)
                {
                    return ws4.InputChannel;
                }
            }
            foreach (WS10 ws10 in this.WS10s)
            {
                if (ws10.InputChannel.PrimaryKey == primaryKey)
                {
                    return ws10.InputChannel;
                }
            }
           
            return null;
        }

        /// <summary>
        /// A linear scan by int PrimaryKey. FindZoneById below searches the same list by byte Id
        /// instead.
        /// </summary>
        public Zone FindZoneByPrimaryKey(int primaryKey)
        {
            foreach (Zone zone in this.Zones)
            {
                if (zone.PrimaryKey == primaryKey)
                {
                    return zone;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the int PrimaryKey. FindPageCodeByPageNo searches the same list by its UInt16
        /// page number.
        /// </summary>
        public PageCode FindPageCodeByPrimaryKey(int primaryKey)
        {
            foreach (PageCode pageCode in this.PageCodes)
            {
                if (pageCode.PrimaryKey == primaryKey)
                {
                    return pageCode;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches only the regular page code categories, not the emergency page code categories.
        /// </summary>
        public Category FindPageCodeCategoryByPrimaryKey(int primaryKey)
        {
            foreach (Category category in this.pageCodeCategories)
            {
                if (category.PrimaryKey == primaryKey)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the int key. FindTTSSequenceBySequenceName scans the same sorted list by
        /// name.
        /// </summary>
        public TTSSequence FindTTSSequenceByPrimaryKey(int primaryKey)
        {
            foreach (TTSSequence seq in ttsSequences)
            {
                if (seq.PrimaryKey == primaryKey)
                {
                    return seq;
                }
            }
            return null;
        }

        /// <summary>
        /// Names are compared with ordinal, case-sensitive equality. A null name matches a sequence
        /// whose name is null.
        /// </summary>
        public TTSSequence FindTTSSequenceBySequenceName(string sequenceName)
        {
            foreach (TTSSequence seq in ttsSequences)
            {
                if (seq.SequenceName == sequenceName)
                {
                    return seq;
                }
            }
            return null;
        }

        /// <summary>
        /// A paging station primary key is searched across all four station lists, in the order
        /// DS4, DS10, WS4, WS10.
        /// </summary>
        public PagingStation FindPagingStationByPrimaryKey(int pagingStationId)
        {
            // A key that occurs in two station lists resolves to the station in the earlier list
            // of this order.
            foreach (PagingStation device in DS4s)
            {
                if (device.PrimaryKey == pagingStationId)
                {
                    return device;
                }
            }
            foreach (PagingStation device in DS10s)
            {
                if (device.PrimaryKey == pagingStationId)
                {
                    return device;
                }
            }
            foreach (PagingStation device in WS4s)
            {
                if (device.PrimaryKey == pagingStationId)
                {
                    return device;
                }
            }
            foreach (PagingStation device in WS10s)
            {
                if (device.PrimaryKey == pagingStationId)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// Id values are only unique within a model, so the paging station type picks the list. A
        /// type that is not a paging station returns null.
        /// </summary>
        public PagingStation FindPagingStationByPagingStationId(byte deviceId, DeviceType pagingStationType)
        {
            // The ifs are not chained with else, but the type can equal only one of them, so at
            // most one list is scanned. A matching type with no matching Id falls through to null.
            if (pagingStationType == DeviceType.DS4)
            {
                foreach (PagingStation device in DS4s)
                {
                    if (device.Id == deviceId)
                    {
                        return device;
                    }
                }
            }
            if (pagingStationType == DeviceType.DS10)
            {
                foreach (PagingStation device in DS10s)
                {
                    if (device.Id == deviceId)
                    {
                        return device;
                    }
                }
            }
            if (pagingStationType == DeviceType.WS4)
            {
                foreach (PagingStation device in WS4s)
                {
                    if (device.Id == deviceId)
                    {
                        return device;
                    }
                }
            }
            if (pagingStationType == DeviceType.WS10)
            {
                foreach (PagingStation device in WS10s)
                {
                    if (device.Id == deviceId)
                    {
                        return device;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the int PrimaryKey. FindControlHandleByHandleId uses the separate uint HandleId.
        /// </summary>
        public ControlHandle FindControlHandleByPrimaryKey(int primaryKey)
        {
            foreach (ControlHandle handle in ControlHandles)
            {
                if (handle.PrimaryKey == primaryKey)
                {
                    return handle;
                }
            }
            return null;
        }

        /// <summary>
        /// Names are compared with case-sensitive string equality, and the first match wins.
        /// </summary>
        public Category FindZoneCategoryByName(string name)
        {
            foreach (Category category in zoneCategories)
            {
                if (category.Name == name)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans only the zone categories. Emergency zone categories have their own method.
        /// </summary>
        public Category FindZoneCategoryByPrimaryKey(int primaryKey)
        {
            foreach (Category category in zoneCategories)
            {
                if (category.PrimaryKey == primaryKey)
                {
                    return category;
                }
            }
            return null;
        }

        public EmergencyZone FindEmergencyZoneByPrimaryKey(int primaryKey)
        {
            // Reads the field directly, which is the same list the EmergencyZones property
            // returns.
            foreach (EmergencyZone zone in this.emergencyZones)
            {
                if (zone.PrimaryKey == primaryKey)
                {
                    return zone;
                }
            }
            return null;
        }

        public EmergencyMessage FindEmergencyMessageByPrimaryKey(int primaryKey)
        {
            // Matches the int PrimaryKey. FindEmergencyMessage matches the UInt16 MessageId
            // instead.
            foreach (EmergencyMessage message in this.emergencyMessages)
            {
                if (message.PrimaryKey == primaryKey)
                {
                    return message;
                }
            }
            return null;
        }

        public EmergencyMessage FindEmergencyMessageByName(string name)
        {
            // Case-sensitive string equality, and the first message with the name wins when names
            // repeat.
            foreach (EmergencyMessage message in this.emergencyMessages)
            {
                if (message.Name == name)
                {
                    return message;
                }
            }
            return null;
        }

        public EmergencyPageCode FindEmergencyPageCodeByPrimaryKey(int primaryKey)
        {
            // Searches only the emergency page codes, not the regular ones.
            foreach (EmergencyPageCode pageCode in this.emergencyPageCodes)
            {
                if (pageCode.PrimaryKey == primaryKey)
                {
                    return pageCode;
                }
            }
            return null;
        }

        public Category FindEmergencyZoneCategoryByName(string name)
        {
            // Case-sensitive, first match, over the emergency zone categories only.
            foreach (Category category in this.emergencyZoneCategories)
            {
                if (category.Name == name)
                {
                    return category;
                }
            }
            return null;
        }

        public Category FindEmergencyZoneCategoryByPrimaryKey(int primaryKey)
        {
            foreach (Category category in this.emergencyZoneCategories)
            {
                if (category.PrimaryKey == primaryKey)
                {
                    return category;
                }
            }
            return null;
        }

        public Category FindEmergencyPageCodeCategoryByPrimaryKey(int primaryKey)
        {
            // Searches only the emergency page code categories.
            foreach (Category category in this.emergencyPageCodeCategories)
            {
                if (category.PrimaryKey == primaryKey)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// The list is rebuilt on every call, so each lookup copies every amplifier before
        /// scanning.
        /// </summary>
        public NetworkedAmplifierProcessor FindNetworkedAmplifierProcessorByPrimaryKey(DeviceType deviceType, int primaryKey)
        {
            // Passing true puts VO4e units in the search alongside every VA model, primaries and
            // secondaries alike.
            List<NetworkedAmplifierProcessor> devices = this.GetNetworkedAmplifierProcessors(true);
            foreach (NetworkedAmplifierProcessor device in devices)
            {
                // Both device type and primary key must match, so the same key on two models is
                // not confused.
                if ((device.DeviceType == deviceType) && (device.PrimaryKey == primaryKey))
                {
                    return device;
                }
            }
            return null;
        }

        public CobraNetAudioInputBundleChannel FindCobraNetAudioInputChannelByPrimaryKey(int primaryKey)
        {
            // Every channel of every CobraNet input is checked, whether or not it is Active.
            foreach (CobraNetBackgroundInput currentInput in this.CobraNetBackgroundInputs)
            {
                foreach (CobraNetAudioInputBundleChannel channel in currentInput.InputChannels)
                {
                    if (channel.PrimaryKey == primaryKey)
                    {
                        return channel;
                    }
                }
            }
            return null;
        }

        public NetworkedAmplifierProcessor FindNetworkedAmplifierProcessorByDeviceTypeId(DeviceTypeId device)
        {
            // The list is rebuilt with VO4e units included, just as in the primary key lookup
            // above.
            List<NetworkedAmplifierProcessor> devices = this.GetNetworkedAmplifierProcessors(true);
            foreach (NetworkedAmplifierProcessor amp in devices)
            {
                // Units are identified by device type together with the byte Id. The Id alone does
                // not pick a unit across models.
                if ((amp.DeviceType == device.DeviceType) && (amp.Id == device.DeviceId))
                {
                    return amp;
                }
            }
            return null;
        }

        /// <summary>
        /// Method will return true if there are any device in the world. Any type
        /// of device is included in this method.
        /// </summary>
        /// <returns></returns>
        public bool HasDevices()
        {
            // Returns as soon as one list is non-empty. It checks the same 21 model lists that
            // GetListOfAllDevices copies; the non-Teltetia device and bundle lists are not
            // counted.
            if (ds4s.Count > 0) return true;
            if (ds10s.Count > 0) return true;
            if (ws4s.Count > 0) return true;
            if (ws10s.Count > 0) return true;
            if (lsis.Count > 0) return true;
            if (ms1s.Count > 0) return true;
            if (tts1s.Count > 0) return true;
            if (vi6s.Count > 0) return true;
            if (vi8s.Count > 0) return true;
            if (vo4s.Count > 0) return true;
            if (vo4es.Count > 0) return true;
            if (wr1s.Count > 0) return true;
            if (ancs.Count > 0) return true;
            if (gpio1s.Count > 0) return true;
            if (va2060s.Count > 0) return true;
            if (va4030s.Count > 0) return true;
            if (va8600s.Count > 0) return true;
            if (va8150cvs.Count > 0) return true;
            if (va4300cvs.Count > 0) return true;
            if (voip1s.Count > 0) return true;
            if (pots1s.Count > 0) return true;

            return false;
        }

        /// <summary>
        /// Zones are matched on their byte Id, which is separate from PrimaryKey.
        /// </summary>
        public Zone FindZoneById(byte id)
        {
            foreach (Zone zone in this.Zones)
            {
                if (zone.Id == id)
                {
                    return zone;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the UInt16 PageNo of regular page codes. Emergency codes use
        /// FindEmergencyPageCodeByPageNo.
        /// </summary>
        public PageCode FindPageCodeByPageNo(UInt16 pageNo)
        {
            foreach (PageCode pageCode in pageCodes)
            {
                if (pageCode.PageNo == pageNo)
                {
                    return pageCode;
                }
            }
            return null;
        }

        /// <summary>
        /// Case-sensitive match on Name within the regular page code categories, first match wins.
        /// </summary>
        public Category FindPageCodeCategoryByName(string name)
        {
            foreach (Category category in pageCodeCategories)
            {
                if (category.Name == name)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// The emergency counterpart of FindPageCodeByPageNo, matching on PageNo.
        /// </summary>
        public EmergencyPageCode FindEmergencyPageCodeByPageNo(UInt16 pageCode)
        {
            foreach (EmergencyPageCode emergencyPageCode in emergencyPageCodes)
            {
                if (emergencyPageCode.PageNo == pageCode)
                {
                    return emergencyPageCode;
                }
            }
            return null;
        }

        public Category FindEmergencyPageCodeCategoryByName(string name)
        {
            foreach (Category category in emergencyPageCodeCategories)
            {
                if (category.Name == name)
                {
                    return category;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches MessageId, not the PrimaryKey used by FindEmergencyMessageByPrimaryKey.
        /// </summary>
        public EmergencyMessage FindEmergencyMessage(UInt16 messageId)
        {
            foreach (EmergencyMessage emergencyMessage in emergencyMessages)
            {
                if (emergencyMessage.MessageId == messageId)
                {
                    return emergencyMessage;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first device whose byte Id matches, in list order, or null. When Ids repeat,
        /// only the first device is ever found.
        /// </summary>
        public static T FindHardwareDeviceById<T>(BaseList<T> devices, byte id) where T : HardwareDevice
        {
            // The HardwareDevice constraint makes T a reference type, which is what allows the
            // method to return null. Every Find...ById wrapper below passes its own model list to
            // this method.
            foreach (T device in devices)
            {
                if (device.Id == id)
                {
                    return device;
                }
            }
            return null;
        }

        public HardwareDevice FindHardwareDeviceFromDeviceTypeId(DeviceTypeId devId)
        {
            // Unpacks the pair and hands it to the overload below.
            return FindHardwareDeviceFromDeviceTypeId(devId.DeviceType, devId.DeviceId);
        }

        /// <summary>
        /// Paging station types go through FindPagingStationByPagingStationId, so the type keeps
        /// the search within one list. An unknown type, or None, returns null.
        /// </summary>
        public HardwareDevice FindHardwareDeviceFromDeviceTypeId(DeviceType deviceType, byte id)
        {
            // Every model with a list here has a case, and NONE returns null explicitly. Any other
            // value reaches the final return null.
            switch (deviceType)
            {
                case DeviceType.DS4:
                case DeviceType.DS10:
                case DeviceType.WS4:
                case DeviceType.WS10:
                    return FindPagingStationByPagingStationId(id, deviceType);
                case DeviceType.VA2060:
                    return FindVA2060ById(id);
                case DeviceType.VA4030:
                    return FindVA4030ById(id);
                case DeviceType.VA8600:
                    return FindVA8600ById(id);
                case DeviceType.VA8150CV:
                    return FindVA8150CVById(id);
                case DeviceType.VA4300CV:
                    return FindVA4300CVById(id);
                case DeviceType.VO4:
                    return FindVO4ById(id);
                case DeviceType.VO4e:
                    return FindVO4eById(id);
                case DeviceType.WR1:
                    return FindWR1ById(id);
                case DeviceType.LSI:
                    return FindLSIById(id);
                case DeviceType.MS1:
                    return FindMS1ById(id);
                case DeviceType.VI6:
                    return FindVI6ById(id);
                case DeviceType.VI8:
                    return FindVI8ById(id);
                case DeviceType.ANC:
                    return FindANCById(id);
                case DeviceType.TTS1:
                    return FindTTS1ById(id);
                case DeviceType.GPIO1:
                    return FindGPIO1ById(id);
                case DeviceType.VoIP1:
                    return FindVoIP1ById(id);
                case DeviceType.POTS1:
                    return FindPOTS1ById(id);
                case DeviceType.NONE:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Returns the first handle with the given HandleId, or null when none matches.
        /// </summary>
        public ControlHandle FindControlHandleByHandleId(uint id)
        {
            // The loop breaks at the first match, so a later handle that shares the HandleId is
            // never returned.
            ControlHandle controlHandle = null;

            foreach (ControlHandle handle in ControlHandles)
            {
                if (handle.HandleId == id)
                {
                    controlHandle = handle;
                    break;
                }
            }

            return controlHandle;
        }

        /// <summary>
        /// Only VI6 and VI8 are handled. Any other device type, or an id with no device, returns
        /// null.
        /// </summary>
        public DeviceAudioInputChannel FindAudioInputChannel(DeviceType deviceType, byte id, int channelNumber)
        {
            // Only the first device with the Id is used. For example, channelNumber 3 reads
            // InputChannels[2], and a second VI6 sharing that Id is never reached.
            switch (deviceType)
            {
                case DeviceType.VI6:
                    foreach (VI6 vi6 in vi6s)
                    {
                        if (id == vi6.Id)
                        {
                            // The channel number is one-based. Channel 1 maps to index 0, and a
                            // channel number of 0 or one past the end throws from the indexer
                            // rather than returning null.
                            return vi6.InputChannels[channelNumber - 1];
                        }
                    }
                    break;
                case DeviceType.VI8:
                    foreach (VI8 vi8 in vi8s)
                    {
                        if (id == vi8.Id)
                        {
                            // Same one-based mapping for VI8 as for VI6 above.
                            return vi8.InputChannels[channelNumber - 1];
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Searches VI6 channels, then the single input of each paging station, then CobraNet
        /// background inputs, and returns the first match on bundle and bundle channel. VI8
        /// channels are not searched here, even though other lookups in this class include them.
        /// </summary>
        public IAudioInputChannel FindAudioInputChannelByBundle(UInt16 bundle, byte bundleChannel)
        {
            // Both Bundle and BundleChannel must match. For example, bundle 12 with channel 2
            // matches a VI6 channel only when both values agree on that same channel.
            foreach (VI6 vi6 in vi6s)
            {
                foreach (DeviceAudioInputChannel ic in vi6.InputChannels)
                {
                    if (ic.Bundle == bundle && ic.BundleChannel == bundleChannel)
                    {
                        return ic;
                    }
                }
            }
            // Each paging station has one InputChannel, so its bundle pair is compared directly.
            foreach (DS4 ds4 in this.DS4s)
            {
                if (ds4.InputChannel.Bundle == bundle && ds4.InputChannel.BundleChannel == bundleChannel)
                {
                    return ds4.InputChannel;
                }
            }
            foreach (DS10 ds10 in this.DS10s)
            {
                if (ds10.InputChannel.Bundle == bundle && ds10.InputChannel.BundleChannel == bundleChannel)
                {
                    return ds10.InputChannel;
                }
            }
            foreach (WS4 ws4 in this.WS4s)
            {
                if (ws4.InputChannel.Bundle == bundle && ws4.InputChannel.BundleChannel == bundleChannel)
                {
                    return ws4.InputChannel;
                }
            }
            foreach (WS10 ws10 in this.WS10s)
            {
                if (ws10.InputChannel.Bundle == bundle && ws10.InputChannel.BundleChannel == bundleChannel)
                {
                    return ws10.InputChannel;
                }
            }
            // CobraNet inputs are matched on the input's Bundle and then on the channel's
            // BundleChannel. A later input with the same bundle number is never reached once an
            // earlier input holds the channel.
            foreach (CobraNetBackgroundInput backgroundMusicInput in this.CobraNetBackgroundInputs)
            {
                if (backgroundMusicInput.Bundle == bundle)
                {
                    foreach (CobraNetAudioInputBundleChannel backgroundMusicInputChannel in backgroundMusicInput.InputChannels)
                    {
                        if (backgroundMusicInputChannel.BundleChannel == bundleChannel)
                        {
                            return backgroundMusicInputChannel;
                        }
                    }
                }
            }


            // If no device or CobraNet input owns the pair, bundle 0 with channel 1 resolves to a
            // new LocalAudioInputChannel built with a null argument. It is created on every call,
            // so callers get a new instance each time, and it is compared by reference, not by any
            // shared identity.
            if (bundle == 0 && bundleChannel == 1)
            {
                return new LocalAudioInputChannel(null);
            }

            return null;
        }

        /// <summary>
        /// The device variable declared in the VA2060 case is reused by the other amplifier cases.
        /// Only the VO4 and VO4e cases declare their own locals.
        /// </summary>
        public DeviceAudioOutputChannel FindAudioOutputChannel(DeviceType deviceType, byte id, int channel)
        {
            switch (deviceType)
            {
                case DeviceType.VA2060:
                    // The local is typed as NetworkedAmplifierProcessor, so each VA model's result
                    // can be stored in it and its OutputChannels read through that type.
                    NetworkedAmplifierProcessor device = FindVA2060ById(id);
                    if (device != null)
                    {
                        // The channel number is one-based here too: channel 1 is
                        // OutputChannels[0]. An out-of-range channel throws rather than returning
                        // null.
                        return device.OutputChannels[channel - 1];
                    }
                    break;
                case DeviceType.VA4030:
                    device = FindVA4030ById(id);
                    if (device != null)
                    {
                        return device.OutputChannels[channel - 1];
                    }
                    break;
                case DeviceType.VA8600:
                    device = FindVA8600ById(id);
                    if (device != null)
                    {
                        return device.OutputChannels[channel - 1];
                    }
                    break;
                case DeviceType.VA8150CV:
                    device = FindVA8150CVById(id);
                    if (device != null)
                    {
                        return device.OutputChannels[channel - 1];
                    }
                    break;
                case DeviceType.VA4300CV:
                    device = FindVA4300CVById(id);
                    if (device != null)
                    {
                        return device.OutputChannels[channel - 1];
                    }
                    break;
                case DeviceType.VO4:
                    // For example, channel 2 reads OutputChannels[1] on the first VO4 with that
                    // Id.
                    VO4 vo4 = FindVO4ById(id);
                    if (vo4 != null)
                    {
                        return vo4.OutputChannels[channel - 1];
                    }
                    break;
                case DeviceType.VO4e:
                    // The same one-based mapping applies to VO4e.
                    VO4e vo4e = FindVO4eById(id);
                    if (vo4e != null)
                    {
                        return vo4e.OutputChannels[channel - 1];
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Each wrapper returns the first device of its model with the Id, or null.
        /// </summary>
        public ANC FindANCById(byte id)
        {
            return FindHardwareDeviceById<ANC>(ancs, id);
        }

        public TTS1 FindTTS1ById(byte id)
        {
            return FindHardwareDeviceById<TTS1>(tts1s, id);
        }

        public VI6 FindVI6ById(byte id)
        {
            return FindHardwareDeviceById<VI6>(vi6s, id);
        }

        public VI8 FindVI8ById(byte id)
        {
            return FindHardwareDeviceById<VI8>(vi8s, id);
        }

        /// <summary>
        /// Private, so VoIP1 and POTS1 Id lookups are reached only through
        /// FindHardwareDeviceFromDeviceTypeId.
        /// </summary>
        private VoIP1 FindVoIP1ById(byte id)
        {
            return FindHardwareDeviceById<VoIP1>(voip1s, id);
        }

        private POTS1 FindPOTS1ById(byte id)
        {
            return FindHardwareDeviceById<POTS1>(pots1s, id);
        }

        public VO4 FindVO4ById(byte id)
        {
            return FindHardwareDeviceById<VO4>(vo4s, id);
        }

        public VO4e FindVO4eById(byte id)
        {
            return FindHardwareDeviceById<VO4e>(vo4es, id);
        }

        public VA2060 FindVA2060ById(byte id)
        {
            return FindHardwareDeviceById<VA2060>(va2060s, id);
        }

        public VA4030 FindVA4030ById(byte id)
        {
            return FindHardwareDeviceById<VA4030>(va4030s, id);
        }

        public VA8600 FindVA8600ById(byte id)
        {
            return FindHardwareDeviceById<VA8600>(va8600s, id);
        }

        public VA8150CV FindVA8150CVById(byte id)
        {
            return FindHardwareDeviceById<VA8150CV>(va8150cvs, id);
        }

        public VA4300CV FindVA4300CVById(byte id)
        {
            return FindHardwareDeviceById<VA4300CV>(va4300cvs, id);
        }

        public WR1 FindWR1ById(byte id)
        {
            return FindHardwareDeviceById<WR1>(wr1s, id);
        }

        public LSI FindLSIById(byte id)
        {
            return FindHardwareDeviceById<LSI>(lsis, id);
        }

        public MS1 FindMS1ById(byte id)
        {
            return FindHardwareDeviceById<MS1>(ms1s, id);
        }

        public GPIO1 FindGPIO1ById(byte id)
        {
            return FindHardwareDeviceById<GPIO1>(gpio1s, id);
        }

        /// <summary>
        /// Matches the byte Id within emergency zones, which are kept apart from the regular Zones
        /// list.
        /// </summary>
        public EmergencyZone FindEmergencyZoneById(byte id)
        {
            foreach (EmergencyZone zone in this.emergencyZones)
            {
                if (zone.Id == id)
                {
                    return zone;
                }
            }
            return null;
        }

        /// <summary>
        /// Results may repeat a device only through the MS1 and WR1 loops. The per-device break
        /// prevents repeats in the output-channel loops.
        /// </summary>
        public List<DeviceTypeId> FindAllDevicesInZone(Zone zone)
        {
            // A new list is built on each call. Its order is MS1 entries, then WR1, then VO4, then
            // primary amplifiers each followed by their secondary.
            List<DeviceTypeId> myList = new List<DeviceTypeId>();
            if (zone != null)
            {
                // Every MS1 is added for any non-null zone, whatever it is assigned to. A null
                // zone returns an empty list.
                foreach (MS1 ms1 in ms1s)
                {
                    myList.Add(ms1.GetDeviceTypeId());
                }
                // A WR1 is added when its Zone equals the zone given. A WR1 is one device with one
                // zone, so it can add at most one entry.
                foreach (WR1 wr1 in wr1s)
                {
                    if (wr1.Zone == zone)
                    {
                        myList.Add(wr1.GetDeviceTypeId());
                    }
                }
                // One matching output is enough; the break keeps each VO4 to a single entry.
                foreach (VO4 vo4 in vo4s)
                {
                    foreach (DeviceAudioOutputChannel oc in vo4.OutputChannels)
                    {
                        if (oc.Zone == zone)
                        {
                            myList.Add(vo4.GetDeviceTypeId());
                            break;
                        }
                    }
                }
                // Only primary amplifiers, those whose Primary is null, are walked. When a primary
                // feeds the zone, its Secondary is listed with it, so a secondary is never added
                // on its own. The break stops a device from being listed once per matching
                // channel. For example, a VO4 with three outputs in the zone adds one entry, not
                // three.
                foreach (NetworkedAmplifierProcessor amp in GetPrimaryNetworkedAmplifierProcessors())
                {
                    foreach (DeviceAudioOutputChannel oc in amp.OutputChannels)
                    {
                        if (oc.Zone == zone)
                        {
                            myList.Add(amp.GetDeviceTypeId());
                            // The secondary entry comes straight after its primary in the result.
                            if (amp.Secondary != null)
                            {
                                myList.Add(amp.Secondary.GetDeviceTypeId());
                            }
                            break;
                        }
                    }
                }
            }

            return myList;
        }

        /// <summary>
        /// Returns the first background input whose Bundle matches, or null when none does.
        /// </summary>
        public CobraNetBackgroundInput FindCobraNetBackgroundInputByBundleNumber(UInt16 bundleNumber)
        {
            // Searches by Bundle only; a channel within the input is not checked.
            foreach (CobraNetBackgroundInput bgInput in cobraNetBackgroundInputs)
            {
                if (bgInput.Bundle == bundleNumber)
                {
                    return bgInput;
                }
            }
            return null;
        }

        public NonTeltetiaBundle FindNonTeltetiaBundleByBundleNumber(UInt16 bundleNumber)
        {
            // Matches BundleNumber on non-Teltetia bundles, first match wins.
            foreach (NonTeltetiaBundle device in this.NonTeltetiaBundles)
            {
                if (device.BundleNumber == bundleNumber)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts the same four lists that PagingStations returns.
        /// </summary>
        public int GetPagingStationCount()
        {
            // The terms are summed in a different order from PagingStations, which does not change
            // the total.
            return ds4s.Count +
                    ds10s.Count +
                    ws10s.Count +
                    ws4s.Count;
        }

        /// <summary>
        /// Non-Teltetia devices are not included. Devices are listed grouped by model in a fixed
        /// order.
        /// </summary>
        public List<HardwareDevice> GetListOfAllDevices()
        {
            // Builds a new list on each call, in the order DS4, DS10, WS4, WS10, the VA models,
            // VO4, VO4e, WR1, LSI, MS1, VI6, VI8, ANC, TTS1, GPIO1, VoIP1, POTS1.
            List<HardwareDevice> devices = new List<HardwareDevice>();

            foreach (DS4 ds4 in ds4s)
            {
                devices.Add(ds4);
            }
            foreach (DS10 ds10 in ds10s)
            {
                devices.Add(ds10);
            }
            foreach (WS4 ws4 in ws4s)
            {
                devices.Add(ws4);
            }
            foreach (WS10 ws10 in ws10s)
            {
                devices.Add(ws10);
            }
            foreach (VA2060 vtwe in va2060s)
            {
                devices.Add(vtwe);
            }
            foreach (VA4030 vee in va4030s)
            {
                devices.Add(vee);
            }
            foreach (VA8600 vfe in va8600s)
            {
                devices.Add(vfe);
            }
            foreach (VA8150CV avp in va8150cvs)
            {
                devices.Add(avp);
            }
            foreach (VA4300CV aep in va4300cvs)
            {
                devices.Add(aep);
            }
            foreach (VO4 vo4 in vo4s)
            {
                devices.Add(vo4);
            }
            foreach (VO4e vo4e in vo4es)
            {
                devices.Add(vo4e);
            }
            foreach (WR1 wr1 in wr1s)
            {
                devices.Add(wr1);
            }
            foreach (LSI lsi in lsis)
            {
                devices.Add(lsi);
            }
            foreach (MS1 ms1 in ms1s)
            {
                devices.Add(ms1);
            }
            foreach (VI6 vi6 in vi6s)
            {
                devices.Add(vi6);
            }
            foreach (VI8 vi8 in vi8s)
            {
                devices.Add(vi8);
            }
            foreach (ANC anc in ancs)
            {
                devices.Add(anc);
            }
            foreach (TTS1 tts1 in tts1s)
            {
                devices.Add(tts1);
            }
            foreach (GPIO1 gpio in gpio1s)
            {
                devices.Add(gpio);
            }
            foreach (VoIP1 voip1 in voip1s)
            {
                devices.Add(voip1);
            }
            foreach (POTS1 pots1 in pots1s)
            {
                devices.Add(pots1);
            }

            return devices;
        }

        public List<IAudioInputChannel> GetListOfUserAudioInputChannels()
        {
            // User channels come only from VI6 devices, because the CobraNet and paging station
            // branches apply to other types.
            return GetAudioInputChannelsOfType(InputChannelType.User);
        }



        public List<PageCode> GetListOfIntraWorldPageCodes()
        {
            List<PageCode> intraWorldPageCodes = new List<PageCode>();

            // The flag is reset for each page code, so a result from one code never carries into
            // the next.
            bool isIntraWorld = false;
            foreach (PageCode pageCode in pageCodes)
            {
                isIntraWorld = false;
                // A page code goes in the result only if every zone it targets belongs to this
                // world. The flag is named the other way round: it is set true when a zone from
                // another world is found, and that excludes the page code. A page code with no
                // zones counts as intra-world.
                foreach (Zone zone in pageCode.Zones)
                {
                    if (zone.World != this)
                    {
                        isIntraWorld = true;
                        break;
                    }
                }

                // For example, a page code whose zones all report this World is added, while one
                // with a single zone from another world is left out.
                if (!isIntraWorld)
                {
                    intraWorldPageCodes.Add(pageCode);
                }
            }

            return intraWorldPageCodes;

        }

        public List<IAudioInputChannel> GetListOfBackgroundInputChannels()
        {
            // Background gives VI6 background channels followed by the active CobraNet background
            // channels.
            return GetAudioInputChannelsOfType(InputChannelType.Background);
        }

       /// <summary>
       /// Covers VI6 channels only, unlike GetListOfBackgroundInputChannels, which also adds active
       /// CobraNet background channels.
       /// </summary>
       public List<IAudioInputChannel> GetListOfVI6BackgroundInputChannels()
        {

            List<IAudioInputChannel> inputChannelList = new List<IAudioInputChannel>();
            foreach (VI6 vi6 in this.VI6s)
            {
                foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                {
                    if (inputChannel.InputChannelType == InputChannelType.Background)
                    {
                        inputChannelList.Add(inputChannel); 
                    }
                }
            }

            return inputChannelList;
        }

        /// <summary>
        /// The channels collected depend on the type. VI6 channels of any type are matched by
        /// InputChannelType. CobraNet channels are added only for Background, and only when Active.
        /// Paging station microphones are added for Paging without checking their
        /// InputChannelType.
        /// </summary>
        private List<IAudioInputChannel> GetAudioInputChannelsOfType(InputChannelType type)
        {
            // VI8 channels are never collected by this method, whatever the type.
            List<IAudioInputChannel> inputChannelList = new List<IAudioInputChannel>();

            // VI-6 devices
            foreach (VI6 vi6 in vi6s)
            {
                foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                {
                    // This VI6 pass runs for every type, so VI6 channels come first in each
                    // result.
                    if (inputChannel.InputChannelType == type)
                    {
                        inputChannelList.Add(inputChannel); 
                    }
                }
            }

            // CobraNet Bundles
            if (type == InputChannelType.Background)
            {
                // Inactive CobraNet channels are left out here, although
                // FindCobraNetAudioInputChannelByPrimaryKey still finds them by key.
                foreach (CobraNetBackgroundInput bgInput in this.CobraNetBackgroundInputs)
                {
                    foreach (CobraNetAudioInputBundleChannel inputChannel in bgInput.InputChannels)
                    {
                        if (inputChannel.InputChannelType == type && inputChannel.Active)
                        {
                            inputChannelList.Add(inputChannel); 
                        }
                    }
                }
            }

            // Local Devices
            if (type == InputChannelType.Paging)
            {
                // For example, with one VI6 channel typed Paging and two DS4 stations, the Paging
                // result holds three entries, with the VI6 channel first.
                foreach (DS4 pagingStation in this.DS4s)
                {
                    inputChannelList.Add(pagingStation.InputChannel); 
                }
                foreach (DS10 pagingStation in this.DS10s)
                {
                    inputChannelList.Add(pagingStation.InputChannel); 
                }
                foreach (WS4 pagingStation in this.WS4s)
                {
                    inputChannelList.Add(pagingStation.InputChannel); 
                }
                foreach (WS10 pagingStation in this.WS10s)
                {
                    inputChannelList.Add(pagingStation.InputChannel); 
                }
            }

            return inputChannelList;
        }

        public List<NetworkedAmplifierProcessor> GetNetworkedAmplifierProcessors()
        {
            // This public overload includes VO4e units.
            return GetNetworkedAmplifierProcessors(true);
        }

        public List<NetworkedAmplifierProcessor> GetAmplifiers()
        {
            // Returns only the VA models, primaries and secondaries alike; VO4e units are left
            // out.
            return GetNetworkedAmplifierProcessors(false);
        }

        /// <summary>
        /// A primary is any unit whose Primary is null. This covers every VA model and the VO4e,
        /// but not the plain VO4, whose channels FindAllDevicesInZone walks separately.
        /// </summary>
        public List<NetworkedAmplifierProcessor> GetPrimaryNetworkedAmplifierProcessors()
        {
            // Order is VA2060, VA4030, VA8600, VA8150CV, VA4300CV, VO4e. Secondaries are left out,
            // since FindAllDevicesInZone adds them through their primary.
            List<NetworkedAmplifierProcessor> mb30s = new List<NetworkedAmplifierProcessor>();
            mb30s.AddRange(this.GetListOfPrimaryVA2060s());
            mb30s.AddRange(this.GetListOfPrimaryVA4030s());
            mb30s.AddRange(this.GetListOfPrimaryVA8600s());
            mb30s.AddRange(this.GetListOfPrimaryVA8150CVs());
            mb30s.AddRange(this.GetListOfPrimaryVA4300CVs());
            mb30s.AddRange(this.GetListOfPrimaryVO4es());
            return mb30s;
        }

        /// <summary>
        /// VO4e units count as networked amplifier processors only when requested. GetAmplifiers
        /// leaves them out, while the key and DeviceTypeId lookups include them.
        /// </summary>
        private List<NetworkedAmplifierProcessor> GetNetworkedAmplifierProcessors(bool includeVo4eDevices)
        {
            // Each model list's ToArray result is appended in model order, so the result order is
            // fixed for a given configuration.
            List<NetworkedAmplifierProcessor> amps = new List<NetworkedAmplifierProcessor>();
            amps.AddRange(this.VA2060s.ToArray());
            amps.AddRange(this.VA4030s.ToArray());
            amps.AddRange(this.VA8600s.ToArray());
            amps.AddRange(this.VA8150CVs.ToArray());
            amps.AddRange(this.VA4300CVs.ToArray());
            if (includeVo4eDevices)
            {
                amps.AddRange(this.VO4es.ToArray());
            }
            return amps;
        }

        /// <summary>
        /// Only WS4 and WS10 stations are checked. DS models are never emergency stations here.
        /// </summary>
        public List<PagingStation> GetEmergencyPagingStations()
        {
            // The WS4 stations come first, then the WS10 stations, in the order of their lists.
            List<PagingStation> stationList = new List<PagingStation>();
            foreach (WS4 device in this.WS4s)
            {
                if (device.IsEmergencyPagingStation)
                {
                    stationList.Add(device);
                }
            }
            foreach (WS10 device in this.WS10s)
            {
                if (device.IsEmergencyPagingStation)
                {
                    stationList.Add(device);
                }
            }
            return stationList;
        }

        /// <summary>
        /// These helpers return arrays so GetPrimaryNetworkedAmplifierProcessors can append them
        /// with AddRange.
        /// </summary>
        private VA2060[] GetListOfPrimaryVA2060s()
        {
            List<VA2060> deviceList = new List<VA2060>();
            foreach (VA2060 device in this.VA2060s)
            {
                if (device.Primary == null)
                {
                    deviceList.Add(device);
                }
            }
            return deviceList.ToArray();
        }

        private VA4030[] GetListOfPrimaryVA4030s()
        {
            List<VA4030> deviceList = new List<VA4030>();
            foreach (VA4030 device in this.VA4030s)
            {
                if (device.Primary == null)
                {
                    deviceList.Add(device);
                }
            }
            return deviceList.ToArray();
        }

        private VA8600[] GetListOfPrimaryVA8600s()
        {
            List<VA8600> deviceList = new List<VA8600>();
            foreach (VA8600 device in this.VA8600s)
            {
                if (device.Primary == null)
                {
                    deviceList.Add(device);
                }
            }
            return deviceList.ToArray();
        }

        private VA8150CV[] GetListOfPrimaryVA8150CVs()
        {
            List<VA8150CV> deviceList = new List<VA8150CV>();
            foreach (VA8150CV device in this.VA8150CVs)
            {
                if (device.Primary == null)
                {
                    deviceList.Add(device);
                }
            }
            return deviceList.ToArray();
        }

        private VA4300CV[] GetListOfPrimaryVA4300CVs()
        {
            List<VA4300CV> deviceList = new List<VA4300CV>();
            foreach (VA4300CV device in this.VA4300CVs)
            {
                if (device.Primary == null)
                {
                    deviceList.Add(device);
                }
            }
            return deviceList.ToArray();
        }


        /// <summary>
        /// Public, unlike the VA helpers, but it applies the same Primary == null test.
        /// </summary>
        public VO4e[] GetListOfPrimaryVO4es()
        {
            List<VO4e> deviceList = new List<VO4e>();
            foreach (VO4e device in this.VO4es)
            {
                if (device.Primary == null)
                {
                    deviceList.Add(device);
                }
            }
            return deviceList.ToArray();
        }

        /// <summary>
        /// Returns the bundle numbers in list order, duplicates included.
        /// </summary>
        public List<UInt16> GetListOfNonTeltetiaBundleNumbers()
        {
            // A new list on each call. For example, bundles 5, 7 and 5 give [5, 7, 5].
            List<UInt16> bundleNumbers = new List<UInt16>();

            foreach (NonTeltetiaBundle bundle in this.NonTeltetiaBundles)
            {
                bundleNumbers.Add(bundle.BundleNumber);
            }

            return bundleNumbers;
        }

 

        /// <summary>
        /// Uses Name from the base entity, so it returns null when Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name; 
        }

     

        #region Unit Testing Helper Methods

        /// <summary>
        /// Both overloads compare this world's scheduler flag and schedule events with a schedule
        /// received from the network. When the proxy is null, the one-argument overload passes
        /// false as the enabled flag. So a null proxy matches only when the local scheduler is
        /// disabled and the local event list is empty.
        /// </summary>
        public bool DoesScheduleMatchXmlProxy(ScheduleXMLProxy networkScheduleXMLProxy)
        {
            // A non-null proxy supplies its own SchedulerEnabled, which the two-argument overload
            // then checks.
            if (networkScheduleXMLProxy != null)
                return DoesScheduleMatchXmlProxy(networkScheduleXMLProxy, networkScheduleXMLProxy.SchedulerEnabled);
            return DoesScheduleMatchXmlProxy(networkScheduleXMLProxy, false);
        }

        /// <summary>
        /// The enabled flags are checked first, so a difference there returns false even when the
        /// event lists agree. A null proxy matches only an empty local event list.
        /// </summary>
        public bool DoesScheduleMatchXmlProxy(ScheduleXMLProxy networkScheduleXMLProxy, bool proxySchedulerEnabled)
        {
            // The flag is compared before the null check, so even a null proxy fails when the
            // flags differ.
            if (proxySchedulerEnabled != this.scheduleEnabled)
            {
                return false;
            }

            // A null proxy with local events falls through to the final false.
            if (networkScheduleXMLProxy == null)
            {
                if (this.scheduleEvents.Count == 0)
                {
                    return true;
                }
            }
            else
            {
                // The match is set-like. Counts must be equal, and every proxy event must find
                // some local event that IsTheSameAs accepts. The local side is not checked against
                // the proxy side, so duplicates can hide a difference. For example, proxy events
                // {A, A} against local events {A, B} give 2 == 2 and both A's are found, so the
                // result is true.
                if (this.scheduleEvents.Count == networkScheduleXMLProxy.ScheduleEvents.Count)
                {
                    foreach (ScheduleEventXmlProxy scheduleEventProxy in networkScheduleXMLProxy.ScheduleEvents)
                    {
                        bool found = false;
                        foreach (ScheduleEvent scheduleEvent in this.scheduleEvents)
                        {
                            // IsTheSameAs is called on the proxy event with the local event as its
                            // argument, so the rules for what counts as the same belong to the
                            // proxy type.
                            if (scheduleEventProxy.IsTheSameAs(scheduleEvent))
                            {
                                found = true;
                                break;
                            }
                        }

                        // The first proxy event with no local counterpart ends the comparison. The
                        // remaining proxy events are not checked.
                        if (!found)
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            // Reached when the counts differ, or when the proxy is null and local events exist.
            return false;
        }

        #endregion Unit Testing Helper Methods
    }
}
