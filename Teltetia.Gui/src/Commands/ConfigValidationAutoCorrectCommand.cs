/*
 * Provides the auto-correct command for the validation results view. It is enabled when at least
 * one selected validation message can be auto-corrected. Running it auto-corrects each such
 * message and passes the returned outcome to the tree view through SetAutoCorrectionResult.
 */
#region Imports

using System.Windows.Forms;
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
    public class ConfigValidationAutoCorrectCommand : BaseCommand
    {
        #region Constructors

        public ConfigValidationAutoCorrectCommand()
        {
            Name = Resources.IdAutoCorrect;
            Category = Resources.IdCommandsConfig;
            Image = ImageService.GetBitmap("tts_voice_default.bmp");
        }

        #endregion Constructors

        #region Properties

        public override bool Enabled
        {
            get
            {
                // Evaluated on every query and stops at the first correctable selected message.
                // With no validation tree view, or no correctable selection, the command stays
                // disabled.
                ValidationResultsTreeView validationTreeView = MainWindowView.MainWindow.GetValidationTreeView();
                if (validationTreeView != null)
                {
                    foreach (ValidationMessage validationMessage in validationTreeView.SelectedValidationMessages)
                    {
                        if (validationMessage.CanBeAutoCorrected)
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

            ValidationResultsTreeView validationTreeView = MainWindowView.MainWindow.GetValidationTreeView();
            if (validationTreeView != null)
            {
                // Selected messages that cannot be auto-corrected are skipped. Each correctable
                // one is corrected, and the value AutoCorrect returns is recorded against that
                // message in the tree view.
                foreach (ValidationMessage validationMessage in validationTreeView.SelectedValidationMessages)
                {
                    if (validationMessage.CanBeAutoCorrected)
                    {
                        validationTreeView.SetAutoCorrectionResult(validationMessage, validationMessage.AutoCorrect());
                    }
                }
            }
        }
    }
}
