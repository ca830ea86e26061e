/*
 * Drives the non-Teltetia devices dialog as a user would: two CobraNet bundles exist, two devices
 * are added from the panel's toolbar, and auto-assign is clicked. The result must pass the panel's
 * own validation, and after it is applied to the world it must also pass the configuration's rule.
 * Controls are found by walking the dialog's control tree, and toolbar items are found by key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Controls;
using Teltetia.Network;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class NonTeltetiaDevicesDialogTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public NonTeltetiaDevicesDialogTests()
        {
            Directory.CreateDirectory(folder);
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        public void Dispose()
        {
            Project.CloseProject();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AutoAssignGivesEachBundleOneTransmitterAndAReceiverOnAnotherDevice()
        {
            World world = Project.Universe.Worlds[0];
            // Creates one unicast bundle numbered 60000 and one multicast bundle numbered 61, so
            // auto-assign has both kinds to place.
            foreach (ushort number in new ushort[] { 60000, 61 })
            {
                NonTeltetiaBundle bundle = Manager.NonTeltetiaCobraNetDeviceManager.CreateBundle(number == 61 ? CobraNetBundleTypes.Multicast : CobraNetBundleTypes.Unicast);
                bundle.BundleNumber = number;
                world.NonTeltetiaBundles.Add(bundle);
            }

            using (NonTeltetiaDevicesDialog dialog = new NonTeltetiaDevicesDialog())
            {
                dialog.SetWorld(world);
                dialog.Show();
                NonTeltetiaDevicesPanel panel = Descendants(dialog).OfType<NonTeltetiaDevicesPanel>().Single();
                // The panel may hold several toolbars. The one holding the auto-assign item is
                // also the one whose new-device button is clicked.
                ToolStrip tools = Descendants(panel).OfType<ToolStrip>().Single(t => t.Items.ContainsKey("autoAssignButton"));
                tools.Items["newDeviceButton"].PerformClick();
                tools.Items["newDeviceButton"].PerformClick();
                tools.Items["autoAssignButton"].PerformClick();

                // What the dialog's OK checks before it keeps the devices.
                Assert.Empty(panel.PerformValidation());
                // ApplyChanges is what copies the panel's devices into the world. Without it, the
                // count checked below would not reach 2.
                panel.ApplyChanges();
            }

            // The world keeps them, and the configuration's own rule passes them.
            Assert.Equal(2, world.NonTeltetiaDevices.Count);
            Assert.Empty(ValidationRuleNonTeltetiaCobraNetDevices.Validate(world));
        }

        /// <summary>
        /// Yields every control below the given one, depth first, with each parent before its
        /// children. The given control itself is not included.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
