/*
 * Adds an MS1 device to the world that holds the current selection, checking the per-world limit
 * first, and then runs the VoIP prompt command for the new device. The constructor flag only picks
 * the label and description. Execute later recovers the extended choice by comparing Name with the
 * extended label, so Name must keep the value the constructor gave it. CanAdd is static so other
 * code can test the limit without running the command.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    public class AddMS1Command : PagingExplorerCommand
    {
        #region Public Methods and Operators

        public AddMS1Command(Boolean isExtendedHardware)
        {
            Name = isExtendedHardware ? Resources.IdAddMS1e : Resources.IdAddMS1;
            Description = isExtendedHardware ? Resources.IdAddMS1eDesc : Resources.IdAddMS1Desc;
            Image = ImageService.GetBitmap(Devices.DeviceType.MS1);
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            var world = GetWorldOfSelectedEntity();
            if (!CanAdd(true, world))
            {
                return;
            }

            var ms1 = Manager.MS1.Add(world);
            // Name was set from the constructor flag, so a match with the extended label marks an
            // extended-hardware command. The new device is then flagged, and its generated name
            // and description are overwritten.
            if (Name == Resources.IdAddMS1e)
            {
                ms1.IsExtendedHardware = true;
                ms1.Description = Resources.IdMS1e;
                ms1.Name = Resources.IdMS1e;
            }
            new AddMS1VoIPPromptCommand(ms1).Execute();

        }

        /// <summary>
        /// Returns true unless the manager refuses another MS1 for this world. showMessage only
        /// decides whether that refusal also shows the limit warning.
        /// </summary>
        public static bool CanAdd(bool showMessage, World world)
        {
            var canAdd = true;

            if (!Manager.MS1.CanAdd(world))
            {
                if (showMessage)
                {
                    MessageService.ShowWarning(string.Format(Resources.IdMS1Limit, SystemLimits.MaxMS1s));
                }

                canAdd = false;
            }
            return canAdd;
        }

        #endregion
    }
}
