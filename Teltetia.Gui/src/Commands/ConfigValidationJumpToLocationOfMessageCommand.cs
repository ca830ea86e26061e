/*
 * Provides the manual-resolve command for the validation results view. It is enabled when any
 * selected validation message reports that it can be manually resolved. Running it calls
 * ManuallyResolve on the selected messages, so how each one is resolved is decided by the message
 * itself.
 */
#region Imports

using System;
using System.Collections.Generic;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Main;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Resource;

#endregion Imports

namespace Teltetia.Gui.Commands
{
    public class ConfigValidationJumpToLocationOfMessageCommand : BaseCommand
    {
        #region Fields

        private delegate void JumpToLocation(ValidationMessage validationMessage);
        
        private Dictionary<Type, JumpToLocation> jumpToDictionary = new Dictionary<Type,JumpToLocation>();
     
        #endregion Fields

        #region Constructors

        public ConfigValidationJumpToLocationOfMessageCommand()
        {
            Name = Resources.IdManuallyResolve;
            Image = ImageService.GetBitmap("Card-Edit.bmp");
            Category = Resources.IdCommandsConfig;
        }

        #endregion Constructors

        #region Properties

        public override bool Enabled
        {
            get
            {
                // Evaluated on every query and stops at the first selected message that can be
                // manually resolved. With no tree view, or no such selection, the command is
                // disabled.
                ValidationResultsTreeView validationTreeView = MainWindowView.MainWindow.GetValidationTreeView();
                if (validationTreeView != null)
                {
                    foreach (ValidationMessage validationMessage in validationTreeView.SelectedValidationMessages)
                    {
                        if (validationMessage.CanBeManuallyResolved)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        #endregion Properties

        public override void Execute()
        {
            base.Execute();

            // Without a validation tree view, Execute does nothing beyond the base call.
            ValidationResultsTreeView validationTreeView = MainWindowView.MainWindow.GetValidationTreeView();
            if (validationTreeView != null)
            {
                // Every selected message gets ManuallyResolve in selection order. The
                // CanBeManuallyResolved test is applied only in Enabled, not here.
                foreach (ValidationMessage validationMessage in validationTreeView.SelectedValidationMessages)
                {
                    validationMessage.ManuallyResolve();
                }
            }
        }


    }
}
