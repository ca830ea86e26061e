/*
 * Holds the settings of a log view: live updates, a date range, a time window, a filter mode, and
 * filter and grouping strings. A new instance has live updates on and a fresh, empty DateRange.
 */
using System;

using Teltetia.Framework;
using Teltetia.Framework.Logging;

namespace Teltetia.Core
{
    public class LogViewerInfo
    {
        public const int MaxRecordNumberToRead = 100000;

        public bool LiveUpdatesEnabled { get; set; }
        public DateRange Range { get; set; }
        public TimeWindow Window { get; set; }
        public FilterMode Mode { get; set; }

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                // Null is stored as an empty string, so Filter, and Grouping below, never return
                // null and callers need no null check.
                filter = value != null ? value : string.Empty;
            }
        }

        public string Grouping
        {
            get
            {
                return grouping;
            }
            set
            {
                grouping = value != null ? value : string.Empty;
            }
        }

        string grouping = string.Empty;
        string filter = string.Empty;

        public LogViewerInfo()
        {
            Range = new DateRange();
            LiveUpdatesEnabled = true;
        }
    }
}
