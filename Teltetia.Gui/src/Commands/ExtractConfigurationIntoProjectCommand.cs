/*
 * Pulls the configuration from the running system into the loaded project through
 * ConfigurationExtractionDialog. Execute needs this command's own checks to pass, and those of a
 * new CompileProjectCommand. It also needs no other forms to be open and the universe to pass
 * StructureOfUniverseIsValid. It then marks the configuration window as open, shows the dialog
 * modally, and afterwards sets the MS1 configuration build version back to 0 and logs that to the
 * network console. Enabled additionally requires network security to be verified.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Summary description for ExtractConfigurationIntoProjectCommand.
    /// </summary>
    public class ExtractConfigurationIntoProjectCommand : SecureCommand
    {
        /// <summary>
        /// Summary description for ExtractConfigurationIntoProjectCommand.
        /// </summary>
        public ExtractConfigurationIntoProjectCommand()
            : base()
        {
            Name = Resources.IdExtractConfigFromSystem;
            Description = Resources.IdExtractConfigFromSystemDesc;
            Category = Resources.IdCommandsNetwork;
            ShortcutKeys = Keys.F8;
            Image = ImageService.GetBitmap("acquire.bmp");
        }

        public override bool Enabled
        {
            get { return base.Enabled && Project.Universe != null && NetworkService.IsSecurityVerified && !DialogController.OpenConfigurationWindow; }
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert) return;
            var compileCommand = new CompileProjectCommand();
            // A CompileProjectCommand is built only to reuse its CanExecuteAlert result, so
            // extraction is refused under the same conditions as compiling; its Execute is never
            // called.
            if (!compileCommand.CanExecuteAlert) return;

            if (SendProjectConfigurationCommand.CheckOpenForms())
            {
                if (!StructureOfUniverseIsValid())
                {
                    MessageBox.Show(Resources.IdATeltetiaUniverseRequiresAtLeastOneMS1WithAValidIPInEveryWorld, Resources.IdExtractionCannotProceedAsTheUniverseStructureIsInvalid);
                    return;
                }
                DialogController.OpenConfigurationWindow = true;

                var dlg = new ConfigurationExtractionDialog();
                dlg.ShowDialog();

                // Back to Latest Configuration
                NetworkServiceConsole.LogToConsole(this, "Reverting back to Latest Configuration Settings");
                // This runs after the modal dialog closes, however it was closed.
                MS1ConfigurationSettings.SetTeltetiaConfigurationBuildVersion(0);
            }
            else
                MessageBox.Show(Resources.IdUpdateConfigWindowWarning, Resources.IdCloseAllWindows);
        }

        private bool StructureOfUniverseIsValid()
        {
            // Look for a world with no MS1s and return false if found
            if (Project.Universe.Worlds.Count > 1)
            {
                foreach (var world in Project.Universe.Worlds)
                {
                    if (world.MS1s.Count == 0)
                    {
                        return false;
                    }
                }
            }

            // Look for a world with an MS1 and no Non-Zero IP Addresses and return false if found
            var entryFound = false;
            // entryFound is set at the first MS1 and never reset, while foundNonZeroIP restarts
            // for each world. The inner break leaves only the byte loop, so the remaining MS1s are
            // still visited.
            foreach (var world in Project.Universe.Worlds)
            {
                var foundNonZeroIP = false;
                foreach (var ms1 in world.MS1s)
                {
                    entryFound = true;
                    var bytes = ms1.ControlIPAddress.GetAddressBytes();
                    foreach (var b in bytes)
                    {
                        if (b != 0x00)
                        {
                            foundNonZeroIP = true;
                            break;
                        }
                    }
                }
                if (entryFound && !foundNonZeroIP)
                {
                    return false;

                }
            }

            // Nurse Call Row Specific Added 9/13/2016
            foreach (World world in Project.Universe.Worlds)
            {
                if (world.TTS1s.Count > 0 && world.MS1s.Count == 0)
                    return false;
            }

            return true;
        }
    }
}
