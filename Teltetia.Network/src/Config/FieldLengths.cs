namespace Teltetia.Network.Config
{
    /// <summary>
    /// The lengths of the various fields in the config.
    /// </summary>	
    public enum FieldLengths
        {        
        /// <summary>
        /// Limits for text and data fields in configuration structures, given as lengths.
        /// </summary>
        NameByteLength = 31, //core Name (31)
        LabelLength = 41, //core Label (41)
        DescriptionByteLength = 100, //core Description
        TimeZoneLength         = 200,  
        NTPServerLength = 100,

        BGMNameByteLength = 31, //bgm_naming (31)

        ControlHandleNameLength = 31, //Control Handle names (31)
        ControlHandleDescriptionLength = 100, //Control Handle descriptions (desc[100]) 

        PageLabelLength = 41, //page code label (41)
        EmergencyLabelLength = 41, //Emergency Zone def label (41)

        ZoneNameByteLength = 31, //zone defn name (31)
        ZoneDescriptionLength = 100, //Zone Defn description (desc[100])

        WorldNameLength = 50, //World Name (50)
        WorldDescriptionLength = 100, //World description (desc[100])

        GroupNameLength = 31, //Group defn Name (31)
        GroupDescriptionLength = 100, //Group defn description (desc[100])

        EmergencyUsernameLength = 17, //Emergency templates username(17)
        EmergencyPasswordLength = 17, //Emergency templates password(17)
        
        /// <summary>
        /// A fixed hash size rather than a text limit.
        /// </summary>
        SystemPasswordHashLength = 16,

        SignageTextLength = 101,

        NetworkAddressLength = 64,

        VoIPNetworkElapsedTimeLength = 13,
    }
}
