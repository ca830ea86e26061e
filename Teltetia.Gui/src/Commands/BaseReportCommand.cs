/*
 * Shows an embedded local report bound to one DataTable, in a common way for every report command.
 * A subclass passes the title, embedded resource name, data source name and table to the
 * constructor, and fills the table in LoadTableData. Execute runs the base security check, calls
 * LoadTableData and then ShowReport. ShowReport wires a new ReportDialog to that same table. The
 * viewer's refresh event reloads the table in place, and its export event can cancel an Excel
 * export, so whatever LoadTableData leaves in the table is what the dialog shows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Reporting;
using static Teltetia.Gui.Main.MainWindowView;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Defines an abstract class for reporting on Configurations in the Teltetia Project. These reports 
    /// correspond to specific embedded reports, and this class ensures standardised loading of these
    /// reports.
    /// </summary>
    /// <typeparam name="T">Must inherit from <see cref="DataTable"/>.</typeparam>
    public abstract class BaseReportCommand<T> : SecureCommand where T : DataTable
    {
        /// <summary>
        /// This one table instance is given to the report data source. LoadTableData refills it
        /// before the first show and again on each viewer refresh.
        /// </summary>
        private readonly T dataTable;
        private readonly string reportTitle;
        private readonly string reportEmbeddedResourceName;
        private readonly string reportDataSourceName;
        private readonly bool landscape;

        protected BaseReportCommand(string reportTitle,
                                     string reportEmbeddedResourceName,
                                     string reportDataSourceName,
                                     T dataTable,
                                     bool landscape = false)
        {
            this.reportTitle = reportTitle;
            this.reportEmbeddedResourceName = reportEmbeddedResourceName;
            this.reportDataSourceName = reportDataSourceName;
            this.dataTable = dataTable;
            this.landscape = landscape;
            Name = reportTitle;
            Description = reportTitle;
            Category = Resource.Resources.IdCommandsReports;
            Image = Services.ImageService.GetBitmap("Reports_16.png");
        }

        public override bool Enabled
        {
            // Is a Project is Open.
            get
            {
                return Project.Universe != null;
            }
        }

        private void ShowReport()
        {
            ReportDialog reportDialog = new ReportDialog();

            reportDialog.ReportViewer.ReportRefresh += OnReportRefresh;
            reportDialog.ReportViewer.ReportExport += OnReportExport;
            
            // Specify unique Report to be displayed as embedded resource
            reportDialog.ReportViewer.LocalReport.ReportEmbeddedResource = reportEmbeddedResourceName;

            // define the data source to show where the data will come from.
            ReportDataSource dataSource = new ReportDataSource(reportDataSourceName, dataTable);
            // The data source name has to match the dataset name in the embedded report
            // definition, or the report cannot find its data.
            reportDialog.ReportViewer.LocalReport.DataSources.Add(dataSource);

            // Prepare Report
            reportDialog.PrepareReport(reportTitle, landscape);

            // Show Report
            reportDialog.Show(MainWindow);                        
        }

        public override void Execute()
        {
            base.Execute();
            if (!CanExecuteAlert)
                return;

            // The table is loaded before ShowReport, so the first render sees filled rows.
            LoadTableData(dataTable);
            ShowReport();
        }

        private void OnReportExport(object sender, ReportExportEventArgs e)
        {
            // Only the export format whose localized name is Excel, compared case-insensitively,
            // is checked; every other format passes untouched.
            if (e.Extension.LocalizedName.Equals("Excel", StringComparison.OrdinalIgnoreCase))
            {
                // More than 65535 rows cancels the export after a message. For example, 65535 rows
                // exports, but 65536 is refused.
                if (dataTable.Rows.Count > 65535)
                {
                    MessageService.ShowInformation(Resource.Resources.IdReportContainsTooManyRowsToExportToExcel);
                    e.Cancel = true;
                }                
            }
        }

        /// <summary>
        /// The table is reloaded into the same instance, so the viewer renders the new rows without
        /// a new data source.
        /// </summary>
        protected void OnReportRefresh(object sender, CancelEventArgs e)
        {
            LoadTableData(dataTable);
        }

        protected abstract void LoadTableData(T dataTable);

    }
}
