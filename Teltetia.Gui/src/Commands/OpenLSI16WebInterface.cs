/*
 * Command that opens the web page served by the selected LSI in an external handler. Its label is
 * chosen for either the LSI16 or the LSI16e variant by the constructor flag.
 */
using System;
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
        // Enabled requires TCP to be on and a concrete address; IPAddress.Any counts as having no
        // address.
        return (lsi != null && lsi.TCPEnabled && lsi.IpAddress != null && lsi.IpAddress != System.Net.IPAddress.Any);
      }
    }

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      LSI lsi = GetSelectedEntity<LSI>();
      string url = "http://" + lsi.IpAddress.ToString() + "/";
      // Mono on Linux hands a URL to no opener itself, so there it goes to xdg-open.
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        Process.Start(url);
      else
        Process.Start("xdg-open", url);
    }
  }
}
