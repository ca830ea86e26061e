/*
 * Wraps a stored VoIP configuration kept as XML bytes, and exposes it as a VoIPConfigXmlProxy that
 * is parsed from those bytes on demand. DateOfGeneration and Version both read through that proxy
 * property, so the first of them to be read may trigger the parse. The proxy carries identity
 * fields used to build a ConfigId, address settings as strings, lists of prompts, routes and
 * extensions, opaque byte blobs and a VoIPConfig. Bytes must be assigned before the proxy is first
 * read, or the proxy must be set directly. VoIPPromptXmlProxy is a plain record of three strings
 * used inside the proxy's prompt list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.Core;
using Teltetia.Framework;
using Teltetia.Framework.Xml;
using System.Xml.Serialization;
using Teltetia.Network;
using Teltetia.Network.Time;
using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
    /// <summary>
    /// This holds the raw XML bytes of a VoIP configuration. It deserializes them on demand into a
    /// proxy that carries the version data.
    /// </summary>
    [Serializable]
    public class VoIPConfigFile : BaseEntity
    {
        /// <summary>
        /// Nothing here serializes the proxy back into these bytes, so edits made to the proxy
        /// object do not change them.
        /// </summary>
        private byte[] voIPXmlBytes;
        /// <summary>
        /// Null until the first read that finds bytes, or until a proxy is assigned.
        /// </summary>
        private VoIPConfigXmlProxy voIPConfigProxy;

        public VoIPConfigFile()
        {
        }

        /// <summary>
        /// With no proxy available, this reports KermitTime.TheEpoch rather than a missing value.
        /// </summary>
        public DateTime DateOfGeneration
        {
            get
            {
                // Reading the property here, not the field, is what lets DateOfGeneration work on
                // a file that so far has only bytes.
                if (this.VoIPConfigFileXmlProxy != null)
                {
                    return VoIPConfigFileXmlProxy.DateOfGeneration;
                }

                return KermitTime.TheEpoch;
            }

        }


        public VoIPConfigXmlProxy VoIPConfigFileXmlProxy
        {
            get
            {
                // The bytes are parsed only on the first read and the result is cached. Replacing
                // VoIPConfigFileXmlBytes later does not reset the cached proxy, so it keeps
                // reflecting the old bytes until the proxy is set to null.
                if (this.voIPConfigProxy == null && this.VoIPConfigFileXmlBytes != null)
                {
                    // Whatever the deserializer returns is cached. A null result leaves the field
                    // null, so the next read parses the bytes again.
                    this.voIPConfigProxy = GenericXmlStreamer.RunDeSerialization<VoIPConfigXmlProxy>(new MemoryStream(this.VoIPConfigFileXmlBytes));
                }

                return this.voIPConfigProxy;
            }
            set
            {
                // Assigning a proxy bypasses the bytes entirely. Assigning null makes the next
                // read parse the current bytes again.
                this.voIPConfigProxy = value;
            }
        }

        public byte[] VoIPConfigFileXmlBytes
        {
            get
            {
                return this.voIPXmlBytes;
            }
            set
            {
                // The array is stored by reference, so changing its contents before the proxy is
                // first read changes what gets parsed.
                this.voIPXmlBytes = value;
            }
        }

        /// <summary>
        /// This builds a new version object on every read. It returns null when there are no bytes
        /// and no proxy has been set.
        /// </summary>
        public VoIPConfigVersionInfo Version
        {
            get
            {
                // After the first read this returns the cached instance, so the repeated property
                // reads below all see the same proxy.
                if (this.VoIPConfigFileXmlProxy != null)
                {
                    // The ConfigId arguments match VoIPConfigXmlProxy.ConfigId in the same order,
                    // with DateOfGeneration added alongside. ConfigVersionNumber plays no part in
                    // it.
                    return new VoIPConfigVersionInfo(new ConfigId(this.VoIPConfigFileXmlProxy.SourceMachine, 
                                                                    this.VoIPConfigFileXmlProxy.ProjectCreationTime, 
                                                                    this.VoIPConfigFileXmlProxy.ProjectCompilationTime,
                                                                    this.VoIPConfigFileXmlProxy.WasCreatedInAReleaseVersion,
                                                                    this.VoIPConfigFileXmlProxy.GUIVersionNumber),
                                                                    this.VoIPConfigFileXmlProxy.DateOfGeneration);
                }

                return null;
            }
        }
    }

    /// <summary>
    /// This is the XML form of a stored VoIP configuration, with identity and timestamps for
    /// versioning. Address fields are kept as strings, which start empty rather than null.
    /// </summary>
    [Serializable]
    public class VoIPConfigXmlProxy : ICloneable
    {
        /// <summary>
        /// configVersionNumber and dateOfGeneration are outside ConfigId. The other version fields
        /// make up the identity.
        /// </summary>
        private uint configVersionNumber;
        private uint sourceMachine;
        private DateTime projectCreationTime;
        private DateTime projectCompilationTime;
        private DateTime dateOfGeneration;

        /// <summary>
        /// The VoIPConfig's own IPAddress, NetMask and Gateway are XmlIgnore, so in XML form these
        /// strings carry the addresses. Nothing here converts between the strings and IPAddress
        /// values, and any text is accepted.
        /// </summary>
        private string voipAddress;
        private string voipNetMask;
        private string voipGateway;
        private bool useDedicatedVoIPPort;
        private bool voipEnabled;
        private bool allowNonStandardG726;
        private uint guiVersionNumber;
        private bool wasCreatedInAReleaseVersion;

        /// <summary>
        /// The three lists stay null until set, since the constructor does not create them and
        /// Clone does not copy them.
        /// </summary>
        private List<VoIPPromptXmlProxy> voipPrompts;
        private List<VoIPRouteXMLProxy> voipRoutes;
        private List<VoIPExtensionXMLProxy> voipExtensions;

        /// <summary>
        /// Opaque blobs here; nothing in this class reads or checks their contents.
        /// </summary>
        private byte[] voipRouteInfo;
        private byte[] extensionInfo;
        private byte[] sipInfo;
        private VoIPConfig voIPConfig;

        /// <summary>
        /// Only the address strings are initialised. The lists, byte arrays and VoIPConfig start
        /// null.
        /// </summary>
        public VoIPConfigXmlProxy()
        {
            this.voipAddress = string.Empty;
            this.voipNetMask = string.Empty;
            this.voipGateway = string.Empty;
        }

        /// <summary>
        /// This is recomputed from the current properties on each read, and XmlIgnore keeps it out
        /// of the XML.
        /// </summary>
        [XmlIgnore]
        public ConfigId ConfigId
        {
            get
            {
                // A new ConfigId is built on each read, so two reads give separate objects with
                // the same values.
                return new ConfigId(this.SourceMachine,
                                    this.ProjectCreationTime,
                                    this.ProjectCompilationTime,
                                    this.WasCreatedInAReleaseVersion,
                                    this.GUIVersionNumber);
            }
        }
        
        public uint ConfigVersionNumber
        {
            get
            {
                return configVersionNumber;
            }
            set
            {
                configVersionNumber = value;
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
        
        public DateTime ProjectCompilationTime
        {
            get
            {
                return projectCompilationTime;
            }
            set
            {
                projectCompilationTime = value;
            }
        }
        
        public DateTime ProjectCreationTime
        {
            get
            {
                return projectCreationTime;
            }
            set
            {
                projectCreationTime = value;
            }
        }

        /// <summary>
        /// Kept apart from ConfigId and passed to VoIPConfigVersionInfo as a separate argument by
        /// VoIPConfigFile.Version.
        /// </summary>
        public DateTime DateOfGeneration
        {
            get
            {
                return dateOfGeneration;
            }
            set
            {
                dateOfGeneration = value;
            }
        }

        public uint GUIVersionNumber
        {
            get
            {
                return this.guiVersionNumber;
            }
            set
            {
                this.guiVersionNumber = value;
            }
        }

        public bool WasCreatedInAReleaseVersion
        {
            get
            {
                return this.wasCreatedInAReleaseVersion;
            }
            set
            {
                this.wasCreatedInAReleaseVersion = value;
            }
        }

        public string IPAddress
        {
            get
            {
                return this.voipAddress;
            }
            set
            {
                this.voipAddress = value;
            }
        }

        public string SubNetMask
        {
            get
            {
                return this.voipNetMask;
            }
            set
            {
                this.voipNetMask = value;
            }
        }

        public string Gateway
        {
            get
            {
               return this.voipGateway; 
            }
            set
            {
                this.voipGateway = value;
            }
        }

        public bool UseDedicatedVoIPPort
        {
            get
            {
                return this.useDedicatedVoIPPort;
            }
            set
            {
                this.useDedicatedVoIPPort = value;
            }
        }

        public bool VoipEnabled
        {
            get
            {
                return this.voipEnabled;
            }
            set
            {
                this.voipEnabled = value;
            }
        }

        public bool AllowNonStandardG726
        {
            get
            {
                return this.allowNonStandardG726;
            }
            set
            {
                this.allowNonStandardG726 = value;
            }
        }

        public List<VoIPPromptXmlProxy> VOIPPrompts
        {
            get
            {
                return this.voipPrompts;
            }
            set
            {
                this.voipPrompts = value;
            }
        }

        public List<VoIPRouteXMLProxy> VoIPRoutes
        {
            get
            {
                return this.voipRoutes;
            }
            set
            {
                this.voipRoutes = value;
            }
        }

        public List<VoIPExtensionXMLProxy> VoIPExtensions
        {
            get
            {
                return this.voipExtensions;
            }
            set
            {
                this.voipExtensions = value; 
            }
        }

        public byte[] VoIPRouteInfo
        {
            get
            {
                return voipRouteInfo;
            }
            set
            {
                voipRouteInfo = value;
            }
        }

        public byte[] SipInfo
        {
            get
            {
                return sipInfo;
            }
            set
            {
                sipInfo = value;
            }
        }

        public byte[] ExtensionInfo
        {
            get
            {
                return extensionInfo;
            }
            set
            {
                extensionInfo = value;
            }
        }

        /// <summary>
        /// Null unless set or supplied by deserialization.
        /// </summary>
        public VoIPConfig VoIPConfig
        {
            get
            {
                return voIPConfig;
            }
            set
            {
                voIPConfig = value;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// The clone copies only the version data, the three byte arrays by reference, and a cloned
        /// VoIPConfig. Every other field is left at its default. This throws if VoIPConfig is null.
        /// </summary>
        public object Clone()
        {
            // Because the new proxy starts from the constructor, the clone's IPAddress, SubNetMask
            // and Gateway read as empty strings rather than the source's values, and its
            // VoipEnabled reads false.
            VoIPConfigXmlProxy voipConfigXmlProxy = new VoIPConfigXmlProxy();

            voipConfigXmlProxy.configVersionNumber = this.configVersionNumber;
            voipConfigXmlProxy.sourceMachine = this.sourceMachine;
            voipConfigXmlProxy.projectCreationTime = this.projectCreationTime;
            voipConfigXmlProxy.projectCompilationTime = this.projectCompilationTime;
            voipConfigXmlProxy.dateOfGeneration = this.dateOfGeneration;
            voipConfigXmlProxy.guiVersionNumber = this.guiVersionNumber;
            voipConfigXmlProxy.wasCreatedInAReleaseVersion = this.wasCreatedInAReleaseVersion;
            voipConfigXmlProxy.extensionInfo = this.extensionInfo;
            voipConfigXmlProxy.sipInfo = this.sipInfo;
            voipConfigXmlProxy.voipRouteInfo = this.voipRouteInfo;
            // VoIPConfig.Clone goes through CopyTo, which builds new CodecValue objects, so codec
            // edits on the clone do not reach the original, while the IPAddress objects are
            // shared.
            voipConfigXmlProxy.voIPConfig = this.voIPConfig.Clone() as VoIPConfig;

            return voipConfigXmlProxy;
        }
        #endregion
    }

    /// <summary>
    /// One prompt entry: an audio file path, a second file name and a display name. The
    /// parameterless constructor is the one XmlSerializer needs to create instances.
    /// </summary>
    [Serializable]
    public class VoIPPromptXmlProxy
    {
        private string audioFilenameAndRelativePath;
        private string asteriskFileName;
        private string promptName;

        public VoIPPromptXmlProxy()
        {
        }

        /// <summary>
        /// Values go through the property setters without checks, so nulls are stored as given.
        /// </summary>
        public VoIPPromptXmlProxy(string audioFilenameAndRelativePath, string asteriskFileName, string promptName)
        {
            this.AudioFilenameAndRelativePath = audioFilenameAndRelativePath;
            this.AsteriskFileName = asteriskFileName;
            this.PromptName = promptName;
        }

        public string AsteriskFileName
        {
            get
            {
                return asteriskFileName;
            }
            set
            {
                asteriskFileName = value;
            }
        }

        public string AudioFilenameAndRelativePath
        {
            get
            {
                return audioFilenameAndRelativePath;
            }
            set
            {
                audioFilenameAndRelativePath = value;
            }
        }

        public string PromptName
        {
            get
            {
                return promptName;
            }
            set
            {
                promptName = value;
            }
        }
    }
}
