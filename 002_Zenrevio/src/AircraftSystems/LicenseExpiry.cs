/*
 * Classifies an expiry string once, in the constructor. Text that matches an exact date format
 * becomes Secondary, with ExpiryDate set to the last second of that month. Text that passes the
 * trim-and-digits test becomes Primary, and anything else becomes Tertiary. The culture, the digit
 * check and the trimming come from bodies looked up by number through Module1.Invoke.Invoke and
 * cast to the private delegate types. The properties can be set only from inside the class.
 */
using System;
using System.Globalization;
using System.Linq;

namespace AircraftSystems
{
    internal class LicenseExpiry
    {
        private DateTime? _expiryDate;

        private string _expiryText;

        private SelectionLevel _state;

        private bool _isExpiryValid;

        public DateTime? ExpiryDate
        {
            get
            {
                return _expiryDate;
            }
            private set
            {
                _expiryDate = value;
            }
        }

        public string ExpiryText
        {
            get
            {
                return _expiryText;
            }
            private set
            {
                _expiryText = value;
            }
        }

        public SelectionLevel State
        {
            get
            {
                return _state;
            }
            private set
            {
                _state = value;
            }
        }

        public bool IsExpiryValid
        {
            get
            {
                return _isExpiryValid;
            }
            private set
            {
                _isExpiryValid = value;
            }
        }

        public LicenseExpiry(string f)
        {
            DateTime dateTime;
            ExpiryText = f;
            // ExpiryDate stays null unless the exact parse succeeds.
            ExpiryDate = null;
            if (DateTime.TryParseExact(ExpiryText, Module1.bdn<string>(827344277u), GetCultureProvider(), DateTimeStyles.None, out dateTime))
            {
                State = SelectionLevel.Secondary;
                // December rolls over to January of the following year, so the DateTime
                // constructor below never receives month 13.
                int month = dateTime.Month == 12 ? 1 : dateTime.Month + 1;
                int year = dateTime.Month == 12 ? dateTime.Year + 1 : dateTime.Year;
                DateTime firstOfNextMonth = new DateTime(year, month, 1);
                // One second before the first of the next month is the end of the parsed month: a
                // parsed month 5 gives 23:59:59 on the last day of month 5. Only the parsed month
                // and year are used, so any day or time in the text is ignored.
                ExpiryDate = firstOfNextMonth.Subtract(TimeSpan.FromSeconds(1.0));
            }
            else if (!CheckDigitsOnly(ExpiryText) && TrimExpiryText(ExpiryText).All(char.IsDigit))
            {
                // Reached only when CheckDigitsOnly returns false and every character of the
                // trimmed text is a digit; Enumerable.All is also true when the trimmed text has
                // no characters.
                State = SelectionLevel.Primary;
            }
            else
            {
                State = SelectionLevel.Tertiary;
            }
        }

        private void ApplyExpiry(LicenseExpiry f)
        {
            // Both instances go to a body fetched by number. The bare catch rethrows with the
            // original stack, so callers see that body's exception unchanged. If the fetched
            // object is not an ExpiryUpdater, the cast throws InvalidCastException.
            try
            {
                ((ExpiryUpdater)Module1.Invoke.Invoke(14505))(this, f);
            }
            catch
            {
                throw;
            }
        }

        public void RefreshExpiry(LicenseExpiry f)
        {
            // This is the same forwarding as ApplyExpiry, but public and bound to its own number
            // and delegate type.
            try
            {
                ((ExpiryRefresher)Module1.Invoke.Invoke(14506))(this, f);
            }
            catch
            {
                throw;
            }
        }

        internal static CultureInfo GetCultureProvider()
        {
            try
            {
                // The returned culture controls how the constructor's exact-format parse reads the
                // text.
                return ((CultureProvider)Module1.Invoke.Invoke(14507))();
            }
            catch
            {
                throw;
            }
        }

        internal static bool CheckDigitsOnly(string f)
        {
            try
            {
                return ((ValueValidator)Module1.Invoke.Invoke(14508))(f);
            }
            catch
            {
                throw;
            }
        }

        internal static string TrimExpiryText(string f)
        {
            try
            {
                return ((ValueNormalizer)Module1.Invoke.Invoke(14509))(f);
            }
            catch
            {
                throw;
            }
        }

        private delegate void ExpiryUpdater(LicenseExpiry p0, LicenseExpiry p1);

        private delegate void ExpiryRefresher(LicenseExpiry p0, LicenseExpiry p1);

        private delegate CultureInfo CultureProvider();

        private delegate bool ValueValidator(string p0);

        private delegate string ValueNormalizer(string p0);
    }
}
