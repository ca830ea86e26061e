using System.Diagnostics;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
  public class OpenLSI16WebInterface : PagingExplorerCommand
  {
    public OpenLSI16WebInterface()
      : this(false)
    {
    }

    public OpenLSI16WebInterface(bool isEVariant)
    {
      if (isEVariant)
      {
        Name = Resources.IdOpenLSI16eWebInterface;
        Description = Resources.IdOpenLSI16eWebInterfaceDesc;
      }
      else
      {
        Name = Resources.IdOpenLSI16WebInterface;
        Description = Resources.IdOpenLSI16WebInterfaceDesc;
      }
    }

    public override bool Enabled
    {
      get
      {
        LSI lsi = GetSelectedEntity<LSI>();
        return (lsi != null && lsi.TCPEnabled && lsi.IpAddress != null && lsi.IpAddress != System.Net.IPAddress.Any);
      }
    }

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      LSI lsi = GetSelectedEntity<LSI>();
      // Opens the unit's root page over plain HTTP in the default browser.
      Process.Start("http://" + lsi.IpAddress.ToString() + "/");
    }
  }
}
