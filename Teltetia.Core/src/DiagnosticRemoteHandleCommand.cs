/*
 * Records one remote handle command from diagnostics: the handle, the value and whether it
 * succeeded. It formats these for display through resource strings.
 */
using Teltetia.Resource;


namespace Teltetia.Core
{
  public class DiagnosticRemoteHandleCommand
  {
    private uint                                       handle;
    private uint                                       value;
    private bool                                       successful;

    public uint Handle
    {
      get
      {
        return handle;
      }
      set
      {
        handle=value;
      }
    }
    public uint Value
    {
      get
      {
        return value;
      }
      set
      {
        this.value=value;
      }
    }
    public bool Successful
    {
      get
      {
        return successful;
      }
      set
      {
        successful=value;
      }
    }




    public DiagnosticRemoteHandleCommand()
    {
    }


    public DiagnosticRemoteHandleCommand(uint handle, uint value, bool successful)
    {
      this.handle=handle;
      this.value=value;
      this.successful=successful;
    }


    /// <summary>
    /// Picks the succeeded or failed resource format and passes handle and value as uppercase
    /// hexadecimal with no prefix or padding, so handle 255 and value 16 become "FF" and "10".
    /// </summary>
    public override string ToString()
    {
      if (successful)
        return(string.Format(Resources.IdHandeIdValueStatusSucceeded, handle.ToString("X"), value.ToString("X")));
      else
        return(string.Format(Resources.IdHandeIdValueStatusFailed, handle.ToString("X"), value.ToString("X")));
    }
  }
}
