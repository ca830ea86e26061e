using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Switches an LSI between its standard and "e" variant and keeps the option module and
    /// indicator assignments consistent with the new variant.
    /// </summary>
    public class ToggleLSI16EmergencyModeCommand : PagingExplorerCommand
    {
        /// <summary>
        /// Enables or Disables the command.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public override bool Enabled
        {
            get
            {
                // Only enable if the property dialog of the selected LSI is closed.
                return base.Enabled && !DialogController.IsPropertyDialogOpenFor(GetSelectedEntity<LSI>());
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleLSI16EmergencyModeCommand"/> class.
        /// </summary>
        public ToggleLSI16EmergencyModeCommand()
        {
            Name = "Toggle LSI Emergency Mode";
            Image = ImageService.GetBitmap("Properties.bmp");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleLSI16EmergencyModeCommand"/> class.
        /// </summary>
        public ToggleLSI16EmergencyModeCommand(bool isAnEVariant) : this()
        {
            // The caption names the target variant, so an "e" unit is offered conversion to LSI16
            // and a standard unit conversion to LSI16e.
            Name = isAnEVariant ? Resources.IdConvertToLSI16 : Resources.IdConvertToLSI16e;
            Description = isAnEVariant ? Resources.IdConvertToLSI16Desc : Resources.IdConvertToLSI16eDesc;
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }


            var lsi = GetSelectedEntity<LSI>();

            if (lsi != null)
            {
                // The flag is flipped first; the branches below act on the new value.
                lsi.IsAnEVariant = !lsi.IsAnEVariant;

                if (lsi.IsAnEVariant)
                {
                    // An existing option module is kept; an IM16 is created only when none is
                    // fitted, and each of its inputs is pointed back at it.
                    if (lsi.OptionModule == null)
                    {
                        var im16 = new IM16();
                        lsi.OptionModule = im16;

                        foreach (var m in im16.Inputs)
                        {
                            m.OptionModule = im16;
                        }
                    }
                }
                else
                {
                    ((List<LSI16eIndicatorAssignment>)lsi.LSI16eIndicatorAssignments).Clear();
                }

                // The change is flagged to the config server before the core update is pushed for
                // this LSI.
                ConfigServerService.ConfigChangeMade();
                UpdateCoreCommand.Execute(lsi, true);
            }
        }
    }
}
