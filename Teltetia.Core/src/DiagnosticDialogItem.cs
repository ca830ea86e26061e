/*
 * Records one diagnostic dialog: its position and size as plain integers and the control item
 * whose charts it shows. The constructor creates an empty control item, so DiagnosticControltem is
 * not null on a new object unless a caller sets it to null. Position and size start at zero.
 */
namespace Teltetia.Core
{
  public class DiagnosticDialogItem
  {
    private DiagnosticControlItem                      diagnosticControltem;
    private int                                        locationX;
    private int                                        locationY;
    private int                                        width;
    private int                                        height;


    public DiagnosticControlItem DiagnosticControltem
    {
      get
      {
        return diagnosticControltem;
      }
      set
      {
        diagnosticControltem=value;
      }
    }

    public int LocationX
    {
      get
      {
        return locationX;
      }
      set
      {
        locationX=value;
      }
    }

    public int LocationY
    {
      get
      {
        return locationY;
      }
      set
      {
        locationY=value;
      }
    }

    public int Width
    {
      get
      {
        return width;
      }
      set
      {
        width=value;
      }
    }

    public int Height
    {
      get
      {
        return height;
      }
      set
      {
        height=value;
      }
    }




    public DiagnosticDialogItem()
    {
      diagnosticControltem=new DiagnosticControlItem();
    }
  }
}
