/*
 * Classifies the expiry text passed to the constructor into a DateRule and, when the text is a
 * parsable date, works out the moment that expiry ends. Blank text gives Unlimited and all-digit
 * text gives Numeric, and neither sets an ExpiryDate. Text that matches the exact date format
 * gives EndOfMonth, with ExpiryDate set to the last second of the parsed month. Every property has
 * a private setter and is assigned only in the constructor.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
#pragma warning disable 1591
namespace Aircraft_Systems
{
	internal class ExpiryInfo
	{
		private DateTime? _expiryDate;

		private string _dateText;

		private DateRule _rule;

		private bool _flag;

		public DateTime? ExpiryDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _expiryDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_expiryDate = value;
			}
		}

		public string DateText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dateText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_dateText = value;
			}
		}

		public DateRule Rule
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rule;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_rule = value;
			}
		}

		public bool Flag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _flag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_flag = value;
			}
		}

		public ExpiryInfo(string text)
		{
			DateTime parsed = default(DateTime);
			DateText = text;
			// The checks run in this order, so blank text is never tested for digits or parsed as
			// a date.
			if (IsBlank(DateText))
			{
				Rule = DateRule.Unlimited;
			}
			else
			{
				// Enumerable.All returns true for an empty sequence, so trimmed text with no
				// characters left also counts as Numeric.
				if (Enumerable.All(TrimText(DateText), char.IsDigit))
				{
					Rule = DateRule.Numeric;
				}
				else
				{
					// The parse uses the culture from GetFormatProvider with DateTimeStyles.None,
					// so leading or trailing whitespace makes it fail.
					if (DateTime.TryParseExact(DateText, Module1.bby<string>(3011954288u), GetFormatProvider(), DateTimeStyles.None, out parsed))
					{
						Rule = DateRule.EndOfMonth;
						// Only the parsed year and month are used. The first of the next month
						// minus one second is the last second of the parsed month: month 3 gives
						// month 4, day 1, 00:00:00, less one second, which is month 3's last day
						// at 23:59:59. December is handled separately because month 13 would make
						// the DateTime constructor throw ArgumentOutOfRangeException. A December
						// in year 9999 still throws, since year 10000 is out of range.
						if (parsed.Month == 12)
						{
							int nextYear = parsed.Year + 1;
							DateTime firstOfYear = new DateTime(nextYear, 1, 1);
							ExpiryDate = new DateTime?(firstOfYear.Subtract(TimeSpan.FromSeconds(1.0)));
						}
						else
						{
							int nextMonth = parsed.Month + 1;
							int year = parsed.Year;
							DateTime value = new DateTime(year, nextMonth, 1);
							ExpiryDate = new DateTime?(value.Subtract(TimeSpan.FromSeconds(1.0)));
						}
					}
					else
					{
						// When parsing fails, Rule is left at the default value of DateRule.
						ExpiryDate = null;
					}
				}
			}
		}

		/// <summary>
		/// Copying is done by the delegate that Module1.Invoke returns for the number, cast to the
		/// handler type. If that delegate is of another type, the cast throws InvalidCastException.
		/// </summary>
		private void CopyFrom(ExpiryInfo other)
		{
			{
				((CopyFromHandler)Module1.Invoke.Invoke(13541))(this, other);
			}
		}

		public void CopyTo(ExpiryInfo other)
		{
			{
				((CopyToHandler)Module1.Invoke.Invoke(13542))(this, other);
			}
		}

		internal static CultureInfo GetFormatProvider()
		{
			{
				return ((FormatProviderHandler)Module1.Invoke.Invoke(13543))();
			}
		}

		internal static bool IsBlank(string text)
		{
			{
				return ((IsBlankHandler)Module1.Invoke.Invoke(13544))(text);
			}
		}

		internal static string TrimText(string text)
		{
			{
				return ((TrimTextHandler)Module1.Invoke.Invoke(13545))(text);
			}
		}

		private delegate void CopyFromHandler(ExpiryInfo p0, ExpiryInfo p1);

		private delegate void CopyToHandler(ExpiryInfo p0, ExpiryInfo p1);

		private delegate CultureInfo FormatProviderHandler();

		private delegate bool IsBlankHandler(string p0);

		private delegate string TrimTextHandler(string p0);
	}
}
