/*
 * Classifies a release code string into a ChannelSelection and, for codes in year-month form,
 * derives an expiry moment at the last second of that month. The constructor does all the parsing.
 * The public properties have private setters, so after construction only members of this class can
 * change them. UpdateFrom and CompareWith take a second ReleaseCode and forward both instances to
 * delegates from Module1.Invoke.Invoke.
 */
using System;
using System.Globalization;
using System.Linq;
namespace AircraftSystems {
    internal class ReleaseCode {
        /// <summary>
        /// Stays null unless the code parses as a year and month.
        /// </summary>
        private DateTime? expiryDate;
        private string code;
        private ChannelSelection channel;
        /// <summary>
        /// The constructor never sets this, so a new instance reports false.
        /// </summary>
        private bool isUpdated;
        public DateTime? ExpiryDate {
            get {
                return expiryDate;
            }
            private set {
                expiryDate = value;
            }
        }
        public string Code {
            get {
                return code;
            }
            private set {
                code = value;
            }
        }
        public ChannelSelection Channel {
            get {
                return channel;
            }
            private set {
                channel = value;
            }
        }
        public bool IsUpdated {
            get {
                return isUpdated;
            }
            private set {
                isUpdated = value;
            }
        }
        public ReleaseCode(string f) {
            Code = f;
            ExpiryDate = null;
            DateTime dateTime;
            // The year-month test runs first, so a six-digit code that forms a valid month is
            // Secondary and never reaches the all-digits test; the parsing culture comes from
            // GetCulture.
            if (DateTime.TryParseExact(Code, "yyyyMM", GetCulture(), DateTimeStyles.None, out dateTime)) {
                Channel = ChannelSelection.Secondary;
                // Month 12 rolls over to month 1 of the next year; for example, a code for month 5
                // gives the first of month 6, and subtracting one second yields 23:59:59 on the
                // last day of month 5.
                int month = dateTime.Month != 12 ? dateTime.Month + 1 : 1;
                int year = dateTime.Month != 12 ? dateTime.Year : dateTime.Year + 1;
                ExpiryDate = new DateTime(year, month, 1).Subtract(TimeSpan.FromSeconds(1.0));
            }
            else if (IsBlank(Code)) {
                Channel = ChannelSelection.Tertiary;
            }
            else if (CleanCode(Code).All(char.IsDigit)) {
                Channel = ChannelSelection.Primary;
            }
            else {
                Channel = ChannelSelection.Tertiary;
            }
        }
        private void CompareWith(ReleaseCode f) {
            try {
              ((CompareWithCall)(Module1.Invoke.Invoke(14481)))(this,f);
            }
            catch {
                throw;
            }
        }
        public void UpdateFrom(ReleaseCode f) {
            try {
              ((UpdateFromCall)(Module1.Invoke.Invoke(14482)))(this,f);
            }
            catch {
                throw;
            }
        }
        internal static CultureInfo GetCulture() {
            try {
              return ((GetCultureCall)(Module1.Invoke.Invoke(14483)))();
            }
            catch {
                throw;
            }
        }
        internal static bool IsBlank(string f) {
            try {
              return ((IsBlankCall)(Module1.Invoke.Invoke(14484)))(f);
            }
            catch {
                throw;
            }
        }
        internal static string CleanCode(string f) {
            try {
              return ((CleanCodeCall)(Module1.Invoke.Invoke(14485)))(f);
            }
            catch {
                throw;
            }
        }
        private delegate void CompareWithCall(ReleaseCode p0,ReleaseCode p1);
        private delegate void UpdateFromCall(ReleaseCode p0,ReleaseCode p1);
        private delegate CultureInfo GetCultureCall();
        private delegate bool IsBlankCall(string p0);
        private delegate string CleanCodeCall(string p0);
    }
}
