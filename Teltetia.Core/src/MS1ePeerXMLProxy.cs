/*
 * XML shape of one peer entry, written as three attributes: Id as a byte, and PeerId and IPAddress
 * as strings. The public parameterless constructor lets XmlSerializer create instances.
 */
using System;
using System.Xml.Serialization;


namespace Teltetia.Core
{
  [Serializable]
  public class MS1ePeerXMLProxy
  {
    private byte                        id;
    private string                      peerId;
    private string                      ipAddress;

    [XmlAttribute("Id")]
    public byte Id
    {
    get
    {
      return id;
    }
      set
      {
        id=value;
      }
    }

    [XmlAttribute]
    public string PeerId
    {
      get
      {
        return peerId;
      }
      set
      {
        peerId=value;
      }
    }

    [XmlAttribute]
    public string IPAddress
    {
      get
      {
        return ipAddress;
      }
      set
      {
        ipAddress=value;
      }
    }

    public MS1ePeerXMLProxy()
    {
    }
  }
}
