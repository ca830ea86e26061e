// Stand-in for the export renderers of Microsoft.Reporting.WinForms (outside code no registry serves):
// writes a filled report's tables as an Excel workbook (SpreadsheetML 2003 XML, which Excel and
// LibreOffice open) or as comma-separated text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    internal static class ReportExporter
    {
        /// <summary>
        /// The real viewer writes a binary Excel 97-2003 workbook for this format. This stub
        /// instead writes SpreadsheetML 2003 XML under the same .xls extension, with one worksheet
        /// per table named Sheet1, Sheet2 and so on.
        /// </summary>
        public static readonly RenderingExtension Excel = new RenderingExtension("EXCEL", "Excel", "xls");
        public static readonly RenderingExtension Csv = new RenderingExtension("CSV", "CSV (comma delimited)", "csv");

        public static void Export(RenderedReport report, RenderingExtension extension, Stream stream)
        {
            if (extension == Excel)
                WriteExcel(report, stream);
            else
                WriteCsv(report, stream);
        }

        private static void WriteCsv(RenderedReport report, Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(true));
            foreach (RenderedTable table in report.Tables)
            {
                foreach (RenderedCell[] heading in table.HeaderRows)
                    writer.WriteLine(string.Join(",", heading.Select(c => Quote(c.Text))));
                foreach (RenderedCell[] row in table.Rows)
                    writer.WriteLine(string.Join(",", row.Select(c => Quote(c.Text))));
            }
            writer.Flush();
        }

        private static string Quote(string text)
        {
            return "\"" + (text ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        private static void WriteExcel(RenderedReport report, Stream stream)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter xml = XmlWriter.Create(stream, settings))
            {
                xml.WriteStartDocument();
                xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xml.WriteStartElement("Workbook", ss);
                xml.WriteAttributeString("xmlns", "ss", null, ss);
                int sheet = 0;
                foreach (RenderedTable table in report.Tables)
                {
                    xml.WriteStartElement("Worksheet", ss);
                    xml.WriteAttributeString("Name", ss, "Sheet" + (++sheet));
                    xml.WriteStartElement("Table", ss);
                    foreach (RenderedCell[] heading in table.HeaderRows)
                        WriteRow(xml, ss, heading.Select(c => (object)c.Text).ToArray());
                    foreach (object[] values in table.Values)
                        WriteRow(xml, ss, values);
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                xml.WriteEndDocument();
            }
        }

        private static void WriteRow(XmlWriter xml, string ss, object[] values)
        {
            xml.WriteStartElement("Row", ss);
            foreach (object value in values)
            {
                bool number = value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is float || value is double || value is decimal;
                xml.WriteStartElement("Cell", ss);
                xml.WriteStartElement("Data", ss);
                xml.WriteAttributeString("Type", ss, number ? "Number" : "String");
                xml.WriteString(value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture));
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
        }
    }
}
