/*
 * Classifies an expiry string in its constructor. Text that parses exactly in the resolved format
 * and culture yields SecondValue, with ExpiryDate set to the last second of the parsed month. Text
 * that fails IsValidFormat yet trims to digits only yields FirstValue, and anything else yields
 * ThirdValue. The helpers and the copy methods run delegates fetched from Module1.Invoke by index.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FlightSimInterop {
	internal class LicenseExpiry {
		private delegate void CopyFromHandler(LicenseExpiry p0, LicenseExpiry p1);

		private delegate void ReplaceFromHandler(LicenseExpiry p0, LicenseExpiry p1);

		private delegate CultureInfo GetParseCultureHandler();

		private delegate bool IsValidFormatHandler(string p0);

		private delegate string TrimInputHandler(string p0);

		private DateTime? _expiryDate;

		private string _expiryText;

		private OptionState _status;

		private bool _isValid;

		public DateTime? ExpiryDate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _expiryDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				_expiryDate = value;
			}
		}

		public string ExpiryText {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _expiryText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				_expiryText = value;
			}
		}

		public OptionState Status {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _status;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				_status = value;
			}
		}

		public bool IsValid {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _isValid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				_isValid = value;
			}
		}

		public LicenseExpiry(string f) {
			ExpiryText = f;
			// ExpiryDate stays null unless the exact parse below succeeds.
			ExpiryDate = null;
			DateTime dateTime;
			if (DateTime.TryParseExact(ExpiryText, Module1.asz<string>(4270764922u), GetParseCulture(), DateTimeStyles.None, out dateTime)) {
				Status = OptionState.SecondValue;
				// Rolls over to the next month: month 12 becomes month 1 of the following year,
				// month 5 becomes month 6 of the same year.
				int month = dateTime.Month == 12 ? 1 : dateTime.Month + 1;
				int year = dateTime.Month == 12 ? dateTime.Year + 1 : dateTime.Year;
				// Subtracting one second from midnight on the first day of the next month gives
				// 23:59:59 on the last day of the parsed month, so the whole month counts.
				ExpiryDate = new DateTime(year, month, 1).Subtract(TimeSpan.FromSeconds(1.0));
				return;
			}
			// All is true for an empty sequence, so text that trims to nothing also takes this
			// branch when IsValidFormat rejects it.
			if (!IsValidFormat(ExpiryText) && TrimInput(ExpiryText).All(char.IsDigit)) {
				Status = OptionState.FirstValue;
				return;
			}
			Status = OptionState.ThirdValue;
		}

		private void CopyFrom(LicenseExpiry f) {
			try {
				((CopyFromHandler)Module1.Invoke.Invoke(8803))(this, f);
			}
			catch {
				throw;
			}
		}

		public void ReplaceFrom(LicenseExpiry f) {
			try {
				((ReplaceFromHandler)Module1.Invoke.Invoke(8804))(this, f);
			}
			catch {
				throw;
			}
		}

		internal static CultureInfo GetParseCulture() {
			try {
				return ((GetParseCultureHandler)Module1.Invoke.Invoke(8805))();
			}
			catch {
				throw;
			}
		}

		internal static bool IsValidFormat(string f) {
			try {
				return ((IsValidFormatHandler)Module1.Invoke.Invoke(8806))(f);
			}
			catch {
				throw;
			}
		}

		internal static string TrimInput(string f) {
			try {
				return ((TrimInputHandler)Module1.Invoke.Invoke(8807))(f);
			}
			catch {
				throw;
			}
		}
	}
}
