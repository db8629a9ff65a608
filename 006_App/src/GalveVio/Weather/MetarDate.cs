using System;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	/// <summary>
	/// Represents the date at which a observation is made.
	/// </summary>
	[DataContract]
    public class MetarDate : IWeatherItem
	{
		#region Member declarations

		private DateTime _Date;

		#endregion

		/// <summary>
		/// Gets the date of the observation.
		/// </summary>
		[DataMember]
		private DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}

		/// <summary>When the observation was made.</summary>
		public DateTime date
		{
			get { return _Date; }
		}

		/// <summary>
		/// Tries parsing a string representation of a <see cref="MetarDate"/> object.
		/// </summary>
		/// <param name="value">
		/// A string containing a value of which a <see cref="MetarDate"/> object was
		/// constructed.
		/// </param>
		/// <returns>
		/// The result of the parse operation.
		/// </returns>
		public bool TryParse(string value)
		{
			// The trailing Z is only stripped; the time is not converted from UTC.
			if (value.EndsWith("Z")) // we don't care about Zulu stuff
			{
				value = value.Substring(0, value.Length - 1);
			}

			// Without a day part, which is the four-digit HHmm form, today's local day is used.
			int tdDay = DateTime.Now.Day;

			if (value.Length == 6)
			{
				if (!int.TryParse(value.Substring(0, 2), out tdDay))
				{
					return false;
				}
				// A day of 00 falls back to today.
				if (tdDay == 0)
				{
					tdDay = DateTime.Now.Day;
				}
				value = value.Substring(2);
			}

			if (value.Length != 4)
			{
				return false;
			}

			int tdHour, tdMinute;

			// Hours and minutes are not range-checked here; values such as 25 or 61 make the
			// DateTime constructor throw below.
			if (!int.TryParse(value.Substring(0, 2), out tdHour) ||
				!int.TryParse(value.Substring(2, 2), out tdMinute))
			{
				return false;
			}

			try
			{
				// Year and month always come from the local clock, so the result can fall in the
				// wrong month near a month boundary.
				this.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, tdDay, tdHour, tdMinute, 0, 0);
			}
			catch (ArgumentOutOfRangeException) // this happens usually at the start of a new month
			{
				// This fallback only covers a day that does not exist in the current month. An
				// hour or minute out of range throws again from this line and is not caught.
				this.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, tdHour, tdMinute, 0, 0);
			}

			return true;
		}

		/// <summary>
		/// Generates the string representation of the observation date.
		/// </summary>
		/// <param name="mode">
		/// The requested format.
		/// </param>
		/// <returns>
		/// A string representation of the current instance.
		/// </returns>
		public string Format(FormatMode mode)
		{
			// Writes the day, hour and minute with a Z suffix, for example 011230Z. Year and month
			// are not written.
			return this.Date.ToString("ddHHmm") + "Z";
		}
	}
}
