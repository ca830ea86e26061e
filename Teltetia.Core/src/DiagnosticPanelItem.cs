/*
 * Keeps the saved diagnostic state of one device panel, identified by device type, device id and
 * world id. Alongside that identity it holds the visible channel numbers, control items, dialog
 * items and remote handle commands, a data file name, a display time and a scroll position. Both
 * constructors create the four lists empty, so they are non-null on a new object until a setter
 * replaces them. The two indexed getters reuse an existing item or append a new one.
 * DiagnosticSettings uses Compare to find a panel by its three identifiers.
 */
using System.Collections.Generic;

using Teltetia.Devices;


namespace Teltetia.Core
{
  public class DiagnosticPanelItem
  {
    /// <summary>
    /// Identity matched by Compare; the parameterless constructor leaves all three at their
    /// defaults.
    /// </summary>
    private DeviceType                                  deviceType;
    private byte                                        deviceId;
    private byte                                        worldId;
    /// <summary>
    /// Lists owned by this panel. Clear empties them in place, so any caller holding one of these
    /// references also sees it empty.
    /// </summary>
    private List<int>                                   visibleChannels;
    private List<DiagnosticControlItem>                 diagnosticControlList;
    private List<DiagnosticDialogItem>                  diagnosticDialogList;
    private List<DiagnosticRemoteHandleCommand>         diagnosticRemoteHandleCommandList;
    private string                                      dataFile;
    private uint                                        displayTime;
    private int                                         scrollPosition;


    public List<int> VisibleChannels
    {
      get
      {
        return visibleChannels;
      }
      set
      {
        visibleChannels=value;
      }
    }

    public List<DiagnosticControlItem> DiagnosticControlList
    {
      get
      {
        return diagnosticControlList;
      }
      set
      {
        diagnosticControlList=value;
      }
    }

    public List<DiagnosticDialogItem> DiagnosticDialogList
    {
      get
      {
        return diagnosticDialogList;
      }
      set
      {
        diagnosticDialogList=value;
      }
    }

    public List<DiagnosticRemoteHandleCommand> DiagnosticRemoteHandleCommandList
    {
      get
      {
        return diagnosticRemoteHandleCommandList;
      }
      set
      {
        diagnosticRemoteHandleCommandList=value;
      }
    }

    public string DataFile
    {
      get
      {
        return dataFile;
      }
      set
      {
        dataFile=value;
      }
    }

    public uint DisplayTime
    {
      get
      {
        return displayTime;
      }
      set
      {
        displayTime=value;
      }
    }

    public int ScrollPosition
    {
      get
      {
        return scrollPosition;
      }
      set
      {
        scrollPosition=value;
      }
    }



    public DeviceType DeviceType
    {
      get
      {
        return deviceType;
      }
      set
      {
        deviceType=value;
      }
    }

    public byte DeviceId
    {
      get
      {
        return deviceId;
      }
      set
      {
        deviceId=value;
      }
    }




    public byte WorldId
    {
      get
      {
        return worldId;
      }
      set
      {
        worldId=value;
      }
    }




    /// <summary>
    /// Creates only the lists; device type, device id and world id stay at their defaults until set
    /// through the properties.
    /// </summary>
    public DiagnosticPanelItem()
    {
      visibleChannels                                   =new List<int>();
      diagnosticControlList                             =new List<DiagnosticControlItem>();
      diagnosticDialogList                              =new List<DiagnosticDialogItem>();
      diagnosticRemoteHandleCommandList                 =new List<DiagnosticRemoteHandleCommand>();
    }


    public DiagnosticPanelItem(DeviceType deviceType, byte deviceId, byte worldId)
    {
      visibleChannels                                   =new List<int>();
      diagnosticControlList                             =new List<DiagnosticControlItem>();
      diagnosticDialogList                              =new List<DiagnosticDialogItem>();
      diagnosticRemoteHandleCommandList                 =new List<DiagnosticRemoteHandleCommand>();
      this.deviceType                                   =deviceType;
      this.deviceId                                     =deviceId;
      this.worldId                                      =worldId;
    }


    /// <summary>
    /// Empties the four lists but keeps the identity, data file, display time and scroll position,
    /// so the panel still matches the same device afterwards.
    /// </summary>
    public void Clear()
    {
      visibleChannels.Clear();
      diagnosticControlList.Clear();
      diagnosticDialogList.Clear();
      diagnosticRemoteHandleCommandList.Clear();
    }


    /// <summary>
    /// True only when device id, device type and world id are all equal.
    /// </summary>
    public bool Compare(DeviceType deviceType, byte deviceId, byte worldId)
    {
      return (this.deviceId==deviceId && this.deviceType==deviceType && this.worldId==worldId);
    }


    /// <summary>
    /// Uses the same index rule as DiagnosticControlItem.GetDiagnosticChart. An existing index
    /// returns that item; any other index appends one new item at the end. For example, with zero
    /// controls, index 3 returns a new item that sits at position 0.
    /// </summary>
    public DiagnosticControlItem GetDiagnosticControl(int index, bool createIfNotExists=true)
    {
      if (diagnosticControlList.Count>index)
        return diagnosticControlList[index];
      else if(createIfNotExists)
      {
        var diagnosticButtonItem=new DiagnosticControlItem();
        diagnosticControlList.Add(diagnosticButtonItem);
        return diagnosticButtonItem;
      }

      return null;
    }


    /// <summary>
    /// Same rule for dialogs; with createIfNotExists false, a missing index returns null instead of
    /// growing the list.
    /// </summary>
    public DiagnosticDialogItem GetDiagnosticDialog(int index, bool createIfNotExists=true)
    {
      if (diagnosticDialogList.Count>index)
        return diagnosticDialogList[index];
      else if(createIfNotExists)
      {
        var diagnosticDialogItem=new DiagnosticDialogItem();
        diagnosticDialogList.Add(diagnosticDialogItem);
        return diagnosticDialogItem;
      }

      return null;
    }
  }
}
