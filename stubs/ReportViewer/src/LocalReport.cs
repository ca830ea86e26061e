// Stand-in for Microsoft.Reporting.WinForms.LocalReport (outside code no registry serves), written from
// the calls in Teltetia.Gui. It reads the plain subset of a report definition (.rdlc, RDL 2008/2010 XML)
// that the program's reports use: report parameters, data sets with their fields, page header and footer
// text boxes, and tables (Tablix) of static header rows and one detail row. Text box values are literals
// or expressions made of Fields!X.Value, Parameters!X.Value, Globals!PageNumber / TotalPages /
// ExecutionTime / ReportName and "quoted" text joined with &. Detail rows follow the data table's default
// view, so its sort applies.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private string reportEmbeddedResource;
        private string reportPath;
        private ReportDefinition definition;

        public string ReportEmbeddedResource
        {
            get { return reportEmbeddedResource; }
            set { reportEmbeddedResource = value; definition = null; }
        }

        public string ReportPath
        {
            get { return reportPath; }
            set { reportPath = value; definition = null; }
        }

        public string DisplayName { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        /// <summary>
        /// Sets the values of parameters; each must be declared in the report definition.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            ReportDefinition def = Definition;
            foreach (ReportParameter parameter in values)
            {
                if (!def.ParameterNames.Contains(parameter.Name, StringComparer.OrdinalIgnoreCase))
                    throw new ArgumentException(string.Format("The report definition has no parameter named '{0}'.", parameter.Name));
                // Only a parameter's first value is kept, so a multi-value parameter loses the
                // rest; the library's LocalReport keeps every value of such a parameter.
                parameters[parameter.Name] = parameter.Values.Count > 0 ? parameter.Values[0] : null;
            }
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        internal ReportDefinition Definition
        {
            get
            {
                if (definition == null)
                    definition = ReportDefinition.Load(OpenDefinition());
                return definition;
            }
        }

        /// <summary>
        /// The definition comes from ReportPath, else from the embedded resource of that name in any
        /// loaded assembly.
        /// </summary>
        private Stream OpenDefinition()
        {
            if (!string.IsNullOrEmpty(reportPath))
                return File.OpenRead(reportPath);
            if (string.IsNullOrEmpty(reportEmbeddedResource))
                throw new LocalProcessingException("No report definition has been specified.");
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                    continue;
                Stream stream = assembly.GetManifestResourceStream(reportEmbeddedResource);
                if (stream != null)
                    return stream;
            }
            throw new LocalProcessingException(string.Format("The report definition '{0}' has not been found.", reportEmbeddedResource));
        }

        /// <summary>
        /// Fills the definition's tables from the data sources, evaluating each text box.
        /// </summary>
        internal RenderedReport Render()
        {
            ReportDefinition def = Definition;
            RenderedReport report = new RenderedReport();
            report.Header = def.PageHeader;
            report.Footer = def.PageFooter;
            report.Context = this;
            foreach (TableDefinition table in def.Tables)
            {
                ReportDataSource source = dataSources[table.DataSetName];
                if (source == null)
                    throw new LocalProcessingException(string.Format("A data source instance has not been supplied for the data source '{0}'.", table.DataSetName));
                RenderedTable rendered = new RenderedTable();
                rendered.Widths = table.ColumnWidths.ToArray();
                foreach (List<TextBoxDefinition> headerRow in table.HeaderRows)
                    rendered.HeaderRows.Add(headerRow.Select(cell => new RenderedCell(Evaluate(cell.Value, null, 0, 0), cell)).ToArray());
                foreach (DataRow row in Rows(source.Value))
                {
                    rendered.Rows.Add(table.DetailRow.Select(cell => new RenderedCell(Evaluate(cell.Value, row, 0, 0), cell)).ToArray());
                    rendered.Values.Add(table.DetailRow.Select(cell => EvaluateValue(cell.Value, row)).ToArray());
                }
                report.Tables.Add(rendered);
            }
            return report;
        }

        private static IEnumerable<DataRow> Rows(object value)
        {
            DataTable table = value as DataTable;
            if (table == null)
            {
                DataView view = value as DataView;
                if (view == null)
                    throw new LocalProcessingException("Only DataTable and DataView data sources are supported.");
                return view.Cast<DataRowView>().Select(r => r.Row).ToList();
            }
            return table.DefaultView.Cast<DataRowView>().Select(r => r.Row).ToList();
        }

        /// <summary>
        /// A lone field expression keeps its typed value (for export); anything else is text.
        /// </summary>
        private object EvaluateValue(string expression, DataRow row)
        {
            string field = SingleField(expression);
            if (field != null && row != null && row.Table.Columns.Contains(field))
                return row[field];
            return Evaluate(expression, row, 0, 0);
        }

        private static string SingleField(string expression)
        {
            if (expression == null || !expression.StartsWith("="))
                return null;
            string term = expression.Substring(1).Trim();
            if (term.StartsWith("Fields!") && term.EndsWith(".Value") && term.IndexOf('&') < 0)
                return term.Substring(7, term.Length - 13);
            return null;
        }

        internal string Evaluate(string expression, DataRow row, int pageNumber, int totalPages)
        {
            if (string.IsNullOrEmpty(expression) || expression[0] != '=')
                return expression ?? string.Empty;
            StringBuilder result = new StringBuilder();
            foreach (string rawTerm in SplitTerms(expression.Substring(1)))
            {
                string term = rawTerm.Trim();
                if (term.Length >= 2 && term[0] == '"' && term[term.Length - 1] == '"')
                {
                    result.Append(term.Substring(1, term.Length - 2).Replace("\"\"", "\""));
                }
                else if (term.StartsWith("Fields!") && term.EndsWith(".Value"))
                {
                    string name = term.Substring(7, term.Length - 13);
                    if (row == null || !row.Table.Columns.Contains(name))
                        throw new LocalProcessingException(string.Format("The expression refers to the field '{0}', which the data does not hold.", name));
                    object value = row[name];
                    result.Append(value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture));
                }
                else if (term.StartsWith("Parameters!") && term.EndsWith(".Value"))
                {
                    string name = term.Substring(11, term.Length - 17);
                    string value;
                    parameters.TryGetValue(name, out value);
                    result.Append(value);
                }
                else if (term == "Globals!PageNumber")
                {
                    result.Append(pageNumber);
                }
                else if (term == "Globals!TotalPages")
                {
                    result.Append(totalPages);
                }
                else if (term == "Globals!ExecutionTime")
                {
                    // Each evaluation reads the clock again, so cells of one report can show
                    // different times; in the library ExecutionTime is the single time the report
                    // began to run.
                    result.Append(DateTime.Now.ToString(CultureInfo.CurrentCulture));
                }
                else if (term == "Globals!ReportName")
                {
                    result.Append(Path.GetFileNameWithoutExtension(reportEmbeddedResource ?? reportPath ?? string.Empty));
                }
                else
                {
                    // A term that matches none of the forms above goes into the text as written;
                    // the library evaluates text box values as full Visual Basic expressions, so
                    // functions, arithmetic and other operators work there.
                    result.Append(term);
                }
            }
            return result.ToString();
        }

        /// <summary>Splits at each &amp; outside quotes.</summary>
        private static IEnumerable<string> SplitTerms(string expression)
        {
            StringBuilder term = new StringBuilder();
            bool quoted = false;
            foreach (char c in expression)
            {
                if (c == '"')
                    quoted = !quoted;
                if (c == '&' && !quoted)
                {
                    yield return term.ToString();
                    term.Clear();
                }
                else
                {
                    term.Append(c);
                }
            }
            yield return term.ToString();
        }
    }

    internal sealed class TextBoxDefinition
    {
        public string Value = string.Empty;
        /// <summary>
        /// A text box with no FontSize in the definition gets 8pt here; RDL's default font size is
        /// 10pt.
        /// </summary>
        public float FontSizePt = 8f;
        public bool Bold;
    }

    internal sealed class TableDefinition
    {
        public string DataSetName;
        public readonly List<float> ColumnWidths = new List<float>();
        public readonly List<List<TextBoxDefinition>> HeaderRows = new List<List<TextBoxDefinition>>();
        public List<TextBoxDefinition> DetailRow = new List<TextBoxDefinition>();
    }

    /// <summary>The parts of a report definition the stand-in reads. Sizes are in hundredths of an inch.</summary>
    internal sealed class ReportDefinition
    {
        public readonly List<string> ParameterNames = new List<string>();
        public readonly List<TextBoxDefinition> PageHeader = new List<TextBoxDefinition>();
        public readonly List<TextBoxDefinition> PageFooter = new List<TextBoxDefinition>();
        public readonly List<TableDefinition> Tables = new List<TableDefinition>();

        public static ReportDefinition Load(Stream stream)
        {
            XDocument document;
            using (stream)
            {
                try
                {
                    document = XDocument.Load(stream);
                }
                catch (System.Xml.XmlException e)
                {
                    throw new LocalProcessingException("The report definition is not valid XML.", e);
                }
            }
            ReportDefinition def = new ReportDefinition();
            XElement root = document.Root;
            foreach (XElement parameter in Descendants(root, "ReportParameter"))
                def.ParameterNames.Add((string)parameter.Attribute("Name"));
            foreach (XElement header in Descendants(root, "PageHeader"))
                def.PageHeader.AddRange(Descendants(header, "Textbox").Select(ReadTextBox));
            foreach (XElement footer in Descendants(root, "PageFooter"))
                def.PageFooter.AddRange(Descendants(footer, "Textbox").Select(ReadTextBox));
            foreach (XElement tablix in Descendants(root, "Tablix"))
            {
                TableDefinition table = new TableDefinition();
                table.DataSetName = Value(tablix, "DataSetName");
                foreach (XElement column in Descendants(tablix, "TablixColumn"))
                    table.ColumnWidths.Add(ParseSize(Value(column, "Width")));
                // The library tells detail rows from headings by the Tablix row hierarchy, not by
                // whether a cell reads a field. Here a heading row with a Fields! expression
                // becomes the detail row, and when several rows read fields only the last one is
                // kept.
                foreach (XElement row in Descendants(tablix, "TablixRow"))
                {
                    List<TextBoxDefinition> cells = Descendants(row, "Textbox").Select(ReadTextBox).ToList();
                    // The row whose cells read fields repeats once per data row; the others are headings.
                    if (cells.Any(c => c.Value.Contains("Fields!")))
                        table.DetailRow = cells;
                    else
                        table.HeaderRows.Add(cells);
                }
                def.Tables.Add(table);
            }
            return def;
        }

        private static TextBoxDefinition ReadTextBox(XElement textBox)
        {
            TextBoxDefinition def = new TextBoxDefinition();
            // Only the first TextRun is read, so a text box with several runs or paragraphs keeps
            // just the first one's value and style; the library shows all of them.
            XElement run = Descendants(textBox, "TextRun").FirstOrDefault();
            XElement source = run ?? textBox;
            def.Value = Value(source, "Value") ?? string.Empty;
            string size = Value(source, "FontSize");
            if (!string.IsNullOrEmpty(size))
                def.FontSizePt = float.Parse(size.Replace("pt", string.Empty), CultureInfo.InvariantCulture);
            def.Bold = string.Equals(Value(source, "FontWeight"), "Bold", StringComparison.OrdinalIgnoreCase);
            return def;
        }

        private static IEnumerable<XElement> Descendants(XElement element, string localName)
        {
            return element.Descendants().Where(e => e.Name.LocalName == localName);
        }

        private static string Value(XElement element, string localName)
        {
            XElement child = Descendants(element, localName).FirstOrDefault();
            return child == null ? null : child.Value;
        }

        /// <summary>Reads "2.5in", "3cm", "25mm" or "72pt" as hundredths of an inch.</summary>
        internal static float ParseSize(string size)
        {
            if (string.IsNullOrEmpty(size))
                return 100f;
            size = size.Trim();
            string unit = size.Substring(size.Length - 2);
            float number = float.Parse(size.Substring(0, size.Length - 2), CultureInfo.InvariantCulture);
            switch (unit)
            {
                case "cm": return number / 2.54f * 100f;
                case "mm": return number / 25.4f * 100f;
                case "pt": return number / 72f * 100f;
                // Any unit other than cm, mm or pt is read as inches, pc among them; RDL defines
                // pc as picas, not inches.
                default: return number * 100f;
            }
        }
    }

    internal sealed class RenderedCell
    {
        public RenderedCell(string text, TextBoxDefinition definition)
        {
            Text = text;
            Definition = definition;
        }

        public readonly string Text;
        public readonly TextBoxDefinition Definition;
    }

    internal sealed class RenderedTable
    {
        public float[] Widths;
        public readonly List<RenderedCell[]> HeaderRows = new List<RenderedCell[]>();
        public readonly List<RenderedCell[]> Rows = new List<RenderedCell[]>();
        public readonly List<object[]> Values = new List<object[]>();
    }

    internal sealed class RenderedReport
    {
        public List<TextBoxDefinition> Header;
        public List<TextBoxDefinition> Footer;
        public LocalReport Context;
        public readonly List<RenderedTable> Tables = new List<RenderedTable>();
    }
}
