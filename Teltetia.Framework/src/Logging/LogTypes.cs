/*
 * Enums that select a time range and which date a log filter uses.
 */
namespace Teltetia.Framework.Logging
{
    public enum TimeWindow
    {
        Today,
        ThisWeek,
        LastWeek,
        Custom
    }

    public enum FilterMode
    {
        ArrivalDate,
        EventDate
    }
}
