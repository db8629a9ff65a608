/*
 * Classifies a raw expiry string at construction as Limited, Invalid or Unlimited, and for a date
 * that parses sets ExpiryDate to the last second of that month. The parse format comes from
 * Module1.atb and the culture from GetCulture. GetCulture, IsNeverExpiring, NormalizeDigits and
 * Sync forward to handlers fetched from Module1.Invoke.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
	internal class LicenseExpiry
	{
		private DateTime? _expiryDate;

		private string _rawDate;

		private ExpiryStatus _status;

		private bool _isEnabled;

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

		public string RawDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rawDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_rawDate = value;
			}
		}

		public ExpiryStatus Status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _status;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_status = value;
			}
		}

		public bool IsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_isEnabled = value;
			}
		}

		public LicenseExpiry(string rawDate)
		{
			RawDate = rawDate;
			ExpiryDate = null;
			DateTime dateTime;
			// With DateTimeStyles.None, RawDate must match the format exactly, with no surrounding
			// white space; a null RawDate simply fails the parse.
			if (DateTime.TryParseExact(RawDate, Module1.atb<string>(1900588503u), GetCulture(), DateTimeStyles.None, out dateTime))
			{
				Status = ExpiryStatus.Limited;
				// Month 3 becomes month 4 of the same year; month 12 wraps to month 1 of the next
				// year, since the DateTime constructor rejects month 13.
				int month = (dateTime.Month == 12) ? 1 : (dateTime.Month + 1);
				int year = (dateTime.Month == 12) ? (dateTime.Year + 1) : dateTime.Year;
				DateTime value = new DateTime(year, month, 1);
				// The first of the following month minus one second is 23:59:59 on the parsed
				// month's last day, whatever the month's length, such as day 28 or 29 for
				// February.
				ExpiryDate = value.Subtract(TimeSpan.FromSeconds(1.0));
				return;
			}
			// Reached only when parsing fails. If NormalizeDigits returns an empty string, All is
			// true for it, so that input counts as Invalid unless IsNeverExpiring accepts it.
			if (!IsNeverExpiring(RawDate) && NormalizeDigits(RawDate).All(char.IsDigit))
			{
				Status = ExpiryStatus.Invalid;
				return;
			}
			// All other input falls through to Unlimited, with ExpiryDate left null from the
			// earlier assignment.
			Status = ExpiryStatus.Unlimited;
		}

		private void Register(LicenseExpiry other)
		{
			try
			{
				RegisterHandler handler = (RegisterHandler)Module1.Invoke.Invoke(8733);
				handler(this, other);
			}
			catch
			{
				throw;
			}
		}

		public void Sync(LicenseExpiry other)
		{
			try
			{
				SyncHandler handler = (SyncHandler)Module1.Invoke.Invoke(8734);
				handler(this, other);
			}
			catch
			{
				throw;
			}
		}

		internal static CultureInfo GetCulture()
		{
			try
			{
				CultureHandler handler = (CultureHandler)Module1.Invoke.Invoke(8735);
				return handler();
			}
			catch
			{
				throw;
			}
		}

		internal static bool IsNeverExpiring(string text)
		{
			try
			{
				IsNeverExpiringHandler handler = (IsNeverExpiringHandler)Module1.Invoke.Invoke(8736);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		internal static string NormalizeDigits(string text)
		{
			try
			{
				NormalizeDigitsHandler handler = (NormalizeDigitsHandler)Module1.Invoke.Invoke(8737);
				return handler(text);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Both delegates take the instance first, matching wrappers that pass this before other.
		/// </summary>
		private delegate void RegisterHandler(LicenseExpiry target, LicenseExpiry other);

		private delegate void SyncHandler(LicenseExpiry target, LicenseExpiry other);

		private delegate CultureInfo CultureHandler();

		private delegate bool IsNeverExpiringHandler(string text);

		private delegate string NormalizeDigitsHandler(string text);
	}
}
