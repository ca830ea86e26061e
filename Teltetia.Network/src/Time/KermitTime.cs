/*
 * Converts between DateTime values and unsigned counts of seconds since 1970-01-01, the time_t
 * form.
 */
using System;

namespace Teltetia.Network.Time;

public static class KermitTime
{
    public const string DefaultNTPServer = "ntp.ubuntu.com";
    private static DateTime EpochTime = new DateTime(1970, 1, 1);

    public static DateTime TheEpoch => EpochTime;

    public static DateTime ConvertToDateTimeFromTimeT(uint timet)
    {
        return new DateTime(1970, 1, 1).AddSeconds(timet);
    }
    /// <summary>
    /// The cast drops fractional seconds, so 00:00:01.9 past the epoch gives 1.
    /// </summary>
    public static uint ConvertToTimeTFromDateTime(DateTime dateTime)
    {
        return (uint)dateTime.Subtract(TheEpoch).TotalSeconds;
    }
}
