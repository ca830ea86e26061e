using Microsoft.Reporting.WinForms;
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Reporting
{
    /// <summary>
    /// The ReportViewer's control strip has a combo box that allows the
    /// user to enter specific zoom amounts. This can cause problems such as 
    /// 0%. This box simply replaces that combo with a drop down list.
    /// </summary>
    public class RestrictedZoomComboBox : ToolStripComboBox
    {
        ReportViewer reportViewer;
        string[] selections = new string[] { "Page Width", "Whole Page", "200%", "150%", "100%", "75%", "50%", "10%" };

        public RestrictedZoomComboBox(ReportViewer OwningReportViewer)
        {
            reportViewer = OwningReportViewer;
            // The entries are bound as a data source, so changing the array changes the choices
            // shown.
            ComboBox.DataSource = selections;
            ComboBox.SelectionStart = 0;
            ComboBox.Width = (int)(ComboBox.Width * 0.75);
            // DropDownList stops free typing, so only the listed zoom values can ever reach the
            // handler.
            ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
        }

        void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text is the selected list entry; entries other than the two named modes must be a
            // number followed by '%', or SetZoomPercent's parse throws.
            switch (Text)
            {
                case "Page Width":
                    reportViewer.ZoomMode = ZoomMode.PageWidth;
                    break;
                case "Whole Page":
                    reportViewer.ZoomMode = ZoomMode.FullPage;
                    break;
                default:
                    SetZoomPercent(Text);
                    break;

            }
        }

        private void SetZoomPercent(string percent)
        {
            reportViewer.ZoomMode = ZoomMode.Percent;
            // Strips the trailing sign so Int32.Parse can read it, e.g. "150%" becomes "150" and
            // sets 150.
            percent = percent.TrimEnd(new char[] { '%' });
            reportViewer.ZoomPercent = Int32.Parse(percent);
        }


    }
}
