/*
 * Command that links a selected VA4030 with a second VA4030 as a chassis failover pair. It is
 * enabled only when the selected device is not already configured for chassis failover and the
 * manager reports another device of the same type. Execute refuses while any VA4030 property
 * dialog is open, asks for confirmation if channel-based failover is configured, and then lets the
 * user pick the partner in ChooseAmplifierDialog before linking the two.
 */
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{

  public class LinkVA4030sCommand : PagingExplorerCommand
  {

    public LinkVA4030sCommand()
    {
      Name = Resources.IdAddFailoverLink;
      Description = Resources.IdAddFailoverLink;
      // The bitmap may be null. Only a loaded image has white made transparent and is assigned;
      // otherwise Image keeps its default.
      System.Drawing.Bitmap image = ImageService.GetBitmap("VF1_Linked_16.bmp");
      if (image != null)
      {
        image.MakeTransparent(System.Drawing.Color.White);
        Image = image;
      }
    }

    #region accessors

    public override bool Enabled
    {
      get
      {
        bool canLink = false;

        VA4030 vf1 = GetSelectedEntity<VA4030>();
        if (vf1 != null)
        {
          if (!NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(vf1) && Manager.VA4030.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(vf1) && Manager.VA4030.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(vf1))
          {
            canLink = true;
          }
        }

        return canLink;
      }
    }

    #endregion accessors

    #region public methods

    public override void Execute()
    {
      base.Execute();
      if (!CanExecuteAlert) return;

      // The check is made by type, so an open dialog for any VA4030, not only the selected one,
      // blocks linking.
      if (DialogController.IsPropertyDialogOpenFor(typeof(VA4030)))
      {
        MessageService.ShowInformation(Resources.IdCloseVA4030Dialogs);
        return;
      }

      VA4030 vf1 = GetSelectedEntity<VA4030>();

      if (vf1 != null)
      {
        // A device already configured for channel-based failover needs an explicit yes; declining
        // leaves it unchanged.
        if (Manager.VA4030.IsConfiguredForChannelBasedFailover(vf1))
        {
          if (!MessageService.AskQuestion(Resources.IdConfirmAddFailoverLink, Resources.IdAddFailoverLink))
          {
            return;
          }
        }

        ChooseAmplifierDialog cad = new ChooseAmplifierDialog(vf1);
        if (cad.ShowDialog(MainWindowView.MainWindow) == DialogResult.OK)
        {
          // The dialog's choice is cast with as, so a missing or non-VA4030 choice links nothing
          // even after OK.
          VA4030 chosenVF1 = cad.SelectedDevice as VA4030;
          if (chosenVF1 != null)
          {
            NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(vf1, chosenVF1);
          }
        }
      }
    }

    #endregion public methods
  }
}
