/*
 * Packages the generated configuration for live interworld paging as three byte arrays: the
 * settings XML and two .conf files, one for PJSIP and one for extensions. The settings XML is
 * parsed on demand into a proxy object and cached. DateOfGeneration and Version read from that
 * proxy, and fall back to KermitTime.TheEpoch or null when there are no settings bytes.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Teltetia.Framework.Xml;
using Teltetia.Network.Config;
using Teltetia.Network.Time;


namespace Teltetia.Core
{
  [Serializable()]
  public class LiveInterworldPagingConfigFile : BaseEntity
  {
    private byte[]                                      interworldLivePagingSettingsInXML;
    private byte[]                                      extensionsConfFile;
    private byte[]                                      pjSipConfFile;
    private LiveInterworldPagingConfigXMLProxy          interworldLivePagingSettingsProxy;


    /// <summary>
    /// Reading this can trigger the first parse of the XML bytes through
    /// InterworldLivePagingSettingsXML.
    /// </summary>
    public DateTime DateOfGeneration
    {
      get
      {
        if (InterworldLivePagingSettingsXML!=null)
          return InterworldLivePagingSettingsXML.DateOfGeneration;
        else
          return KermitTime.TheEpoch;
      }
    }

    public InterworldLivePagingConfigVersionInfo Version
    {
      get
      {
        // Builds a config id from the proxy's source machine, project creation and compilation
        // times, release flag and GUI version number, then pairs it with the generation date. A
        // new object is returned on every read.
        if (InterworldLivePagingSettingsXML!=null)
          return new InterworldLivePagingConfigVersionInfo(new ConfigId(InterworldLivePagingSettingsXML.SourceMachine, InterworldLivePagingSettingsXML.ProjectCreationTime, InterworldLivePagingSettingsXML.ProjectCompilationTime, InterworldLivePagingSettingsXML.WasCreatedInAReleaseVersion, InterworldLivePagingSettingsXML.GUIVersionNumber), InterworldLivePagingSettingsXML.DateOfGeneration);
        else
          return null;
      }
    }

    public byte[] InterworldLivePagingSettingsXMLInBytes
    {
      get
      {
        return interworldLivePagingSettingsInXML;
      }
      set
      {
        interworldLivePagingSettingsInXML=value;
      }
    }


    public byte[] PJSipConfInBytes
    {
      get
      {
        return pjSipConfFile;
      }
      set
      {
        pjSipConfFile=value;
      }
    }


    public byte[] ExtensionsConfInBytes
    {
      get
      {
        return extensionsConfFile;
      }
      set
      {
        extensionsConfFile=value;
      }
    }


    public LiveInterworldPagingConfigXMLProxy InterworldLivePagingSettingsXML
    {
      get
      {
        // Parses only once: the proxy is cached on first read, so new bytes assigned afterwards
        // are not reflected until the proxy setter replaces it. Setting the proxy to null makes
        // the next read parse the current bytes again.
        if(interworldLivePagingSettingsProxy==null && InterworldLivePagingSettingsXMLInBytes!=null)
          interworldLivePagingSettingsProxy=GenericXmlStreamer.RunDeSerialization<LiveInterworldPagingConfigXMLProxy>(new MemoryStream(InterworldLivePagingSettingsXMLInBytes));

        return interworldLivePagingSettingsProxy;
      }
      set
      {
        interworldLivePagingSettingsProxy=value;
      }
    }
  }
}
