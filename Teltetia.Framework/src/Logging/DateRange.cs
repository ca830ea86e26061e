using System;

namespace Teltetia.Framework.Logging
{
	public class DateRange
	{
		public DateTime EndDate { get; set; }
		public DateTime StartDate { get; set; }

		public string Range
		{ get { return String.Format( "[{0} - {1}]", StartDate.ToShortDateString(), EndDate.ToShortDateString() ); } }

		/// <summary>
		/// Calculated as end minus start, so a normal range where start is before end gives a
		/// positive or zero TimeSpan.
		/// </summary>
		public TimeSpan Interval
		{ get { return EndDate.Date - StartDate.Date; } }

		public DateRange()
		{
			EndDate = StartDate = DateTime.Today;
		}

		public enum Level
		{
			Greater,
			Within,
			Lesser,
		}

		/// <summary>
		/// Compares dates only, ignoring time of day. Both ends are inclusive. If StartDate is
		/// after EndDate, a date between them returns Lesser or Greater and never Within.
		/// </summary>
		public Level Evaluate( DateTime date )
		{
			Level result = Level.Lesser;

			if ( date.Date < StartDate.Date )
			{
				result = Level.Lesser;
			}
			else if ( date.Date > EndDate.Date )
			{
				result = Level.Greater;
			}
			else
			{
				result = Level.Within;
			}

			return result;
		}
	}
}
