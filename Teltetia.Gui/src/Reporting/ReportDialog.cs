/*
 * Shows a local report in a window whose viewer has a custom zoom drop-down, and fills the
 * report's common parameters before rendering. The constructor builds the viewer and then swaps
 * the toolbar's zoom item. The ReportViewer property exposes the viewer to callers, and
 * PrepareReport applies print layout, page orientation and the title, universe, project and user
 * parameters, then refreshes.
 */
using Microsoft.Reporting.WinForms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Reporting
{
    public class ReportDialog : BaseWindowView 
    {
        private System.ComponentModel.IContainer components;
        ReportViewer reportViewer1;


        public ReportDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the swap needs the viewer and its toolbar
            // to already exist.
            ReplaceDefaultZoomComboBox();
        }


        //=================================================================
        // Properties
        //=================================================================
        public ReportViewer ReportViewer
        {
            get
            {
                return reportViewer1;
            }
        }

        //=================================================================
        // Methods
        //=================================================================

        public void PrepareReport(string reportTitle, bool landscape)
        {
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.ZoomPercent = 100;
            // Orientation is changed on a page-settings object and then handed back through
            // SetPageSettings.
            var ps = reportViewer1.PrinterSettings.DefaultPageSettings;
            ps.Landscape = landscape;
            reportViewer1.SetPageSettings(ps);

            var title = new ReportParameter("ReportTitle", reportTitle);
            var un = new ReportParameter("UniverseName", Project.Universe.Name);
            var pp = new ReportParameter("ProjectPath", Project.CurrentFileName);
            var ur = new ReportParameter("UserName", SecurityService.CurrentUser.UserName);
            // These parameter names must match parameters declared in the loaded report
            // definition.
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { un, pp, ur, title });
            // Renders again so the new parameters and page settings take effect.
            reportViewer1.RefreshReport();
        }




        private void ReplaceDefaultZoomComboBox()
        {
            // Searches the viewer's child controls recursively for its built-in toolbar by name.
            ToolStrip controlStrip = (ToolStrip) reportViewer1.Controls.Find("toolStrip1", true)[0];

            if (controlStrip != null)
            {

                // remove the defalt toolstrip control;
                controlStrip.Items.RemoveAt(17);

                // replace it with a safe one
                RestrictedZoomComboBox zoomBox = new RestrictedZoomComboBox(reportViewer1);
                // Inserting at the same index puts the new box where the removed item sat in the
                // toolbar order.
                controlStrip.Items.Insert(17, zoomBox);

            }

        }




        //=================================================

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ShowFindControls = false;
            this.reportViewer1.Size = new System.Drawing.Size(792, 566);
            this.reportViewer1.TabIndex = 0;
            // 
            // IdReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.reportViewer1);
            this.Name = "ReportViewer";
            this.Text = "IdReports";
            this.ResumeLayout(false);

        }
    }







}
