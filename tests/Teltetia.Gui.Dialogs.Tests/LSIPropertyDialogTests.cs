/*
 * Checks that the LSI property dialog's indicator mapping grid lists every GPIO1 in the world,
 * numbered in the order they were added. It also checks that a pick made in the grid is written to
 * the LSI when changes are applied. The device service is started before the project is created
 * and stopped after the project is closed, and each test runs in its own temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Network.Services;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class LSIPropertyDialogTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Teltetia.Gui.Dialogs.Tests", Guid.NewGuid().ToString("N"));

        public LSIPropertyDialogTests()
        {
            Directory.CreateDirectory(folder);
            DeviceService.InitialiseService();
            Project.NewProject(1, Path.Combine(folder, "site.vop"), "Site", "Main", "00:11:22:33:44:55", false);
        }

        public void Dispose()
        {
            Project.CloseProject();
            DeviceService.FinaliseService();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GPIO1IndicatorListNamesEachGPIO1AndThePickReachesTheLSI()
        {
            World world = Project.Universe.Worlds[0];
            LSI lsi = Manager.LSI16.Add(world, true);
            GPIO1 first = Manager.GPIO1.Add(world);
            GPIO1 second = Manager.GPIO1.Add(world);

            using (LSIPropertyDialog dialog = new LSIPropertyDialog(lsi))
            {
                dialog.Show();
                // The grid view is private, so reflection reads it. Row 0 and the DeviceA column
                // are focused so that ShowEditor opens that cell's combo.
                GridView view = (GridView)typeof(LSIPropertyDialog).GetField("lsi16eIndicatorMappingGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns["DeviceA"];
                view.ShowEditor();
                ComboBoxEdit combo = (ComboBoxEdit)view.ActiveEditor;
                combo.ShowPopup();
                // Opening the popup exposes a single Windows Forms list inside the combo. Its item
                // texts are what the user sees: none first, then each GPIO1 numbered from 01.
                ComboBox list = combo.Controls.OfType<ComboBox>().Single();

                Assert.Equal(new[] { Teltetia.Resource.Resources.IdNone, "[GPIO1:01] " + first.Name, "[GPIO1:02] " + second.Name }, list.Items.Cast<object>().Select(list.GetItemText));

                list.SelectedIndex = 2;
                // Closing the editor commits index 2, the second GPIO1, to the cell. ApplyChanges
                // then copies the grid to the LSI, which the last assert checks after the dialog
                // is disposed.
                view.CloseEditor();
                Assert.Equal("[GPIO1:02] " + second.Name, view.GetRowCellDisplayText(0, view.FocusedColumn));
                dialog.ApplyChanges();
            }

            Assert.Same(second, lsi.LSI16eIndicatorAssignments.Single().AssignedDevices.Single().Device);
        }
    }
}
