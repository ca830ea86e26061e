/*
 * Holds how one diagnostic chart is shown: which diagnostic type it plots, whether it is visible,
 * and a custom marker index.
 */
using Teltetia.Devices;


namespace Teltetia.Core
{
  public class DiagnosticChartItem
  {
    private DiagnosticType                              diagnosticType;
    private bool                                        visible;
    private int                                         customMarkerIndex;

    public DiagnosticType DiagnosticType
    {
      get
      {
        return diagnosticType;
      }
      set
      {
        diagnosticType=value;
      }
    }
    public bool Visible
    {
      get
      {
        return visible;
      }
      set
      {
        visible=value;
      }
    }
    public int CustomMarkerIndex
    {
      get
      {
        return customMarkerIndex;
      }
      set
      {
        customMarkerIndex=value;
      }
    }



    public DiagnosticChartItem()
    {
      // Starts at -1 rather than 0, a value outside the range of any list index; visibility starts
      // false.
      customMarkerIndex=-1;
    }
  }
}
