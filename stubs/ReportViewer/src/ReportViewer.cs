// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (outside code no registry serves), written from
// the calls in Teltetia.Gui. A control with the viewer's tool strip ("toolStrip1": page navigation,
// refresh, print, print layout, page setup, export, zoom at index 17, find) over a surface that shows the
// local report either as one continuous page or page by page as it prints. Export writes Excel
// (SpreadsheetML) or CSV after raising ReportExport, which may cancel it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly ToolStrip toolStrip;
        private readonly ToolStripTextBox currentPageBox;
        private readonly ToolStripLabel totalPagesLabel;
        private readonly ToolStripButton printLayoutButton;
        private readonly ToolStripComboBox zoomBox;
        private readonly ToolStripItem[] findItems;
        private readonly ToolStripTextBox findBox;
        private readonly ReportSurface surface;
        private PrinterSettings printerSettings = new PrinterSettings();
        private PageSettings pageSettings;
        private DisplayMode displayMode = DisplayMode.Normal;
        private ZoomMode zoomMode = ZoomMode.Percent;
        private int zoomPercent = 100;
        private RenderedReport report;
        private List<ReportPage> pages = new List<ReportPage>();
        private int currentPage;
        private string message;
        private int lastFoundRow = -1;

        public event CancelEventHandler ReportRefresh;
        public event ExportEventHandler ReportExport;

        public ReportViewer()
        {
            surface = new ReportSurface(this) { Dock = DockStyle.Fill };
            toolStrip = new ToolStrip { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
            currentPageBox = new ToolStripTextBox { Width = 35, Text = "0" };
            currentPageBox.KeyDown += (s, e) => { int page; if (e.KeyCode == Keys.Enter && int.TryParse(currentPageBox.Text, out page)) CurrentPage = page; };
            totalPagesLabel = new ToolStripLabel("0");
            printLayoutButton = new ToolStripButton("Print Layout", null, (s, e) => SetDisplayMode(displayMode == DisplayMode.Normal ? DisplayMode.PrintLayout : DisplayMode.Normal)) { CheckOnClick = false };
            ToolStripDropDownButton export = new ToolStripDropDownButton("Export");
            // Only Excel and CSV are offered here, while the real viewer in local mode also lists
            // PDF and Word.
            foreach (RenderingExtension extension in new[] { ReportExporter.Excel, ReportExporter.Csv })
            {
                RenderingExtension chosen = extension;
                export.DropDownItems.Add(extension.LocalizedName, null, (s, e) => Export(chosen));
            }
            zoomBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            zoomBox.Items.AddRange(new object[] { "Page Width", "Whole Page", "200%", "150%", "100%", "75%", "50%", "25%" });
            zoomBox.SelectedIndexChanged += (s, e) => OnZoomChosen(zoomBox.Text);
            findBox = new ToolStripTextBox { Width = 80 };
            // Back and Stop stay disabled for good here. In the real viewer they return from a
            // drillthrough report and cancel processing.
            ToolStripButton back = new ToolStripButton("Back") { Enabled = false };
            ToolStripButton stop = new ToolStripButton("Stop") { Enabled = false };
            findItems = new ToolStripItem[]
            {
                new ToolStripSeparator(),
                findBox,
                new ToolStripButton("Find", null, (s, e) => Find(false)),
                new ToolStripSeparator(),
                new ToolStripButton("Next", null, (s, e) => Find(true)),
            };
            // The order follows the viewer's own strip, so the zoom box sits at index 17.
            toolStrip.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripButton("|<", null, (s, e) => CurrentPage = 1),
                new ToolStripButton("<", null, (s, e) => CurrentPage = currentPage),
                currentPageBox,
                new ToolStripLabel("of"),
                totalPagesLabel,
                new ToolStripButton(">", null, (s, e) => CurrentPage = currentPage + 2),
                new ToolStripButton(">|", null, (s, e) => CurrentPage = pages.Count),
                new ToolStripSeparator(),
                back,
                stop,
                new ToolStripButton("Refresh", null, (s, e) => OnRefreshClicked()),
                new ToolStripSeparator(),
                new ToolStripButton("Print", null, (s, e) => PrintDialog()),
                printLayoutButton,
                new ToolStripButton("Page Setup", null, (s, e) => PageSetupDialog()),
                export,
                new ToolStripSeparator(),
                zoomBox,
            });
            toolStrip.Items.AddRange(findItems);
            Controls.Add(surface);
            Controls.Add(toolStrip);
        }

        //=================================================================
        // Properties
        //=================================================================
        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public PrinterSettings PrinterSettings
        {
            get { return printerSettings; }
            set { printerSettings = value; }
        }

        public DisplayMode DisplayMode
        {
            get { return displayMode; }
        }

        public ZoomMode ZoomMode
        {
            get { return zoomMode; }
            set { zoomMode = value; surface.UpdateLayout(); }
        }

        public int ZoomPercent
        {
            get { return zoomPercent; }
            set { zoomPercent = value; surface.UpdateLayout(); }
        }

        public bool ShowFindControls
        {
            get { return findItems[0].Visible; }
            set { foreach (ToolStripItem item in findItems) item.Visible = value; }
        }

        /// <summary>Page shown, from 1; values out of range are brought into it.</summary>
        public int CurrentPage
        {
            get { return currentPage + 1; }
            set
            {
                currentPage = Math.Max(0, Math.Min(pages.Count - 1, value - 1));
                currentPageBox.Text = (currentPage + 1).ToString();
                surface.UpdateLayout();
            }
        }

        public int GetTotalPages()
        {
            return pages.Count;
        }

        //=================================================================
        // Methods
        //=================================================================
        public void SetDisplayMode(DisplayMode mode)
        {
            displayMode = mode;
            printLayoutButton.Checked = mode == DisplayMode.PrintLayout;
            Repaginate();
        }

        public void SetPageSettings(PageSettings settings)
        {
            pageSettings = settings;
            Repaginate();
        }

        public PageSettings GetPageSettings()
        {
            // Without settings given, the printer's default page is used. The real viewer starts
            // from the page size and margins of the report definition.
            return pageSettings ?? printerSettings.DefaultPageSettings;
        }

        /// <summary>Fills the report from its data sources again and shows it.</summary>
        public void RefreshReport()
        {
            try
            {
                // The report is filled synchronously on the calling thread here. The real viewer
                // processes it in the background and raises RenderingComplete when done.
                report = localReport.Render();
                message = null;
            }
            catch (Exception e)
            {
                report = null;
                message = "An error occurred during local report processing.\r\n" + e.Message;
            }
            lastFoundRow = -1;
            Repaginate();
        }

        public DialogResult PrintDialog()
        {
            if (report == null)
                return DialogResult.Cancel;
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                document.PrinterSettings = printerSettings;
                document.DefaultPageSettings = GetPageSettings();
                List<ReportPage> printPages = null;
                int index = 0;
                document.PrintPage += (s, e) =>
                {
                    RectangleF area = e.MarginBounds;
                    if (printPages == null)
                        printPages = ReportLayout.Paginate(e.Graphics, report, area.Width, area.Height);
                    ReportLayout.DrawPage(e.Graphics, report, printPages, index, area.X, area.Y, area.Width, area.Height);
                    index++;
                    e.HasMorePages = index < printPages.Count;
                };
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                    document.Print();
                return result;
            }
        }

        /// <summary>
        /// This is private here and returns nothing, while the real viewer exposes PageSetupDialog
        /// as a public method that returns the DialogResult.
        /// </summary>
        private void PageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { PageSettings = GetPageSettings(), PrinterSettings = printerSettings })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SetPageSettings(dialog.PageSettings);
            }
        }

        private void OnRefreshClicked()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ReportRefresh != null)
                ReportRefresh(this, e);
            if (!e.Cancel)
                RefreshReport();
        }

        private void Export(RenderingExtension extension)
        {
            if (report == null)
                return;
            ReportExportEventArgs e = new ReportExportEventArgs(extension);
            if (ReportExport != null)
                ReportExport(this, e);
            if (e.Cancel)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = string.Format("{0} (*.{1})|*.{1}", extension.LocalizedName, extension.FileExtension);
                // The suggested file name comes from the control's Text, or "Report" when that is
                // empty. The real viewer uses the report's display name.
                dialog.FileName = (Text.Length > 0 ? Text : "Report") + "." + extension.FileExtension;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                using (FileStream stream = File.Create(dialog.FileName))
                {
                    ReportExporter.Export(report, extension, stream);
                }
            }
        }

        private void OnZoomChosen(string text)
        {
            if (text == "Page Width")
                ZoomMode = ZoomMode.PageWidth;
            else if (text == "Whole Page")
                ZoomMode = ZoomMode.FullPage;
            else
            {
                zoomMode = ZoomMode.Percent;
                ZoomPercent = int.Parse(text.TrimEnd('%'));
            }
        }

        /// <summary>Goes to the page of the next row holding the find text.</summary>
        private void Find(bool next)
        {
            if (report == null || findBox.Text.Length == 0)
                return;
            List<RenderedCell[]> rows = report.Tables.SelectMany(t => t.Rows).ToList();
            int start = next ? lastFoundRow + 1 : 0;
            for (int i = start; i < rows.Count; i++)
            {
                if (rows[i].Any(c => c.Text.IndexOf(findBox.Text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    lastFoundRow = i;
                    RenderedCell[] found = rows[i];
                    CurrentPage = pages.FindIndex(p => p.Lines.Any(l => l.Cells == found)) + 1;
                    return;
                }
            }
            lastFoundRow = -1;
        }

        //=================================================================
        // Page geometry (hundredths of an inch)
        //=================================================================
        internal RenderedReport Report { get { return report; } }
        internal List<ReportPage> Pages { get { return pages; } }
        internal int PageIndex { get { return currentPage; } }
        internal string Message { get { return message; } }

        /// <summary>
        /// Paper size and margins of the page settings; without an installed printer the settings
        /// throw on reading, so the values given to them are read back, or Letter with 1 inch margins.
        /// </summary>
        internal void PageGeometry(out SizeF paper, out RectangleF printable)
        {
            PageSettings settings = GetPageSettings();
            bool landscape = Read(settings, s => s.Landscape, "landscape", false);
            PaperSize size = Read<PaperSize>(settings, s => s.PaperSize, "paperSize", null);
            Margins margins = Read(settings, s => s.Margins, "margins", null) ?? new Margins(100, 100, 100, 100);
            paper = size == null ? new SizeF(850, 1100) : new SizeF(size.Width, size.Height);
            if (landscape)
                paper = new SizeF(paper.Height, paper.Width);
            printable = new RectangleF(margins.Left, margins.Top, paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom);
        }

        private static T Read<T>(PageSettings settings, Func<PageSettings, T> getter, string field, T fallback)
        {
            try
            {
                return getter(settings);
            }
            catch (InvalidPrinterException)
            {
                FieldInfo info = typeof(PageSettings).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
                object value = info == null ? null : info.GetValue(settings);
                return value is T ? (T)value : fallback;
            }
        }

        private void Repaginate()
        {
            pages = new List<ReportPage>();
            if (report != null)
            {
                SizeF paper;
                RectangleF printable;
                PageGeometry(out paper, out printable);
                using (Graphics g = surface.CreateGraphics())
                {
                    // In normal mode every row goes onto one endless page here. The real viewer's
                    // interactive view breaks pages at the report's interactive height.
                    pages = ReportLayout.Paginate(g, report, printable.Width, displayMode == DisplayMode.PrintLayout ? printable.Height : float.MaxValue);
                }
            }
            totalPagesLabel.Text = pages.Count.ToString();
            CurrentPage = 1;
        }
    }

    /// <summary>Draws the report's current page (or the whole report in the normal mode), zoomed.</summary>
    internal sealed class ReportSurface : Panel
    {
        private const int Border = 10;
        private readonly ReportViewer viewer;

        public ReportSurface(ReportViewer viewer)
        {
            this.viewer = viewer;
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        private SizeF PageSize(Graphics g, out RectangleF printable)
        {
            SizeF paper;
            viewer.PageGeometry(out paper, out printable);
            if (viewer.DisplayMode == DisplayMode.Normal && viewer.Pages.Count > 0)
            {
                // One continuous page as high as its content.
                paper = new SizeF(paper.Width, printable.Top + ReportLayout.ContentHeight(g, viewer.Report, viewer.Pages[0], printable.Width) + printable.Top);
                printable = new RectangleF(printable.X, printable.Y, printable.Width, float.MaxValue);
            }
            return paper;
        }

        private float Scale(Graphics g, SizeF paper)
        {
            float pixels = g.DpiX / 100f;
            switch (viewer.ZoomMode)
            {
                case ZoomMode.PageWidth:
                    return Math.Max(0.05f, (ClientSize.Width - 2 * Border) / paper.Width);
                case ZoomMode.FullPage:
                    return Math.Max(0.05f, Math.Min((ClientSize.Width - 2 * Border) / paper.Width, (ClientSize.Height - 2 * Border) / paper.Height));
                default:
                    return pixels * viewer.ZoomPercent / 100f;
            }
        }

        public void UpdateLayout()
        {
            if (viewer.Report != null)
            {
                using (Graphics g = CreateGraphics())
                {
                    RectangleF printable;
                    SizeF paper = PageSize(g, out printable);
                    float scale = Scale(g, paper);
                    AutoScrollMinSize = new Size((int)(paper.Width * scale) + 2 * Border, (int)(paper.Height * scale) + 2 * Border);
                }
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (viewer.Report == null || viewer.Pages.Count == 0)
            {
                if (viewer.Message != null)
                    g.DrawString(viewer.Message, Font, Brushes.White, new RectangleF(Border, Border, ClientSize.Width - 2 * Border, ClientSize.Height));
                return;
            }
            RectangleF printable;
            SizeF paper = PageSize(g, out printable);
            float scale = Scale(g, paper);
            g.TranslateTransform(AutoScrollPosition.X + Border, AutoScrollPosition.Y + Border);
            g.ScaleTransform(scale, scale);
            g.FillRectangle(Brushes.DimGray, 4, 4, paper.Width, paper.Height);
            g.FillRectangle(Brushes.White, 0, 0, paper.Width, paper.Height);
            ReportLayout.DrawPage(g, viewer.Report, viewer.Pages, viewer.PageIndex, printable.X, printable.Y, printable.Width, printable.Height);
        }
    }
}
