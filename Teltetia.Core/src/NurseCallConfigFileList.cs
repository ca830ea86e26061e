/*
 * Keeps a nurse call configuration file list in two forms: a byte array holding its serialized
 * XML, and an XML proxy object built from those bytes on demand. Setting FileListXML serializes
 * the proxy into the bytes at once, while reading it deserializes the bytes only when no proxy is
 * held yet. Version builds its information from whichever proxy is already held and never
 * deserializes, so it returns null until FileListXML has been read or set.
 */
using System;
using System.IO;
using Teltetia.Core.Xml;
using Teltetia.Framework.Xml;
using Teltetia.Network.Config;

namespace Teltetia.Core
{
    [Serializable]
    public class NurseCallConfigFileList : WorldEntity
    {
        #region Private Members

        /// <summary>
        /// Source for the proxy that is built on demand; null here means there is nothing to
        /// deserialize.
        /// </summary>
        private byte[] fileListXMLInBytes;  // This member is serialized.

        /// <summary>
        /// Cached proxy, which stays null until it is built from the bytes or assigned.
        /// </summary>
        private NurseCallConfigFileListXMLProxy fileListXML;

        #endregion Private Members

        #region Public Properties

        public byte[] FileListXMLInBytes
        {
            get
            {
                return (fileListXMLInBytes);
            }
            set
            {
                // Setting the bytes does not clear a proxy already held, so FileListXML keeps
                // returning that proxy and the new bytes are not read.
                fileListXMLInBytes = value;
            }
        }

        public NurseCallConfigFileListXMLProxy FileListXML
        {
            get
            {
                // Convert into an object on every call to this property,
                // incase the client hasn't updated this class since the GUI had changed:
                ConvertToXml();
                return (fileListXML);
            }
            set
            {
                // Assigning null clears the proxy but keeps the old bytes, because ConvertToBytes
                // skips a null proxy, so the next read rebuilds the proxy from those bytes.
                fileListXML = value;
                // Convert XML Proxy into in-memory byte stream:
                ConvertToBytes();
            }
        }

        public NurseCallConfigFileListVersionInfo Version
        {
            get
            {
                // Reads the field, not the property, so no deserialization happens here.
                if (fileListXML != null)
                {
                    return (new NurseCallConfigFileListVersionInfo(new ConfigId(fileListXML.SourceMachine,
                                                                        fileListXML.ProjectCreationTime,
                                                                        fileListXML.ProjectCompilationTime,
                                                                        fileListXML.WasCreatedInAReleaseVersion,
                                                                        fileListXML.GUIVersionNumber),
                                                                        fileListXML.DateOfGeneration));
                }
                else
                {
                    return (null);
                }
            }
        }

        #endregion Public Properties

        #region Construction and Destruction

        public NurseCallConfigFileList()
            : base()
        {
        }

        public NurseCallConfigFileList(World world)
            : base()
        {
            World = world;
        }

        #endregion Construction and Destruction

        #region Public Methods

        /// <summary>
        /// Public so callers that change the proxy in place can push those changes back into the
        /// byte array. It does nothing when no proxy is held.
        /// </summary>
        public void ConvertToBytes()
        {
            if (fileListXML != null)
            {
                fileListXMLInBytes = GenericXmlStreamer.RunSerializationToBytes(fileListXML);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Once built, the proxy is reused on every later read, whatever happens to the bytes
        /// afterwards.
        /// </summary>
        private void ConvertToXml()
        {
            // Only convert if we haven't already done so.
            if (fileListXML == null && fileListXMLInBytes != null)
            {
                // Convert in-memory byte stream into XML object:
                fileListXML = GenericXmlStreamer.RunDeSerialization<NurseCallConfigFileListXMLProxy>(new MemoryStream(fileListXMLInBytes));
            }
        }

        #endregion Private Methods
    }
}
