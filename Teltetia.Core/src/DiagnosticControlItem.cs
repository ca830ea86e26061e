/*
 * Owns an ordered list of chart items for one diagnostic control and hands them out by index,
 * creating one on demand.
 */
using System.Collections.Generic;

using Teltetia.Devices;


namespace Teltetia.Core
{
  public class DiagnosticControlItem
  {
    private List<DiagnosticChartItem>                  diagnosticChartList;

    public List<DiagnosticChartItem> DiagnosticChartList
    {
      get
      {
        return diagnosticChartList;
      }
      set
      {
        diagnosticChartList=value;
      }
    }

    public DiagnosticControlItem()
    {
      diagnosticChartList=new List<DiagnosticChartItem>();
    }


    /// <summary>
    /// Returns the existing item when index is below Count. Otherwise, if creation is allowed, it
    /// appends a new item at the end: with two items and index 5, the new item lands at position 2,
    /// not 5. When createIfNotExists is false, a missing index returns null.
    /// </summary>
    public DiagnosticChartItem GetDiagnosticChart(int index, bool createIfNotExists=true)
    {
      if (diagnosticChartList.Count>index)
        return diagnosticChartList[index];
      else if(createIfNotExists)
      {
        var diagnosticChartItem=new DiagnosticChartItem();
        diagnosticChartList.Add(diagnosticChartItem);
        return diagnosticChartItem;
      }

      return null;
    }
  }
}
