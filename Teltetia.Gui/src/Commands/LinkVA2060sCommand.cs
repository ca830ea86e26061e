/*
 * Pairs the selected VA2060, as primary, with a second VA2060 the user picks, forming a chassis
 * failover link. The command is enabled only when the selection is a VA2060 that is not already in
 * chassis failover and the manager reports another device of the same type that is free to pair.
 * Execute stops while any VA2060 property dialog is open. It asks for confirmation when
 * channel-based failover is configured, then shows the amplifier chooser. Linking happens only on
 * OK with a VA2060 chosen.
 */
using System.Drawing;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    ///  Links a primary VA2060 with a Secondary VA2060
    /// </summary>
    public class LinkVA2060sCommand : PagingExplorerCommand
    {
        private bool isEmergency;
        #region Constructor

        public LinkVA2060sCommand()
        {
            Name = Resources.IdAddFailoverLink;
            Description = Resources.IdAddFailoverLink;
            // The icon is optional. When the bitmap lookup returns null, Image stays unset;
            // otherwise white pixels are made transparent before it is used.
            var image = ImageService.GetBitmap("VF1_Linked_16.bmp");

            if (image != null)
            {
                image.MakeTransparent(Color.White);
                Image = image;
            }
        }

        public LinkVA2060sCommand(bool emergency)
            : this()
        {
            isEmergency = emergency;
        }

        #endregion

        #region Public Methods and Operators

        public override bool Enabled
        {
            get
            {
                var enabled = false;

                // A selection that is not a VA2060 leaves the command disabled.
                var va2060 = GetSelectedEntity<VA2060>();
                if (va2060 != null)
                {
                    if (!NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(va2060) &&
                        Manager.VA2060.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(va2060) &&
                        Manager.VA2060.DoesAnotherDeviceOfTheSameTypeExistForChassisFailover(va2060))
                    {
                        enabled = true;
                    }
                }
                return enabled;
            }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            // Check that no VA2060 Property Dialogs are open.
            if (DialogController.IsPropertyDialogOpenFor(typeof(VA2060)))
            {
                MessageService.ShowInformation(Resources.IdCloseVA2060Dialogs);
                return;
            }

            var va2060 = GetSelectedEntity<VA2060>();
            if (va2060 != null)
            {
                // When channel-based failover is configured on the device, the user must answer
                // yes. A no ends the command before the chooser appears.
                if (Manager.VA2060.IsConfiguredForChannelBasedFailover(va2060) && !MessageService.AskQuestion(Resources.IdConfirmAddFailoverLink, Resources.IdAddFailoverLink))
                {
                    return;
                }

                // Use the base NetworkedAmplifierProcessor instead of the VA2060 so the ChooseAmplifierDialog works.
                var dialog = new ChooseAmplifierDialog(va2060);
                if (dialog.ShowDialog(MainWindowView.MainWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    // A chooser result that is not a VA2060 leaves both devices unlinked, even
                    // after OK.
                    var secondaryVa2060 = dialog.SelectedDevice as VA2060;
                    if (secondaryVa2060 != null)
                    {
                        // Link the primary VA2060 with the Secondary VA2060
                        NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair(va2060, secondaryVa2060);
                    }
                }
            }
        }
        #endregion
    }
}
