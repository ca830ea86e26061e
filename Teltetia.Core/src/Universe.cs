using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Knows about all the worlds within the universe. 
    /// </summary>
    [Serializable]
    public sealed class Universe : UniverseEntity
    {
        /// <summary>
        /// Info about the project
        /// </summary>
        private ProjectInfo projectInfo;

        /// <summary>
        /// Longest a Live page can last before automically canceling.
        /// </summary>
        private int maxLivePageLength;

        /// <summary>
        /// Time the caller has to cancle form hearing the intro before
        /// the page is actually made.
        /// </summary>
        private int cancelDelay;

        /// <summary>
        /// Maximum time a live page can be stored
        /// </summary>
        private Int32 storeDuration;

        /// <summary>
        /// Maximum time a live page can be stored on MS1
        /// </summary>
        private Int32 ms1StoreDuration;

        /// <summary>
        /// Long a world should be locked out after a live page for.
        /// </summary>
        private ushort pagingStationLockoutDuration;

        /// <summary>
        /// Starts as an empty string instead of null, so the description can be read before it is
        /// set.
        /// </summary>
        private string description = String.Empty;

        /// <summary>
        /// Does a paging from a higher priority device interupt a page form
        /// a lower priority device?
        /// </summary>
        private bool priorityInteruption;

        /// <summary>
        /// Will an emergency page force override any other page?
        /// </summary>
        private bool emergencyInteruption;

        /// <summary>
        /// Read and written only through EngagedArbitration.
        /// </summary>
        private bool engagedArbitration;

        /// <summary>
        /// Time based on seconds or tenths of a second?
        /// </summary>
        private bool secondAccurateSchedulingEnabled;

        private bool enabledLiveStreamInterWorldPaging;

        /// <summary>
        /// Default of 6 with weekendDay2 at 0 fits DayOfWeek numbering, where 6 is Saturday and 0
        /// is Sunday. Nothing here checks the range.
        /// </summary>
        private int weekendDay1 = 6;

        private int weekendDay2;

        /// <summary>
        /// Device on which project was created
        /// </summary>
        private uint sourceMachine;

        /// <summary>
        /// When the project was created.
        /// </summary>
        private DateTime creationDate;

        /// <summary>
        /// Network quality specific.
        /// </summary>
        private LinkQuality defaultUplinkQuality;

        /// <summary>
        /// Network quality specific.
        /// </summary>
        private LinkQuality defaultDownlinkQuality;

        /// <summary>
        /// Network quality specific.
        /// </summary>
        private LinkQuality defaultLinkQuality;

        /// <summary>
        /// Enable embedded FTP server
        /// </summary>
        private bool enableFtp;

        /// <summary>
        /// Enable anonymous user for embedded FTP server
        /// </summary>
        private bool enableFtpAnonymousUser;

        /// <summary>
        /// List of worlds in the universe.
        /// </summary>
        private SortedWorldList worlds;

        /// <summary>
        /// Audio files for the universe
        /// </summary>
        private AudioFileCollection audioFiles;

        /// <summary>
        /// A separate list from vtpUserList; the two are kept and serialized independently.
        /// </summary>
        private BaseList<VTPUser> vtpUsers;

        private BaseList<PinGroup> pinGroups;

        /// <summary>
        /// Users that are used to login for VTP for this system
        /// </summary>
        private VTPUserList vtpUserList;

        /// <summary>
        /// TTS Voices from 3rd party Text to Speech providers.
        /// </summary>
        SortedTTSVoiceList ttsVoices;

        /// <summary>
        /// Plain flags that this class never sets itself; outside code is responsible for raising
        /// and clearing them.
        /// </summary>
        private bool configChangeMade;

        private bool liveControlChangeMade;

        private bool systemPasswordEnabled;

        /// <summary>
        /// Last Config that was created for this Universe... The config used last time
        /// this universe was compiled into a project and sent to one or more amplifiers.
        /// </summary>
        [NonSerialized]
        private LastCompiledConfig lastCompiledConfig;

        /// <summary>
        /// Only stored here; no comparison against device priorities happens in this class.
        /// </summary>
        private byte emergencyPriorityThreshold;

        private SortedPreambleList preambles;

        public LinkQuality DefaultUplinkQuality
        {
            get
            {
                return defaultUplinkQuality;
            }
            set
            {
                defaultUplinkQuality = value;
            }
        }

        public LinkQuality DefaultDownlinkQuality
        {
            get
            {
                return defaultDownlinkQuality;
            }
            set
            {
                defaultDownlinkQuality = value;
            }
        }

        public LinkQuality DefaultLinkQuality
        {
            get
            {
                return defaultLinkQuality;
            }
            set
            {
                defaultLinkQuality = value;
            }
        }


        public ProjectInfo ProjectInfo
        {
            get
            {
                return projectInfo;
            }
            set
            {
                projectInfo = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public bool EnabledLiveStreamInterWorldPaging
        {
            get
            {
                return enabledLiveStreamInterWorldPaging;
            }
            set
            {
                enabledLiveStreamInterWorldPaging = value;
            }
        }

        public int WeekendDay1
        {
            get { return weekendDay1; }
            set { weekendDay1 = value; }
        }

        public int WeekendDay2
        {
            get { return weekendDay2; }
            set { weekendDay2 = value; }
        }

        public bool SecondAccurateSchedulingEnabled
        {
            get
            {
                return secondAccurateSchedulingEnabled;
            }
            set
            {
                secondAccurateSchedulingEnabled = value;
            }
        }

        /// <summary>
        /// Number of seconds a world should be looced after a live page.
        /// </summary>
        public ushort PagingStationLockoutDuration
        {
            get { return pagingStationLockoutDuration; }
            set { pagingStationLockoutDuration = value; }
        }
        
        /// <summary>
        /// Returns the worlds int he universe
        /// </summary>
        public SortedWorldList Worlds
        {
            get
            {
                return worlds;
            }
        }

        public SortedPreambleList Preambles
        {
            get
            {
                return preambles;
            }
        }

        /// <summary>
        /// Audio files for the universe
        /// </summary>
        public AudioFileCollection AudioFiles
        {
            get
            {
                return audioFiles;
            }
        }

        public SortedTTSVoiceList TTSVoices
        {
            get
            {
                return ttsVoices;
            }
        }

        public BaseList<PinGroup> PinGroups
        {
            get
            {
                return pinGroups;
            }
        }

        public BaseList<VTPUser> VTPUsers
        {
            get
            {
                return vtpUsers;
            }
        }

        public VTPUserList VTPUserList
        {
            get
            {
                return vtpUserList;
            }
            set
            {
                vtpUserList = value;
            }
        }

        public LastCompiledConfig LastConfig
        {
            get
            {
                return lastCompiledConfig;
            }
            set
            {
                lastCompiledConfig = value;
            }
        }

        public int MaxPageLength
        {
            get
            {
                return maxLivePageLength;
            }
            set
            {
                maxLivePageLength = value;
            }
        }

        public bool PriorityInteruption
        {
            get
            {
                return priorityInteruption;
            }
            set
            {
                priorityInteruption = value;
            }
        }

        public bool EmergencyInteruption
        {
            get
            {
                return emergencyInteruption;
            }
            set
            {
                emergencyInteruption = value;
            }
        }

        public bool EngagedArbitration
        {
            get
            {
                return engagedArbitration;
            }
            set
            {
                engagedArbitration = value;
            }
        }

        public int CancelDelay
        {
            get
            {
                return cancelDelay;
            }
            set
            {
                cancelDelay = value;
            }
        }

        public int StoreDuration
        {
            get
            {
                return storeDuration;
            }
            set
            {
                storeDuration = value;
            }
        }

        public int MS1StoreDuration
        {
            get
            {
                return ms1StoreDuration;
            }
            set
            {
                ms1StoreDuration = value;
            }
        }

        public uint SourceMachine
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

        public DateTime ProjectCreationTime
        {
            get
            {
                return creationDate;
            }
            set
            {
                creationDate = value;
            }
        }

        public bool ConfigChangeMade
        {
            get
            {
                return configChangeMade;
            }

            set
            {
                configChangeMade = value;
            }
        }

        public bool LiveControlChangeMade
        {
            get
            {
                return liveControlChangeMade;
            }

            set
            {
                liveControlChangeMade = value;
            }
        }

        public bool SystemPasswordEnabled
        {
            get
            {
                return systemPasswordEnabled;
            }

            set
            {
                systemPasswordEnabled = value;
            }
        }

        public byte EmergencyPriorityThreshold
        {
            get
            {
                return emergencyPriorityThreshold;
            }
            set
            {
                emergencyPriorityThreshold = value;
            }
        }

        public bool EnableFtp
        {
            get
            {
                return enableFtp;
            }

            set
            {
                enableFtp = value;
            }
        }

        public bool EnableFtpAnonymousUser
        {
            get
            {
                return enableFtpAnonymousUser;
            }
            set
            {
                enableFtpAnonymousUser = value;
            }
        }

        /// <summary>
        /// Fills every collection and the project info. LastCompiledConfig is NonSerialized, so
        /// after deserialization it comes back null even though a new Universe gets a fresh one
        /// here.
        /// </summary>
        public Universe()
        {
            ttsVoices = new SortedTTSVoiceList();
            projectInfo = new ProjectInfo();
            lastCompiledConfig = new LastCompiledConfig();
            vtpUserList = new VTPUserList();
            vtpUsers = new BaseList<VTPUser>();
            worlds = new SortedWorldList();
            audioFiles = new AudioFileCollection();
            pinGroups = new BaseList<PinGroup>();
            preambles = new SortedPreambleList();
        }

        #region xSearch methods

        /// <summary>
        /// Method to get a World from its primary key
        /// </summary>
        /// <param name="primaryKey">Primary key</param>
        /// <returns>World object, null if not found</returns>
        public World GetWorldByPrimaryKey(int primaryKey)
        {
            // The loop does not stop at the first match, so if two worlds share a key the last one
            // in list order is returned.
            World matchingWorld = null;
            foreach (World world in Worlds)
            {
                if (primaryKey == world.PrimaryKey)
                {
                    matchingWorld = world;
                }
            }
            return matchingWorld;
        }

        /// <summary>
        /// Searches the worlds in list order and returns the first world's match; null if no world
        /// has the key.
        /// </summary>
        public PageCode FindPageCodeByPrimaryKey(int primaryKey)
        {
            PageCode pageCode = null;
            foreach (World world in Worlds)
            {
                pageCode = world.FindPageCodeByPrimaryKey(primaryKey);
                if (pageCode != null)
                    return pageCode;
            }
            return null;
        }

        /// <summary>
        /// Linear scan that returns the first match; null if none is found.
        /// </summary>
        public AudioFile FindAudioFileByPrimaryKey(int primaryKey)
        {
            foreach (AudioFile audioFile in AudioFiles)
            {
                if (primaryKey == audioFile.PrimaryKey)
                    return audioFile;
            }
            return null;
        }

        /// <summary>
        /// Delegates the search to each world in order and returns the first zone found; null when
        /// no world has it.
        /// </summary>
        public Zone FindZoneByPrimaryKey(int zoneId)
        {
            Zone zoneToReturn;

            foreach (World world in Worlds)
            {
                zoneToReturn = world.FindZoneByPrimaryKey(zoneId);
                if (zoneToReturn != null)
                    return zoneToReturn;
            }
            return null;
        }

        /// <summary>
        /// Same first-match order as FindZoneByPrimaryKey; null if nothing is found.
        /// </summary>
        public EmergencyZone FindEmergencyZoneByPrimaryKey(int emergencyZonePrimaryKey)
        {
            EmergencyZone emergencyZoneFound;

            foreach (World world in Worlds)
            {
                emergencyZoneFound = world.FindEmergencyZoneByPrimaryKey(emergencyZonePrimaryKey);
                if (emergencyZoneFound != null)
                    return emergencyZoneFound;
            }
            return null;
        }

        /// <summary>
        /// Searches only the project-level pin groups, not those held on an MS1.
        /// </summary>
        public PinGroup GetPinGroupByPrimaryKey(int pinGroupId)
        {
            foreach (PinGroup pinGroup in PinGroups)
            {
                if (pinGroup.PrimaryKey == pinGroupId)
                {
                    return pinGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the byte Id rather than PrimaryKey; like GetWorldByPrimaryKey, it returns the
        /// last match, or null if there is none.
        /// </summary>
        public World GetWorldById(byte id)
        {
            World matchingWorld = null;
            foreach (World world in Worlds)
            {
                if (id == world.Id)
                {
                    matchingWorld = world;
                }
            }
            return matchingWorld;
        }

        #endregion xSearch methods

    }
}
