/*
 * Top-level container of diagnostic panels, one per device identity, looked up by device type,
 * device id and world id.
 */
using System.Collections.Generic;

using Teltetia.Devices;


namespace Teltetia.Core
{
  public class DiagnosticSettings
  {
    private List<DiagnosticPanelItem>                   diagnosticPanelList;
    public   List<DiagnosticPanelItem> DiagnosticPanelList
    {
      get
      {
        return diagnosticPanelList;
      }
      set
      {
        diagnosticPanelList = value;
      }
    }


    public DiagnosticSettings()
    {
      diagnosticPanelList                                 = new List<DiagnosticPanelItem>();
    }


    /// <summary>
    /// Searches the list in order and returns the first panel whose Compare matches. On a miss it
    /// creates a panel with those three identifiers and appends it, so later calls with the same
    /// identifiers return that same object. With createIfNotExists false, a miss returns null.
    /// </summary>
    public DiagnosticPanelItem GetDiagnosticPanel(DeviceType deviceType, byte deviceId, byte worldId, bool createIfNotExists=true)
    {
      for (int index=0; index<diagnosticPanelList.Count; index++)
      {
        if (diagnosticPanelList[index].Compare(deviceType, deviceId, worldId))
          return diagnosticPanelList[index];
      }

      if(createIfNotExists)
      {
        var diagnosticPanelItem=new DiagnosticPanelItem(deviceType, deviceId, worldId);
        diagnosticPanelList.Add(diagnosticPanelItem);
        return diagnosticPanelItem;
      }

      return null;
    }
  }
}
