/*
 * Per-project settings stored as plain properties. They include the GUI version and release flag
 * at creation, startup and send behaviour flags, and a send permission level. They also include an
 * adapter address, a database version, log viewer settings and several feature switches. Only two
 * members get non-default initial values: firmware checking before send starts on, and the
 * constructor creates a LogViewerInfo instance.
 */
namespace Teltetia.Core
{
    public class ProjectInfo
    {
        /// <summary>
        /// Creates LogViewerInfo so the property is non-null on a new instance. The setter still
        /// accepts null.
        /// </summary>
        public ProjectInfo()
        {
            this.logViewerInfo = new LogViewerInfo();
        }
        #region properties
        /// <summary>
        /// Defaults to true, so firmware checking stays on unless it is turned off.
        /// </summary>
        private bool checkFirmwareVersionBeforeSend = true;
        public bool CheckFirmwareVersionBeforeSend
        {
            get { return this.checkFirmwareVersionBeforeSend; }
            set { this.checkFirmwareVersionBeforeSend = value; }
        }

        /// <summary>
        /// Held as a string, unlike the numeric GUI version numbers in the config proxies.
        /// </summary>
        private string creationGUIVersion;
        public string CreationGUIVersion
        {
            get
            {
                return creationGUIVersion;
            }
            set
            {
                creationGUIVersion = value;
            }
        }

        /// <summary>
        /// Stored separately from CreationGUIVersion; nothing here keeps the two consistent.
        /// </summary>
        private bool wasCreatedWithAReleaseVersion;
        public bool WasCreatedWithAReleaseVersion
        {
            get
            {
                return wasCreatedWithAReleaseVersion;
            }
            set
            {
                wasCreatedWithAReleaseVersion = value;
            }
        }
        // property to skip device interrogation at startup
        private bool skipInterrogationFlag = false;
        public bool SkipDeviceInterrogation
        {
            get { return skipInterrogationFlag; }
            set { skipInterrogationFlag = value; }
        }

		/// <summary>
		/// the level at which send permission is required to send
		/// config to devices
		/// </summary>
		private int configSendPermissionLevel;
		/// <summary>
		/// Plain integer with no range check.
		/// </summary>
		public int ConfigSendPermissionLevel
		{
			get { return configSendPermissionLevel; }
			set { configSendPermissionLevel = value; }
		}
        
        /// <summary>
        /// Stores nic mac address
        /// </summary>
        private string nicMacAddress;
        /// <summary>
        /// Free text with no format check.
        /// </summary>
        public string NicMacAddress
        {
            get
            {
                return nicMacAddress;
            }
            set
            {
                nicMacAddress = value;
            }
        }

        /// <summary>
        /// Stores database version
        /// </summary>
        private string databaseVersion;
        public string DatabaseVersion
        {
            get
            {
                return databaseVersion;
            }
            set
            {
                databaseVersion = value;
            }
        }

        /// <summary>
        /// Log viewer information
        /// </summary>
        private LogViewerInfo logViewerInfo;
        public LogViewerInfo LogViewerInfo
        {
            get
            {
                return logViewerInfo;
            }
            set
            {
                logViewerInfo = value;
            }
        }

        /// <summary>
        /// Exposed under a longer property name than the field, but both refer to the same single
        /// flag.
        /// </summary>
        private bool optimiseCobraNetBundleAllocation;
        public bool OptimiseBackgroundCobraNetBundleAllocation
        {
            get { return optimiseCobraNetBundleAllocation; }
            set { optimiseCobraNetBundleAllocation = value; }
        }

        private bool supportLargeMasterSlaveSystems;
        public bool SupportLargeMasterSlaveEmergencySystems
        {
            get { return supportLargeMasterSlaveSystems; }
            set { supportLargeMasterSlaveSystems = value; }
        }

        private bool supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2;
        public bool SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2
        {
            get { return supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2; }
            set { supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2 = value; }
        }
        #endregion
    }
}
