/*
 * Holds the settings of one message server unit as a plain property bag: playback channel count, a
 * control address, eight bundle numbers, preamble and PIN group lists, VoIP, live interworld
 * paging, email, digital signage and RS-232 settings. Identity, ToString and the type-and-id
 * display string come from HardwareDevice, fed by the constant DeviceType and by
 * GetDeviceTypeString, which picks one of two resource names from isExtendedHardware. Because the
 * family is Processor, the inherited SupportsEmergency skips both its Input and Output branches
 * and returns false. No setter checks its value, so every rule about ranges or consistency lies
 * with the callers.
 */
using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Serializable message server model. Every collection and sub-config is created in the
    /// constructor, so a freshly built MS1 never holds null for them; only the LAN4 addresses start
    /// null.
    /// </summary>
    [Serializable]
    public class MS1 : HardwareDevice
    {
        /// <summary>
        /// Plain int with no range check, so zero or negative counts are stored exactly as given.
        /// </summary>
        private int numberOfPlaybackChannels;

        /// <summary>
        /// Starts as IPAddress.Any, not null, so reading it on a fresh instance always yields an
        /// address object, unlike the three LAN4 addresses; the setter still stores null if given
        /// it.
        /// </summary>
        private IPAddress controlIPAddress = IPAddress.Any;

        /// <summary>
        /// The eight bundle values are independent ushort fields, each 0 to 65535; nothing in this
        /// class checks their order, uniqueness or whether later ones are set.
        /// </summary>
        private ushort baseBundle;

        private ushort bundle2;

        private ushort bundle3;

        private ushort bundle4;

        private ushort bundle5;

        private ushort bundle6;

        private ushort bundle7;

        private ushort bundle8;

        /// <summary>
        /// Read-only through Preambles; callers edit the contents, and the list instance itself
        /// stays the one created in the constructor.
        /// </summary>
        private SortedPreambleList preambles;

        private BaseList<PinGroup> pinGroups;

        private VoIPConfig voipConfig;

        private BaseList<VoicePrompt> voipPrompts;

        private VoIPConfigFile voipConfigFile;

        /// <summary>
        /// Stored apart from the VoIP objects; setting it false leaves voipConfig, the prompts,
        /// routes and extensions untouched, and setting it true creates nothing.
        /// </summary>
        private bool voipEnabled;

        private BaseList<VoIPRoute> voIPRoutes;

        private BaseList<VoIPExtension> voIPExtensions;

        /// <summary>
        /// Nothing here links this flag to the LAN4 addresses; they stay null until assigned
        /// whatever this flag holds.
        /// </summary>
        private bool useDedicatedLiveInterworldPagingPort;

        /// <summary>
        /// No initializer and no constructor assignment, so this and the other two LAN4 addresses
        /// are null on a new instance and readers must handle null.
        /// </summary>
        private IPAddress lan4IPAddress;

        private IPAddress lan4GatewayIPAddress;

        private IPAddress lan4SubNetMaskIPAddress;

        private LiveInterworldPagingConfigFile liveInterworldPagingConfigFile;

        private AdvancedLiveInterworldPagingConfig advancedLiveInterworldPagingConfig;

        private EmailConfig emailConfig;

        private DigitalSignageConfigFile digitalSignageConfigFile;

        /// <summary>
        /// The RS-232 settings and config file objects exist from construction even while this flag
        /// is false, so the flag alone decides whether they are meant to apply.
        /// </summary>
        private bool rs232Enabled;

        private SerialCommunication rs232Settings;

        private RS232ConfigFile rs232ConfigFile;

        /// <summary>
        /// Holds default(PreambleMode) until a caller sets it; the constructor does not choose a
        /// mode.
        /// </summary>
        private PreambleMode preambleMode;

        /// <summary>
        /// False by default, so a new instance reports Resources.IdMS1 from GetDeviceTypeString
        /// until this is set.
        /// </summary>
        private bool isExtendedHardware;

        public PreambleMode PreambleMode
        {
            get
            {
                return preambleMode;
            }

            set
            {
                preambleMode = value;
            }
        }
        public bool RS232Enabled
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
        public SerialCommunication RS232Settings
        {
            get
            {
                return rs232Settings;
            }

            set
            {
                rs232Settings = value;
            }
        }
        public RS232ConfigFile RS232ConfigFile
        {
            get
            {
                return rs232ConfigFile;
            }

            set
            {
                rs232ConfigFile = value;
            }
        }
        public int NumberOfPlaybackChannels
        {
            get
            {
                return numberOfPlaybackChannels;
            }
            set
            {
                numberOfPlaybackChannels = value;
            }
        }

        /// <summary>
        /// Assigning null here replaces the IPAddress.Any start value, so code reading this
        /// property cannot rely on it being non-null after any caller has set it.
        /// </summary>
        public IPAddress ControlIPAddress
        {
            get
            {
                return controlIPAddress;
            }

            set
            {
                controlIPAddress = value;
            }
        }

        public ushort BaseBundle
        {
            get
            {
                return baseBundle;
            }

            set
            {
                baseBundle = value;
            }
        }

        public ushort Bundle2
        {
            get
            {
                return bundle2;
            }

            set
            {
                bundle2 = value;
            }
        }

        public ushort Bundle3
        {
            get
            {
                return bundle3;
            }

            set
            {
                bundle3 = value;
            }
        }

        public ushort Bundle4
        {
            get
            {
                return bundle4;
            }

            set
            {
                bundle4 = value;
            }
        }

        public ushort Bundle5
        {
            get
            {
                return bundle5;
            }

            set
            {
                bundle5 = value;
            }
        }

        public ushort Bundle6
        {
            get
            {
                return bundle6;
            }

            set
            {
                bundle6 = value;
            }
        }

        public ushort Bundle7
        {
            get
            {
                return bundle7;
            }

            set
            {
                bundle7 = value;
            }
        }

        public ushort Bundle8
        {
            get
            {
                return bundle8;
            }

            set
            {
                bundle8 = value;
            }
        }

        /// <summary>
        /// Fixed at MS1 for both hardware variants, so an extended and a standard unit with the
        /// same Id produce equal DeviceTypeId values and the same ToString text; only the display
        /// name tells them apart.
        /// </summary>
        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.MS1;
            }
        }
        /// <summary>
        /// Processor matches neither the Input nor the Output branch of
        /// HardwareDevice.SupportsEmergency, so an MS1 reaches its final return false.
        /// </summary>
        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Processor;
        }

        public SortedPreambleList Preambles
        {
            get
            {
                return preambles;
            }
        }

        public bool IsExtendedHardware
        {
            get
            {
                return isExtendedHardware;
            }
            set
            {
                isExtendedHardware = value;
            }
        }

        public BaseList<PinGroup> PinGroups
        {
            get
            {
                return pinGroups;
            }
            // Unlike VoIPRoutes, this list can be swapped; code holding the old instance keeps
            // editing a list the device no longer returns.
            set
            {
                pinGroups = value;
            }
        }

        public VoIPConfig Voip
        {
            get
            {
                return voipConfig;
            }
            // Replacing or nulling the VoIP config does not touch VoipEnabled, the prompts, routes
            // or extensions, which are kept in their own fields.
            set
            {
                voipConfig = value;
            }
        }

        public BaseList<VoicePrompt> VoIPPrompts
        {
            get
            {
                return voipPrompts;
            }
            set
            {
                voipPrompts = value;
            }
        }

        public VoIPConfigFile VoIPConfigFile
        {
            get
            {
                return voipConfigFile;
            }
            set
            {
                voipConfigFile = value;
            }
        }

        public bool VoipEnabled
        {
            get
            {
                return voipEnabled;
            }
            set
            {
                voipEnabled = value;
            }
        }

        /// <summary>
        /// No setter: the route list is fixed at construction, so other code can keep a reference
        /// to it and still see later edits.
        /// </summary>
        public BaseList<VoIPRoute> VoIPRoutes
        {
            get
            {
                return voIPRoutes;
            }
        }

        /// <summary>
        /// No setter, for the same reason as VoIPRoutes.
        /// </summary>
        public BaseList<VoIPExtension> VoIPExtensions
        {
            get
            {
                return voIPExtensions;
            }
        }

        public DigitalSignageConfigFile DigitalSignageConfigFile
        {
            get
            {
                return digitalSignageConfigFile;
            }
            set
            {
                digitalSignageConfigFile = value;
            }
        }

        /// <summary>
        /// Get-only; the email settings object is created once in the constructor and can only be
        /// changed in place.
        /// </summary>
        public EmailConfig Email
        {
            get
            {
                return emailConfig;
            }

        }

        public bool UseDedicatedLiveInterworldPagingPort
        {
            get
            {
                return useDedicatedLiveInterworldPagingPort;
            }
            set
            {
                useDedicatedLiveInterworldPagingPort = value;
            }
        }

        public IPAddress Lan4IPAddress
        {
            get
            {
                return lan4IPAddress;
            }
            set
            {
                lan4IPAddress = value;
            }
        }

        public IPAddress Lan4GatewayIPAddress
        {
            get
            {
                return lan4GatewayIPAddress;
            }
            set
            {
                lan4GatewayIPAddress = value;
            }
        }

        public IPAddress Lan4SubNetMaskIPAddress
        {
            get
            {
                return lan4SubNetMaskIPAddress;
            }
            set
            {
                lan4SubNetMaskIPAddress = value;
            }
        }

        /// <summary>
        /// Get-only; the instance from the constructor is the one that is always returned.
        /// </summary>
        public LiveInterworldPagingConfigFile LiveInterworldPagingConfigFile
        {
            get
            {
                return liveInterworldPagingConfigFile;
            }
        }

        public AdvancedLiveInterworldPagingConfig AdvancedLiveInterworldPagingConfig
        {
            get
            {
                return advancedLiveInterworldPagingConfig;
            }
            set
            {
                advancedLiveInterworldPagingConfig = value;
            }
        }

        /// <summary>
        /// Every list and config object is built here. Several of them have no setter, so this is
        /// the only place they can be assigned, and removing any of these lines leaves that
        /// property null.
        /// </summary>
        public MS1()
        {
            // The assignments do not depend on one another, so their order has no effect; with
            // formatter-based serialization this constructor is not run when an instance is read
            // back, and fields then hold whatever was stored.
            voipConfig = new VoIPConfig();
            voIPExtensions = new BaseList<VoIPExtension>();
            voIPRoutes = new BaseList<VoIPRoute>();
            emailConfig = new EmailConfig();
            liveInterworldPagingConfigFile = new LiveInterworldPagingConfigFile();
            advancedLiveInterworldPagingConfig = new AdvancedLiveInterworldPagingConfig();
            preambles = new SortedPreambleList();
            pinGroups = new BaseList<PinGroup>();
            // The setters on PinGroups, VoIPPrompts and the other settable members accept null, so
            // the non-null state here holds only until a caller replaces a value.
            voipPrompts = new BaseList<VoicePrompt>();
            // The VoIP config file and signage config file both have setters, so like the prompts
            // they can later be replaced or set to null.
            voipConfigFile = new VoIPConfigFile();
            digitalSignageConfigFile = new DigitalSignageConfigFile();
            // Both RS-232 objects are created even though rs232Enabled stays false, so the RS232
            // properties return objects on a new instance.
            rs232Settings = new SerialCommunication();
            rs232ConfigFile = new RS232ConfigFile();
        }

        /// <summary>
        /// The extended flag only changes the display name; DeviceType stays MS1 either way.
        /// </summary>
        public override string GetDeviceTypeString()
        {
            // Example: after IsExtendedHardware = true, GetDeviceTypeAndIdDisplayString starts
            // with the IdMS1e text; setting it back to false switches to IdMS1 with no other state
            // changed.
            if (isExtendedHardware)
                return Resources.IdMS1e;
            else
                return Resources.IdMS1;
        }
    }

}
