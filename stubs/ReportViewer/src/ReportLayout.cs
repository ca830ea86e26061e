// Stand-in for the page layout of Microsoft.Reporting.WinForms (outside code no registry serves): splits a
// filled report into pages (page header, table headings repeated on each page, rows, page footer) and
// draws a page. All sizes are hundredths of an inch, fonts are in world units, so the same code draws on
// screen (scaled by the zoom) and on a printer page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Microsoft.Reporting.WinForms
{
    internal sealed class PageLine
    {
        public RenderedTable Table;
        public RenderedCell[] Cells;
        public float Height;
        public bool Heading;
    }

    internal sealed class ReportPage
    {
        public readonly List<PageLine> Lines = new List<PageLine>();
    }

    internal static class ReportLayout
    {
        private const float Padding = 3f;
        private const float Gap = 10f;

        public static Font FontFor(TextBoxDefinition def)
        {
            // Every text box is drawn in the generic sans-serif family, whatever font family the
            // report defines, and only the size and bold setting are taken over. The real viewer
            // uses the report's own fonts.
            return new Font(FontFamily.GenericSansSerif, def.FontSizePt * 100f / 72f, def.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World);
        }

        /// <summary>Column widths, narrowed in proportion where the table is wider than the page.</summary>
        public static float[] Widths(RenderedTable table, float width)
        {
            // A table wider than the page is narrowed here to fit. The real viewer keeps the
            // defined widths and spreads the overflow onto further pages.
            float total = table.Widths.Sum();
            float factor = total > width && total > 0 ? width / total : 1f;
            return table.Widths.Select(w => w * factor).ToArray();
        }

        private static float TextHeight(Graphics g, TextBoxDefinition def, string text, float width)
        {
            using (Font font = FontFor(def))
            {
                return g.MeasureString(string.IsNullOrEmpty(text) ? " " : text, font, new SizeF(Math.Max(1f, width - 2 * Padding), 100000f)).Height + 2 * Padding;
            }
        }

        private static float RowHeight(Graphics g, RenderedCell[] cells, float[] widths)
        {
            float height = 0f;
            for (int i = 0; i < cells.Length && i < widths.Length; i++)
                height = Math.Max(height, TextHeight(g, cells[i].Definition, cells[i].Text, widths[i]));
            return height;
        }

        private static float BandHeight(Graphics g, RenderedReport report, List<TextBoxDefinition> band, float width, int page, int pages)
        {
            float height = 0f;
            foreach (TextBoxDefinition box in band)
                height += TextHeight(g, box, report.Context.Evaluate(box.Value, null, page, pages), width);
            return band.Count > 0 ? height + Gap : 0f;
        }

        /// <summary>
        /// Splits the report into pages of the given size; with a height of float.MaxValue all rows
        /// stay on one page.
        /// </summary>
        public static List<ReportPage> Paginate(Graphics g, RenderedReport report, float width, float height)
        {
            float available = height - BandHeight(g, report, report.Header, width, 999, 999) - BandHeight(g, report, report.Footer, width, 999, 999);
            List<ReportPage> pages = new List<ReportPage>();
            ReportPage page = new ReportPage();
            pages.Add(page);
            float used = 0f;
            foreach (RenderedTable table in report.Tables)
            {
                float[] widths = Widths(table, width);
                List<PageLine> headings = table.HeaderRows.Select(r => new PageLine { Table = table, Cells = r, Heading = true, Height = RowHeight(g, r, widths) }).ToList();
                float headingHeight = headings.Sum(h => h.Height);
                if (page.Lines.Count > 0)
                    used += Gap;
                page.Lines.AddRange(headings);
                used += headingHeight;
                foreach (RenderedCell[] row in table.Rows)
                {
                    PageLine line = new PageLine { Table = table, Cells = row, Height = RowHeight(g, row, widths) };
                    if (used + line.Height > available && page.Lines.Any(l => !l.Heading))
                    {
                        page = new ReportPage();
                        pages.Add(page);
                        page.Lines.AddRange(headings);
                        used = headingHeight;
                    }
                    page.Lines.Add(line);
                    used += line.Height;
                }
            }
            return pages;
        }

        /// <summary>Height the page needs when it is not cut to a paper size.</summary>
        public static float ContentHeight(Graphics g, RenderedReport report, ReportPage page, float width)
        {
            return BandHeight(g, report, report.Header, width, 1, 1) + page.Lines.Sum(l => l.Height) + Gap + BandHeight(g, report, report.Footer, width, 1, 1);
        }

        /// <summary>Draws page index (from 0) into the printable area at x, y.</summary>
        public static void DrawPage(Graphics g, RenderedReport report, List<ReportPage> pages, int index, float x, float y, float width, float height)
        {
            int pageNumber = index + 1;
            float top = y;
            foreach (TextBoxDefinition box in report.Header)
                top += DrawText(g, box, report.Context.Evaluate(box.Value, null, pageNumber, pages.Count), x, top, width);
            if (report.Header.Count > 0)
                top += Gap;

            RenderedTable lastTable = null;
            using (Pen pen = new Pen(Color.Gray, 0f))
            {
                foreach (PageLine line in pages[index].Lines)
                {
                    if (lastTable != null && line.Table != lastTable)
                        top += Gap;
                    lastTable = line.Table;
                    float[] widths = Widths(line.Table, width);
                    float left = x;
                    for (int i = 0; i < line.Cells.Length && i < widths.Length; i++)
                    {
                        RectangleF cell = new RectangleF(left, top, widths[i], line.Height);
                        if (line.Heading)
                            g.FillRectangle(Brushes.Gainsboro, cell);
                        g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                        using (Font font = FontFor(line.Cells[i].Definition))
                        {
                            g.DrawString(line.Cells[i].Text, font, Brushes.Black, new RectangleF(cell.X + Padding, cell.Y + Padding, cell.Width - 2 * Padding, cell.Height - 2 * Padding));
                        }
                        left += widths[i];
                    }
                    top += line.Height;
                }
            }

            float footerHeight = BandHeight(g, report, report.Footer, width, pageNumber, pages.Count);
            float bottom = height == float.MaxValue ? top + Gap : y + height - footerHeight + Gap;
            foreach (TextBoxDefinition box in report.Footer)
                bottom += DrawText(g, box, report.Context.Evaluate(box.Value, null, pageNumber, pages.Count), x, bottom, width);
        }

        private static float DrawText(Graphics g, TextBoxDefinition box, string text, float x, float y, float width)
        {
            float height = TextHeight(g, box, text, width);
            using (Font font = FontFor(box))
            {
                g.DrawString(text, font, Brushes.Black, new RectangleF(x + Padding, y + Padding, width - 2 * Padding, height));
            }
            return height;
        }
    }
}
