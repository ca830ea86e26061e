// Stand-in for Microsoft.Reporting.WinForms (outside code no registry serves), written from the calls in
// Teltetia.Gui: the small types a local report is driven with (parameters, data sources, export events).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { Percent, PageWidth, FullPage }

    /// <summary>A named value handed to the report; the definition names the parameters it accepts.</summary>
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }

        public List<string> Values { get; private set; }
    }

    /// <summary>The data behind a data set of the report definition, matched by name.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get
            {
                foreach (ReportDataSource source in this)
                {
                    if (string.Equals(source.Name, name, StringComparison.OrdinalIgnoreCase))
                        return source;
                }
                return null;
            }
        }
    }

    /// <summary>An export format the viewer offers.</summary>
    public sealed class RenderingExtension
    {
        internal RenderingExtension(string name, string localizedName, string fileExtension)
        {
            Name = name;
            LocalizedName = localizedName;
            FileExtension = fileExtension;
        }

        public string Name { get; private set; }

        public string LocalizedName { get; private set; }

        internal string FileExtension { get; private set; }

        public bool Visible { get { return true; } }
    }

    /// <summary>Raised before an export is written; setting Cancel stops it.</summary>
    public class ReportExportEventArgs : CancelEventArgs
    {
        public ReportExportEventArgs(RenderingExtension extension)
        {
            Extension = extension;
        }

        public RenderingExtension Extension { get; private set; }
    }

    public delegate void ExportEventHandler(object sender, ReportExportEventArgs e);

    /// <summary>Raised when the report definition cannot be read or its data does not fit it.</summary>
    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message) : base(message)
        {
        }

        public LocalProcessingException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
