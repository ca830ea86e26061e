namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	A ms 1 configuration settings. </summary>
	///---------------------------------------------------------------------------------------------
	public static class MS1ConfigurationSettings
    {
        /// <summary>
        /// Both settings objects are created once and shared. Switching versions only swaps the
        /// reference.
        /// </summary>
        private static Version1Point2MS1ConfigurationSettings version1point2Settings = new Version1Point2MS1ConfigurationSettings();

        private static Version1Point1MS1ConfigurationSettings version1point1Settings = new Version1Point1MS1ConfigurationSettings();

        /// <summary>
        /// Until SetTeltetiaConfigurationBuildVersion is called, the 1.2 settings apply.
        /// </summary>
        private static IMS1ConfigurationSetttings currentSettings = version1point2Settings;

        private static int currentBuildVersion = 0;

        /// <summary>
        /// This build version number selects the 1.1 settings.
        /// </summary>
        public const int Version1_1ConfigurationVersion = 27378;

        public const int CurrentConfigurationVersion = 0;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the current MS1 configuration settings. </summary>
		///
		/// <value>	The current settings. </value>
		///---------------------------------------------------------------------------------------------
		public static IMS1ConfigurationSetttings CurrentSettings
        {
            get
            {
                return currentSettings;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the current build version. </summary>
		///
		/// <value>	current build version. </value>
		///---------------------------------------------------------------------------------------------
		public static int CurrentTeltetiaConfigurationBuildVersion
        {
            get
            {
                return currentBuildVersion;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Sets a teltetia configuration build version. </summary>
		///
		/// <param name="buildVersion">	Teltetia configuration version to 0 to indicate the
		/// 							configuration teltetia FrameworkBuilfInfo.BuildVersion to check the
		/// 							version if this version blongs to less than configuraiton
		/// 							verison 1.1. </param>
		///---------------------------------------------------------------------------------------------
		public static void SetTeltetiaConfigurationBuildVersion(int buildVersion)
        {
            // The 1.1 settings are chosen only on an exact match with
            // Version1_1ConfigurationVersion. Every other value, including 0, selects 1.2.
            if(buildVersion != 0 && buildVersion == Version1_1ConfigurationVersion)
            {
                currentSettings = version1point1Settings;
                // The given build version is stored on both branches, so
                // CurrentTeltetiaConfigurationBuildVersion returns it even when it is
                // unrecognised.
                currentBuildVersion = buildVersion;
            }
            else
            {
                // The fields are static and have no locking, so concurrent calls could leave the
                // settings and the build version from different calls.
                currentSettings = version1point2Settings;
                currentBuildVersion = buildVersion;
            }
        }
    }
}
