using System;
using System.Collections.Generic;
using Teltetia.Network.Config;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    /// <summary>
    /// xml proxy class for live interworld paging configuration
    /// </summary>
    [Serializable]
    public class LiveInterworldPagingConfigXMLProxy
    {
        private UInt32 configVersionNumber;

        private DateTime projectCreationTime;

        private DateTime projectCompilationTime;

        private UInt32 sourceMachine;

        private bool wasCreatedInAReleaseVersion;

        private UInt32 guiVersionNumber;

        private DateTime dateOfGeneration;

        private bool liveStreamingInterWorldPagingEnabled;

        private bool useDedicatedLiwpPort;

        /// <summary>
        /// Kept as text, so nothing here checks the address format; the same holds for Netmask and
        /// Gateway.
        /// </summary>
        private string ipAddress;

        private string netmask;

        private string gateway;

        private AdvancedLiveInterworldPagingConfig advancedConfig;

        /// <summary>
        /// Left null by the constructor; callers must check before enumerating unless
        /// deserialization has filled it.
        /// </summary>
        private List<RemoteSourceWorldXMLProxy> incomingPagingConfiguration;

        /// <summary>
        /// Left null by the constructor, like the incoming list.
        /// </summary>
        private List<RemoteDestinationWorldXMLProxy> outgoingPagingConfiguration;

        /// <summary>
        ///  Constructor
        /// </summary>
        public LiveInterworldPagingConfigXMLProxy()
        {
            // Stamped with local time, not UTC, each time an instance is built, so a deserialized
            // config keeps this value only until the DateOfGeneration setter overwrites it.
            dateOfGeneration = DateTime.Now;
            // Built here so a fresh proxy never holds a null AdvancedConfig, though the setter and
            // deserialization can still replace it, even with null.
            advancedConfig = new AdvancedLiveInterworldPagingConfig();
        }

        /// <summary>
        /// Returns the ConfigId of this configuration
        /// </summary>
        [XmlIgnore]
        public ConfigId ConfigId
        {
            get
            {
                // A new ConfigId is built on every read from five fields; ConfigVersionNumber and
                // DateOfGeneration take no part, so two configs differing only in those give equal
                // inputs.
                return new ConfigId(SourceMachine, ProjectCreationTime, ProjectCompilationTime, WasCreatedInAReleaseVersion, GUIVersionNumber);
            }
        }

        /// <summary>
        /// Gets/sets the VersionID of the config object
        /// </summary>
        public UInt32 ConfigVersionNumber
        {
            get { return configVersionNumber; }
            set { configVersionNumber = value; }
        }
        
        /// <summary>
        /// Gets/sets the time stamp of the source machine in Unix Time
        /// </summary>
        public UInt32 SourceMachine
        {
            get { return sourceMachine; }
            set { sourceMachine = value; }
        }

        /// <summary>
        /// Gets/sets the timestamp of the project at compile time. Used along with the source machine field to uniqully identify a compiled project. 
        /// </summary>
        public DateTime ProjectCompilationTime
        {
            get { return projectCompilationTime; }
            set { projectCompilationTime = value; }
        }

        /// <summary>
        /// Gets/sets the timestamp of the project. Used along with the source machine field to uniquely identify a compiled project. 
        /// </summary>
        public DateTime ProjectCreationTime
        {
            get { return projectCreationTime; }
            set { projectCreationTime = value; }
        }

        /// <summary>
        /// Gets/sets the version number of the GUI that compiled this project
        /// </summary>
        public UInt32 GUIVersionNumber
        {
            get { return guiVersionNumber; }
            set { guiVersionNumber = value; }
        }

        /// <summary>
        /// Gets/sets whether or not this project was created in a release version of the GUI. 
        /// </summary>
        public bool WasCreatedInAReleaseVersion
        {
            get { return wasCreatedInAReleaseVersion; }
            set { wasCreatedInAReleaseVersion = value; }
        }

        /// <summary>
        /// Gets/sets the datetime this configuration was generated
        /// </summary>
        public DateTime DateOfGeneration
        {
            get { return dateOfGeneration; }
            set { dateOfGeneration = value; }
        }

        /// <summary>
        /// Gets/sets whether Live streaming interwold paging is enabled (note that even if this field is true, it can be overriden by the advanced configuration panel)
        /// </summary>
        public bool LiveStreamingInterWorldPagingEnabled
        {
            get { return liveStreamingInterWorldPagingEnabled; }
            set { liveStreamingInterWorldPagingEnabled = value; }
        }

        /// <summary>
        /// Gets/sets whether the dedicated live interworld paging port should be used.
        /// </summary>
        public bool UseDedicatedLiwpPort
        {
            get { return useDedicatedLiwpPort; }
            set { useDedicatedLiwpPort = value; }
        }

        /// <summary>
        /// Gets/sets the IP Address of the dedicated liwp system
        /// </summary>
        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        /// <summary>
        /// Gets/sets the Netmask of the dedicated liwp system
        /// </summary>
        public string Netmask
        {
            get { return netmask; }
            set { netmask = value; }
        }

        /// <summary>
        /// Gets/sets the Gateway IP Address of the dedicated liwp system
        /// </summary>
        public string Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }

        /// <summary>
        /// Gets/sets the Advanced Live Interworld Paging Config
        /// </summary>
        public AdvancedLiveInterworldPagingConfig AdvancedConfig
        {
            get { return advancedConfig; }
            set { advancedConfig = value; }
        }

        /// <summary>
        /// Gets/sets the list of incoming paging configurations
        /// </summary>
        [XmlArrayItem("World")]
        public List<RemoteSourceWorldXMLProxy> IncomingPagingConfiguration
        {
            // Each element is written as a "World" element inside the property's array element;
            // renaming that item name breaks reading files already saved.
            get { return incomingPagingConfiguration; }
            set { incomingPagingConfiguration = value; }
        }

        /// <summary>
        /// Gets/sets the list of outgoing paging configurations
        /// </summary>
        [XmlArrayItem("World")]
        public List<RemoteDestinationWorldXMLProxy> OutgoingPagingConfiguration
        {
            // The item name "World" is shared with the incoming list, but each list sits under its
            // own property element, so the XML stays unambiguous.
            get { return outgoingPagingConfiguration; }
            set { outgoingPagingConfiguration = value; }
        }
    }
}
