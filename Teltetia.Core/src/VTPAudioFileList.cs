/*
 * Holds an audio file list's XML as raw bytes and exposes it as a proxy object. The bytes are
 * deserialised on the first read of VTPAudioFileListXml and the result is cached; Version reads
 * that cached proxy to report its config id and generation time.
 */
using System;
using System.IO;
using Teltetia.Framework.Xml;
using Teltetia.Network.Config;
using Teltetia.Core.Xml;

namespace Teltetia.Core
{
    [Serializable]
    public class VTPAudioFileList : WorldEntity
    {
        byte[] vtpAudioFileListXmlInBytes;
        VTPAudioFileListXmlProxy vtpAudioFileListXml;

        public byte[] VTPAudioFileListXmlInBytes
        {
            get
            {
                return vtpAudioFileListXmlInBytes;
            }
            set
            {
                vtpAudioFileListXmlInBytes = value;
            }
        }

        public VTPAudioFileListXmlProxy VTPAudioFileListXml
        {
            get
            {
                // The bytes are deserialised only once. Setting new bytes afterwards does not
                // refresh a cached proxy unless the proxy is first set to null.
                if (vtpAudioFileListXml == null && vtpAudioFileListXmlInBytes != null)
                {
                    vtpAudioFileListXml = GenericXmlStreamer.RunDeSerialization<VTPAudioFileListXmlProxy>(new MemoryStream(vtpAudioFileListXmlInBytes));                    
                }
                return vtpAudioFileListXml;
            }
            set
            {
                vtpAudioFileListXml = value;
            }
        }

        public VTPAudioFileListVersionInfo Version
        {
            get 
            { 
                // This reads the field, not the property, so Version is null until the proxy has
                // been set or read through VTPAudioFileListXml, even when bytes are present.
                if(vtpAudioFileListXml != null)
                {
                    return new VTPAudioFileListVersionInfo( vtpAudioFileListXml.ConfigId, vtpAudioFileListXml.DateOfGeneration );
                }
                return null;
            }
        }

        public VTPAudioFileList()
        {

        }

        public VTPAudioFileList(World world)
        {
            this.World = world;
        }
    }
}
