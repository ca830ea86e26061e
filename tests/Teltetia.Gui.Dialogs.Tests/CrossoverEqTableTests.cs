/*
 * Loads a Linkwitz-Riley low-pass and a Butterworth high-pass into channel 1 of a
 * CrossoverEqTable2, then turns on the Bessel types. It checks that each channel-1 type combo box
 * still shows the type of its own filter after the switch.
 */
using System.Windows.Forms;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Gui.Controls.DspControls;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class CrossoverEqTableTests
    {
        [Fact]
        public void TheTypesShownStayThoseOfTheEqsWhenBesselTypesAreOffered()
        {
            using (CrossoverEqTable2 table = new CrossoverEqTable2())
            {
                CrossoverEq lpf = new CrossoverEq { Type = CrossoverEqTypes.LinkwitzRiley4 };
                CrossoverEq hpf = new CrossoverEq { Type = CrossoverEqTypes.Butterworth4, SubType = CrossoverEqSubTypes.HighPass };
                // The pair is loaded first, so the switch below acts on combo boxes that already
                // show a selection.
                table.UpdateEqPair(lpf, hpf, 1);

                table.ShowBesselFilterTypes = true;

                Assert.Equal(CrossoverEq.GetCrossoverEqTypeString(CrossoverEqTypes.LinkwitzRiley4), TypeShown(table, "chan1LpfTypeComboBox"));
                Assert.Equal(CrossoverEq.GetCrossoverEqTypeString(CrossoverEqTypes.Butterworth4), TypeShown(table, "chan1HpfTypeComboBox"));
            }
        }

        private static object TypeShown(Control table, string comboName)
        {
            // Find searches nested controls, and [0] throws if no control has that name.
            return ((ComboBox)table.Controls.Find(comboName, true)[0]).SelectedItem;
        }
    }
}
