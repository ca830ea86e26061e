/*
 * XML shape of one page code. Page number, name, priority, infinite flag and length in seconds are
 * written as attributes named Id, Name, Priority, Infinite and Length. Zones are written as a list
 * of byte elements named Zone. The public parameterless constructor lets XmlSerializer create
 * instances, and Zones stays null until it is set or filled by deserialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Teltetia.Core
{
  [Serializable]
  public class PageCodeXMLProxy
  {
    private ushort                        pageNo;
    private string                        pageName;
    private byte                          priority;
    private bool                          isInfiniteLengthPage;
    private int                           pageLengthInSeconds;
    private List<byte>                    zones;

    [XmlAttribute("Id")]
    public ushort PageNo
    {
    get
    {
      return pageNo;
    }
      set
      {
        pageNo=value;
      }
    }

    [XmlAttribute("Name")]
    public string PageName
    {
      get
      {
        return pageName;
      }
      set
      {
        pageName=value;
      }
    }

    [XmlAttribute]
    public byte Priority
    {
      get
      {
        return priority;
      }
      set
      {
        priority=value;
      }
    }

    /// <summary>
    /// Each zone byte becomes its own Zone element, placed inside a wrapper element named after the
    /// property.
    /// </summary>
    [XmlArrayItem("Zone")]
    public List<byte> Zones
    {
      get
      {
        return zones;
      }
      set
      {
        zones=value;
      }
    }

    [XmlAttribute("Infinite")]
    public bool IsInfiniteLengthPage
    {
      get
      {
        return isInfiniteLengthPage;
      }
      set
      {
        isInfiniteLengthPage=value;
      }
    }


    /// <summary>
    /// Length is stored even when Infinite is true; this class does not link the two values.
    /// </summary>
    [XmlAttribute("Length")]
    public int PageLengthInSeconds
    {
      get
      {
        return pageLengthInSeconds;
      }
      set
      {
        pageLengthInSeconds=value;
      }
    }

    public PageCodeXMLProxy()
    {
    }
  }
}
