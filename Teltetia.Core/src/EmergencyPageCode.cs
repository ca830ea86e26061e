namespace Teltetia.Core
{
    using System;
    using System.Linq;
    using System.Text;
    using Teltetia.Devices;

    /// <summary>
    /// Defines an EmergencyPageCode.
    /// </summary>
    [Serializable]
    public class EmergencyPageCode : WorldEntity
    {
        #region Fields
        /// <summary>
        /// The minimum PageCode number.
        /// </summary>
        private const ushort mMinPageCodeNumber = 1;

        /// <summary>
        /// The maximum PageCode number.
        /// </summary>
        private const ushort mMaxPageCodeNumber = 999;

        /// <summary>
        /// The number of characters allowed in a name.
        /// </summary>
        private const int mNameCharsMax = 20;

        /// <summary>
        /// The description.
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// The Page code.
        /// </summary>
        private ushort pageCode;

        /// <summary>
        /// Determines whether we should play a preamble.
        /// </summary>
        private bool playPreamble;
        
        /// <summary>
        /// Indicated whether the page is to be delayed release.
        /// </summary>
        private bool delayedRelease;

        /// <summary>
        /// The paging priority
        /// </summary>
        private byte pagingPriority = 5;

        /// <summary>
        /// Indicates whether the audio sign is enabled.
        /// </summary>
        private bool signageEnabled;

        /// <summary>
        /// The audio sign text.
        /// </summary>
        private string signageText;

        /// <summary>
        /// The EmergencyPageCodeCategory.
        /// </summary>
        private Category emergencyPageCodeCategory;

        /// <summary>
        /// The zones in this page code.
        /// </summary>
        private BaseList<EmergencyZone> emergencyPageCodeZones;

        /// <summary>
        /// The emergency page length type.
        /// </summary>
        private LivePageLengthType emergencyPageLengthType;

        /// <summary>
        /// The custom page length.
        /// </summary>
        private int customPageLength;

        /// <summary>
        /// Indicates whether there we should store and forward at the end of the page.
        /// </summary>
        private bool storeAndForward;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a display name in the format "page no - name".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (this.PageNo == 0)
                {
                    return this.Name;
                }

                return string.Format("{0} - {1}", this.PageNo.ToString("000"), this.Name);
            }
        }

        /// <summary>
        /// Gets or sets the PageNo.
        /// </summary>
        public ushort PageNo
        {
            get
            {
                return this.pageCode;
            }

            set
            {
                this.pageCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the Emergency Zones.
        /// </summary>
        /// <value>The Emergency Zones.</value>
        public BaseList<EmergencyZone> EmergencyZones
        {
            get
            {
                return this.emergencyPageCodeZones;
            }

            set
            {
                this.emergencyPageCodeZones = value;
            }
        }

        /// <summary>
        /// Gets the min Pagecode number.
        /// </summary>
        public static int MinPageCodeNumber
        {
            get { return mMinPageCodeNumber; }
        }

        /// <summary>
        /// Gets the max PageCode number.
        /// </summary>
        public static int MaxPageCodeNumber
        {
            get { return mMaxPageCodeNumber; }
        }

        /// <summary>
        /// Gets the maximum number of PageCodes allowed in a system.
        /// </summary>
        public static int MaxNumberOfPageCodes
        {
            get { return MaxPageCodeNumber - MinPageCodeNumber + 1; }
        }

        /// <summary>
        /// Gets the maximum number of chars allowed in a name.
        /// </summary>
        public static int NameCharsMax
        {
            get { return mNameCharsMax; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PlayPreamble.
        /// </summary>
        public bool PlayPreamble
        {
            get { return this.playPreamble; }
            set { this.playPreamble = value; }
        }

        /// <summary>
        /// Gets or sets the EmergencyPageCodeCategory.
        /// </summary>
        public Category EmergencyPageCodeCategory
        {
            get { return this.emergencyPageCodeCategory; }
            set { this.emergencyPageCodeCategory = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to we DelayedRelease.
        /// </summary>
        public bool DelayedRelease
        {
            get { return this.delayedRelease; }
            set { this.delayedRelease = value; }
        }

        /// <summary>
        /// Gets or sets the paging priority.
        /// </summary>
        public byte PagingPriority
        {
            get { return this.pagingPriority; }
            set { this.pagingPriority = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether signage is enabled.
        /// </summary>
        public bool SignageEnabled
        {
            get { return this.signageEnabled; }
            set { this.signageEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the signage text.
        /// </summary>
        public string SignageText
        {
            get { return this.signageText; }
            set { this.signageText = value; }
        }

        /// <summary>
        /// Gets or sets the page length type.
        /// </summary>
        public LivePageLengthType EmergencyPageLengthType
        {
            get { return this.emergencyPageLengthType; }
            set { this.emergencyPageLengthType = value; }
        }

        /// <summary>
        /// Gets or sets the custom page length, if the page length type is custom.
        /// </summary>
        public int CustomPageLength
        {
            get { return this.customPageLength; }
            set { this.customPageLength = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we should store and forward at the end of the page.
        /// </summary>
        public bool StoreAndForward
        {
            get { return this.storeAndForward; }
            set { this.storeAndForward = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the EmergencyPageCode class.
        /// </summary>
        public EmergencyPageCode()
        {
            this.emergencyPageCodeZones = new BaseList<EmergencyZone>();
            this.emergencyPageLengthType = LivePageLengthType.Infinite;
            this.storeAndForward = true;
        }

        /// <summary>
        /// Gets the Pagecode number string.
        /// </summary>
        /// <param name="number">
        /// The Pagecode number.
        /// </param>
        /// <returns>
        /// The Pagecode number string.
        /// </returns>
        public static string GetCodeNumberString(int number)
        {
            StringBuilder sb = new StringBuilder(3);
            if (number < 10)
            {
                sb.Append("00");
            }
            else if (number < 100)
            {
                sb.Append("0");
            }

            sb.Append(number.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Overrides the string representation.
        /// </summary>
        /// <returns>
        /// The name.
        /// </returns>
        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
