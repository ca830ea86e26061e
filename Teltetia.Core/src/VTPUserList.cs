namespace Teltetia.Core
{
    using System;
    using Teltetia.Core.Xml;
    using Teltetia.Framework.Xml;
    using VTPUserListVersionInfo = Teltetia.Network.Config.VTPUserListVersionInfo;

    /// <summary>
    /// Defines a VTPUserList.
    /// </summary>
    [Serializable]
    public class VTPUserList : UniverseEntity
    {
        #region Fields
        /// <summary>
        /// The VTP user list as XML in bytes.
        /// </summary>
        private byte[] vtpUserListXMLInBytes;

        /// <summary>
        /// The VTP User List XML Proxy.
        /// </summary>
        private ETAPUserListXMLProxy vtpUserListXMLProxy;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the VTPUserList class.
        /// </summary>
        public VTPUserList()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Date of Generation from the XML.
        /// </summary>
        public DateTime DateOfGeneration
        {
            get
            {
                return this.VTPUserListXML != null ? this.VTPUserListXML.DateOfGeneration : Network.Time.KermitTime.TheEpoch;
            }
        }

        /// <summary>
        /// Gets the ConfigVersion object of the VTP User List.
        /// </summary>
        public VTPUserListVersionInfo Version
        {
            get
            {
                return this.VTPUserListXML != null ?
                    new VTPUserListVersionInfo(
                        new Network.Config.ConfigId(
                        this.VTPUserListXML.SourceMachine,
                        this.VTPUserListXML.ProjectCreationTime,
                        this.VTPUserListXML.ProjectCompilationTime,
                        this.VTPUserListXML.WasCreatedInAReleaseVersion,
                        this.VTPUserListXML.GUIVersionNumber), this.VTPUserListXML.DateOfGeneration) : null;
            }
        }

        /// <summary>
        /// Gets or sets the VTP User List XML.
        /// </summary>
        public ETAPUserListXMLProxy VTPUserListXML
        {
            get
            {
                if (this.vtpUserListXMLProxy == null && this.VTPUserListXMLInBytes != null)
                {
                    this.vtpUserListXMLProxy = GenericXmlStreamer.RunDeSerialization<ETAPUserListXMLProxy>(new System.IO.MemoryStream(this.VTPUserListXMLInBytes));
                }

                return this.vtpUserListXMLProxy;
            }

            set
            {
                this.vtpUserListXMLProxy = value;
            }
        }

        /// <summary>
        /// Gets or sets the VTP user list XML in bytes.
        /// </summary>
        public byte[] VTPUserListXMLInBytes
        {
            get
            {
                return this.vtpUserListXMLInBytes;
            }

            set
            {
                this.vtpUserListXMLInBytes = value;
            }
        }
        #endregion
    }
}
