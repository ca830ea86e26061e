using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Teltetia.Framework;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// PageCode. belongs to a world.
    /// </summary>
    [Serializable]
    public class PageCode : WorldEntity
    {
        /// <summary>
        /// The page number range is 1 to 999, as returned by the public MinPageCodeNumber and
        /// MaxPageCodeNumber.
        /// </summary>
        private const ushort mMinPageCodeNumber = 1;
        private const ushort mMaxPageCodeNumber = 999;
        /// <summary>
        /// Max chars of name
        /// </summary>
        private const int mNameCharsMax = 20;

        /// <summary>
        /// The id for the page code. Default is zero.
        /// </summary>
        private ushort pageNo = 0;

        /// <summary>
        /// Both flags default to false. There is no check that ties IsRecordedAnnouncement to the
        /// presence of entries in PageCodeAudioFiles.
        /// </summary>
        private bool preambleFlag;
        private bool isRecordedAnnouncement;

        /// <summary>
        /// SignageText is not cleared when signage is disabled, so the text survives toggling
        /// SignageEnabled off and on again.
        /// </summary>
        private bool signageEnabled;
        private string signageText;

        /// <summary>
        /// The category of this page code. If none is set,
        /// it will be null. This may be null.
        /// </summary>
        private Category pageCodeCategory;

        /// <summary>
        /// The description of the page code
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// The wave files/recordings that are in the page code.
        /// </summary>
        private SortedPageCodeAudioFileList pageCodeAudioFiles;

        /// <summary>
        /// A sorted list of potential target zones. The
        /// weird part is that a page will not truely apply
        /// to a zone unless they are on the same world as the
        /// page (ie same network).
        /// </summary>
        private SortedZoneList zones;

        /// <summary>
        /// Paging priority level. Defaults to 1.
        /// </summary>
        private byte priorityId = 1;

        /// <summary>
        /// Determines if it does an auto repeat, and the
        /// auto repeat variables.
        /// </summary>
        private AutoRepeat autoRepeat;

        /// <summary>
        /// Delayed release
        /// </summary>
        private bool delayedRelease;

        /// <summary>
        /// Store and forward (for BGM)
        /// </summary>
        private bool storeAndForward;

        /// <summary>
        /// Global default to pass to the S1 6223
        /// </summary>
        private LivePageLengthType livePageLengthType;
        /// <summary>
        /// Nothing here ties this value to LivePageLengthType; it is held as given, and it is zero
        /// until it is set.
        /// </summary>
        private int customPageLength;

        //When performing a live page, the administrator should be able to specify whether the live page
        //audio is sent to inter-world live page sessions or not.
        //The default for the checkbox should be unchecked.
        private bool enabledSreamLiveToRemoteWorlds;

        /// <summary>
        /// The collections and AutoRepeat are created here so callers can enumerate and add without
        /// null checks. Their setters accept null, which would break IsInterworld.
        /// </summary>
        public PageCode()
        {
            this.zones = new SortedZoneList();
            this.pageCodeAudioFiles = new SortedPageCodeAudioFileList();
            this.autoRepeat = new AutoRepeat();

            // A new page code starts with store and forward on and a live page length of
            // Universe. Every other flag starts false.
            storeAndForward = true;
            livePageLengthType = LivePageLengthType.Universe;
        }

        /// <summary>
        /// The id for the page code. Default is zero.
        /// </summary>
        public ushort PageNo
        {
            // Zero is the unassigned state. DisplayName depends on it to leave out the number
            // prefix.
            get { return pageNo; }
            set { pageNo = value; }
        }

        /// <summary>
        /// The description of the page code
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// The wave files/recordings that are in the page code.
        /// </summary>
        public SortedPageCodeAudioFileList PageCodeAudioFiles
        {
            get { return this.pageCodeAudioFiles; }
            set { this.pageCodeAudioFiles = value; }
        }

        /// <summary>
        /// A sorted list of potential target zones. The
        /// weird part is that a page will not truely apply
        /// to a zone unless they are on the same world as the
        /// page (ie same network).
        /// </summary>
        public SortedZoneList Zones
        {
            get { return this.zones; }
            set { this.zones = value; }
        }

        /// <summary>
        /// The value 999 - 1 + 1 gives room for 999 page codes. MaxNumberOfPageCodes derives from
        /// these two properties.
        /// </summary>
        public static int MinPageCodeNumber
        {
            get { return mMinPageCodeNumber; }
        }

        public static int MaxPageCodeNumber
        {
            get { return mMaxPageCodeNumber; }
        }

        public static int MaxNumberOfPageCodes
        {
            get { return PageCode.MaxPageCodeNumber - PageCode.MinPageCodeNumber + 1; }
        }

        /// <summary>
        /// Max chars of name
        /// </summary>
        public static int NameCharsMax
        {
            get { return mNameCharsMax; }
        }

        /// <summary>
        /// If true, a preamble will be played
        /// </summary>
        public bool PlayPreamble
        {
            get { return this.preambleFlag; }
            set { this.preambleFlag = value; }
        }

        /// <summary>
        /// The category of this page code. If none is set,
        /// it will be null. This may be null.
        /// </summary>
        public Category PageCodeCategory
        {
            get { return this.pageCodeCategory; }
            set { this.pageCodeCategory = value; }
        }

        /// <summary>
        /// If true, the page is a recorded announcement. Defaults to false.
        /// </summary>
        public bool IsRecordedAnnouncement
        {
            get { return this.isRecordedAnnouncement; }
            set { this.isRecordedAnnouncement = value; }
        }

        /// <summary>
        /// Paging priority. Range is 0-255.
        /// </summary>
        public byte PagingPriority
        {
            get { return this.priorityId; }
            set { this.priorityId = value; }
        }

        public bool SignageEnabled
        {
            get { return this.signageEnabled; }
            set { this.signageEnabled = value; }
        }

        public string SignageText
        {
            get { return this.signageText; }
            set { this.signageText = value; }
        }


        public string DisplayName
        {
            get
            {
                // When PageNo is 0 the name is shown alone. Otherwise the number is zero-padded to
                // three digits, so 7 and "Lobby" give "007 - Lobby". A number above 999 would
                // print four digits.
                if (PageNo == 0)
                {
                    return this.Name;
                }
                else
                {
                    return string.Format("{0} - {1}", this.PageNo.ToString("000"), this.Name);
                }
            }
        }

        public AutoRepeat AutoRepeat
        {
            get { return this.autoRepeat; }
            set { this.autoRepeat = value; }
        }


        public bool DelayedRelease
        {
            get { return this.delayedRelease; }
            set { this.delayedRelease = value; }
        }

        public bool StoreAndForward
        {
            get { return this.storeAndForward; }
            set { this.storeAndForward = value; }
        }


        /// <summary>
        /// Global default to pass to the S1 6223
        /// </summary>
        public LivePageLengthType LivePageLengthType
        {
            get { return this.livePageLengthType; }
            set { this.livePageLengthType = value; }
        }

        public bool StreamLiveToRemoteWorlds
        {
            get { return this.enabledSreamLiveToRemoteWorlds; }
            set { this.enabledSreamLiveToRemoteWorlds = value; }
        }

        public int CustomPageLength
        {
            get { return this.customPageLength; }
            set { this.customPageLength = value; }
        }

        /// <summary>
        /// Determines if any zone assigned is on a different world.
        /// </summary>
        /// <returns></returns>
        public bool IsInterworld()
        {
            // This compares World references. A zone whose World is null counts as interworld
            // whenever this page code has a World. An empty zone list returns false.
            foreach (Zone zone in zones)
            {
                if (zone.World != this.World)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
    /// <summary>
    /// This class is a BaseEntity that can be owned by a world.
    /// </summary>
    [Serializable]
    public abstract class WorldEntity : UniverseEntity
    {
        /// <summary>
        /// The world entity's parent it belongs to. Defaults to null.
        /// </summary>
        private World world = null;

        /// <summary>
        /// The world it belongs to. The getter is for any world entity that only belongs to one
        /// world. You can override it if an entity can actually span across more than one.
        /// </summary>
        public virtual World World { get => world; set => world = value; }

        /// <summary>
        /// These constructors leave World null until an owner assigns it.
        /// </summary>
        protected WorldEntity()
            : base()
        {
        }

        protected WorldEntity(string name)
            : base(name)
        {
        }
    }
}
