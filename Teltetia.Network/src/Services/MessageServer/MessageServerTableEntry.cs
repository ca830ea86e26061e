/*
 * Holds the mutable state for one message server in a world. It records the server's device id and
 * control IP address, the config id last recorded for it, and flags for discovery, interrogation
 * and presence in the GUI. It also keeps the version info of each config list and a list of
 * remote-world block GUIDs. Every member is a plain get/set pair with no validation or locking, so
 * any change made by a caller is stored exactly as given.
 */
namespace Teltetia.Network.Services.MessageServer
{
    using System.Net;
    using System.Collections.Generic;

    using Teltetia.Devices;
    using Teltetia.Network.Config;

    /// <summary>
    /// This class is a table entry in the MessageServerService.
    /// Each entry tracks one MS and the latest version of its
    /// configuration that we know.
    /// </summary>
    internal class MessageServerTableEntry
    {
        // Data
        private byte _world;
        private DeviceTypeId _ms1;
        private IPAddress _controlIP;
        private ConfigId _configId;
        /// <summary>
        /// The four flags start false, and each version info field starts null until it is
        /// assigned.
        /// </summary>
        private bool _hasBeenInterrogated;
        private bool _hasBeenDiscovered;
        private bool _isBeingDiscovered;
        private bool _isPresentInGUI;
        private VTPUserListVersionInfo _etapUserListVersionInfo;
        private TTSSequenceListVersionInfo _ttsSequenceListVersionInfo;
        private VoIPConfigVersionInfo _voipPromptListVersionInfo;
        private ScheduleVersionInfo _scheduleVersionInfo;
        private EmailNotificationConfigVersionInfo _emailNotificationVersionInfo;
        private VTPAudioFileListVersionInfo _vtpAudioFileListVersionInfo;
        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null.
        /// </summary>
        private List<ConfigBlockGUIDStructure> _remoteWorldGUIDList = new List<ConfigBlockGUIDStructure>();

        public MessageServerTableEntry(byte world, DeviceTypeId ms1, IPAddress ip)
        {
            World = world;
            MS1 = ms1;
            ControlIP = ip;
        }

        /// <summary>
        /// ControlIP stays null with this constructor until it is set.
        /// </summary>
        public MessageServerTableEntry(byte world, DeviceTypeId ms1)
        {
            World = world;
            MS1 = ms1;
        }

        public IPAddress ControlIP
        {
            get { return _controlIP; }
            set { _controlIP = value; }
        }

        public DeviceTypeId MS1
        {
            get { return _ms1; }
            set { _ms1 = value; }
        }

        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }

        public ConfigId ConfigId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        public bool HasBeenInterrogated
        {
            get { return _hasBeenInterrogated; }
            set { _hasBeenInterrogated = value; }
        }

        public bool IsPresentInGUI
        {
            get { return _isPresentInGUI; }
            set { _isPresentInGUI = value; }
        }

        public bool HasBeenDiscovered
        {
            get { return _hasBeenDiscovered; }
            set { _hasBeenDiscovered = value; }
        }

        public bool IsBeingDiscovered
        {
            get { return _isBeingDiscovered; }
            set { _isBeingDiscovered = value; }
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that adds to the result changes this entry's
        /// list.
        /// </summary>
        public List<ConfigBlockGUIDStructure> RemoteWorldGUIDList
        {
            get { return _remoteWorldGUIDList; }
            set { _remoteWorldGUIDList = value; }
        }

        /// <summary>
        /// Backed by _etapUserListVersionInfo; both names refer to the same stored value.
        /// </summary>
        public VTPUserListVersionInfo VTPUserListVersionInfo
        {
            get { return _etapUserListVersionInfo; }
            set { _etapUserListVersionInfo = value; }
        }

        public TTSSequenceListVersionInfo TTSSequenceListVersionInfo
        {
            get { return _ttsSequenceListVersionInfo; }
            set { _ttsSequenceListVersionInfo = value; }
        }

        public VTPAudioFileListVersionInfo VTPAudioFileListVersionInfo
        {
            get { return _vtpAudioFileListVersionInfo; }
            set { _vtpAudioFileListVersionInfo = value; }
        }


        /// <summary>
        /// Typed as VoIPConfigVersionInfo and backed by _voipPromptListVersionInfo.
        /// </summary>
        public VoIPConfigVersionInfo VOIPPromptListVersionInfo
        {
            get { return _voipPromptListVersionInfo; }
            set { _voipPromptListVersionInfo = value; }
        }

        public ScheduleVersionInfo ScheduleVersionInfo
        {
            get { return _scheduleVersionInfo; }
            set { _scheduleVersionInfo = value; }
        }

        public EmailNotificationConfigVersionInfo EmailNotificationConfigVersionInfo
        {
            get { return _emailNotificationVersionInfo; }
            set { _emailNotificationVersionInfo = value; }
        }
    }
}
