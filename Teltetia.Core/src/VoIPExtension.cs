using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Maps a VoIP extension number to a page code with call prompt options.
    /// </summary>
    [Serializable]
    public class VoIPExtension : BaseEntity
    {
        /// <summary>
        /// Extension numbers are strings, so leading zeros are kept.
        /// </summary>
        public const string DefaultExtension = "1001";
        public const int DefaultRingDuration = 2;

        string extension;
        PageCode mappedPageCode;
        int ringDuration;
        bool isConferenceSyncRequired;
        bool isPinAccessEnabled;
        bool isWelcomePromptEnabled;
        bool isPageNowPromptEnabled;
        bool isPageRecordedPromptEnabled;
        bool isTransmitPageAfterHangUp;
        bool isContinuousPaging;

        #region Properties
        /// <summary>
        /// Gets or sets the extension.
        /// </summary>
        public string Extension
        {
            get { return this.extension; }
            set { this.extension = value; }
        }

        /// <summary>
        /// Gets or sets the mapped page code.
        /// </summary>
        public PageCode MappedPageCode
        {
            get { return this.mappedPageCode; }
            set { this.mappedPageCode = value; }
        }

        /// <summary>
        /// Gets or sets the ring duration.
        /// </summary>
        public int RingDuration
        {
            get { return this.ringDuration; }
            set { this.ringDuration = value; }
        }

        /// <summary>
        /// Gets or sets the conference sync.
        /// </summary>
        public bool IsConferenceSyncRequired
        {
            get { return this.isConferenceSyncRequired; }
            set { this.isConferenceSyncRequired = value; }
        }

        /// <summary>
        /// Gets or sets the PIN access.
        /// </summary>
        public bool IsPinAccessEnabled
        {
            get { return this.isPinAccessEnabled; }
            set { this.isPinAccessEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the welcome prompt.
        /// </summary>
        public bool IsWelcomePromptEnabled
        {
            get { return this.isWelcomePromptEnabled; }
            set { this.isWelcomePromptEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the page now prompt.
        /// </summary>
        public bool IsPageNowPromptEnabled
        {
            get { return this.isPageNowPromptEnabled; }
            set { this.isPageNowPromptEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the page recording prompt.
        /// </summary>
        public bool IsPageRecordedPromptEnabled
        {
            get { return this.isPageRecordedPromptEnabled; }
            set { this.isPageRecordedPromptEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the Transmit page after caller hangup.
        /// </summary>
        public bool IsTransmitPageAfterHangUp
        {
            get { return this.isTransmitPageAfterHangUp; }
            set { this.isTransmitPageAfterHangUp = value; }
        }

        ///<summary>
        /// Gets or sets the continuous paging.
        /// </summary>
        public bool IsContinuousPaging
        {
            get { return this.isContinuousPaging; }
            set { this.isContinuousPaging = value; }
        }

        ///<summary>
        /// Gets the Paging Mode
        /// </summary>
        public string PagingMode
        {
            get { return GetPagingMode(); }
        }
        #endregion // Properties

        #region Public static properties
        /// <summary>
        /// Gets the default extension number.
        /// </summary>
        /// <value>The default extension number.</value>
        public static string DefaultExtensionNumber
        {
            get { return DefaultExtension; }
        }
        #endregion // Static public properties

        /// <summary>
        /// Constructor
        /// </summary>
        public VoIPExtension()
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="VoIPExtension"/> class.
        /// </summary>
        /// <param name="pageCode">The page code.</param>
        public VoIPExtension(PageCode pageCode)
        {
            this.extension = DefaultExtension;
            this.mappedPageCode = pageCode;
            this.ringDuration = DefaultRingDuration;
            this.isConferenceSyncRequired = false;
            // New extensions start with PIN access and all prompts on, and with conference sync,
            // hang-up transmit and continuous paging off.
            this.isPinAccessEnabled = true;
            this.isWelcomePromptEnabled = true;
            this.isPageNowPromptEnabled = true;
            this.isPageRecordedPromptEnabled = true;
            this.isTransmitPageAfterHangUp = false;
            this.isContinuousPaging = false;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="VoIPExtension"/> class.
        /// </summary>
        public VoIPExtension( VoIPExtension extension)
        {
            this.extension = extension.Extension;
            this.mappedPageCode = extension.MappedPageCode;
            this.ringDuration = extension.RingDuration;
            this.isConferenceSyncRequired = extension.IsConferenceSyncRequired;
            this.isPinAccessEnabled = extension.IsPinAccessEnabled;
            this.isWelcomePromptEnabled = extension.IsWelcomePromptEnabled;
            this.isPageNowPromptEnabled = extension.IsPageNowPromptEnabled;
            this.isPageRecordedPromptEnabled = extension.IsPageRecordedPromptEnabled;
            this.isTransmitPageAfterHangUp = extension.IsTransmitPageAfterHangUp;
            this.isContinuousPaging = extension.IsContinuousPaging;
        }

        /// <summary>
        /// Gets PagingMode logical value
        /// </summary>
        /// <returns></returns>
        string GetPagingMode()
        {
            string mode = Resources.IdNotApplicable;
            // A missing page code or one named as the "none" text gives not applicable; otherwise
            // the mode depends on whether the page code is recorded.
            if (MappedPageCode != null && !MappedPageCode.Name.Equals(Resources.IdNone))
            {
                mode = MappedPageCode.IsRecordedAnnouncement ? Resources.IdPreRecorded : Resources.IdLive;
            }

            return mode;
        }
    }

    /// <summary>
    /// VoIP Extension XML proxy class, used for converting the World instance into an XML format.
    /// It simplifies the retrieval of the XML content.
    /// </summary>
    [Serializable]
    public class VoIPExtensionXMLProxy
    {
        string extension;
        ushort mappedPageCodeNo;
        int ringDuration;
        bool isConferenceSyncRequired;
        bool isPinAccessEnabled;
        bool isWelcomePromptEnabled;
        bool isPageNowPromptEnabled;
        bool isPageRecordedPromptEnabled;
        bool isTransmitPageAfterHangUp;
        bool isContinuousPaging;

        #region Properties

        public string Extension
        {
            get { return this.extension; }
            set { this.extension = value; }
        }

        public ushort MappedPageCodeNo
        {
            get { return this.mappedPageCodeNo; }
            set { this.mappedPageCodeNo = value; }
        }

        public int RingDuration
        {
            get { return this.ringDuration; }
            set { this.ringDuration = value; }
        }

        public bool IsConferenceSyncRequired
        {
            get { return this.isConferenceSyncRequired; }
            set { this.isConferenceSyncRequired = value; }
        }

        public bool IsPinAccessEnabled
        {
            get { return this.isPinAccessEnabled; }
            set { this.isPinAccessEnabled = value; }
        }

        public bool IsWelcomePromptEnabled
        {
            get { return this.isWelcomePromptEnabled; }
            set { this.isWelcomePromptEnabled = value; }
        }

        public bool IsPageNowPromptEnabled
        {
            get { return this.isPageNowPromptEnabled; }
            set { this.isPageNowPromptEnabled = value; }
        }

        public bool IsPageRecordedPromptEnabled
        {
            get { return this.isPageRecordedPromptEnabled; }
            set { this.isPageRecordedPromptEnabled = value; }
        }

        public bool IsTransmitPageAfterHangUp
        {
            get { return this.isTransmitPageAfterHangUp; }
            set { this.isTransmitPageAfterHangUp = value; }
        }

        public bool IsContinuousPaging
        {
            get { return this.isContinuousPaging; }
            set { this.isContinuousPaging = value; }
        }
        #endregion

        /// <summary>
        /// Default initialization constructor.
        /// </summary>
        public VoIPExtensionXMLProxy()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VoIPExtensionXMLProxy"/> class.
        /// </summary>
        public VoIPExtensionXMLProxy(VoIPExtension extension)
        {
            this.Extension = extension.Extension;
            // A null page code is stored as number 0.
            this.MappedPageCodeNo = ( extension.MappedPageCode != null ) ? extension.MappedPageCode.PageNo : (ushort) 0;
            this.RingDuration = extension.RingDuration;
            this.IsPinAccessEnabled = extension.IsPinAccessEnabled;
            this.IsWelcomePromptEnabled = extension.IsWelcomePromptEnabled;
            this.IsPageNowPromptEnabled = extension.IsPageNowPromptEnabled;
            this.IsPageRecordedPromptEnabled = extension.IsPageRecordedPromptEnabled;
            this.IsTransmitPageAfterHangUp = extension.IsTransmitPageAfterHangUp;
            this.IsContinuousPaging = extension.IsContinuousPaging;
            this.IsConferenceSyncRequired = extension.IsConferenceSyncRequired;
        }
    }
}
