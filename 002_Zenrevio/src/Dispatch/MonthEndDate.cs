/*
 * Parses a text with a fixed exact format under the invariant culture and, on success, stores the
 * last second of the parsed month. ParseState records which of three outcomes applied. MergeFrom
 * combines two instances by keeping the later month end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Globalization;
using System.Drawing.Imaging;


namespace Dispatch
{
    partial class MonthEndDate
    {
        public DateTime? MonthEnd { get; private set; }
        public string SourceText { get; private set; }
        public SelectionMode ParseState { get; private set; }
        public bool IsValid { get; private set; }
        public MonthEndDate(string sourceText)
        {
            SourceText = sourceText;
            DateTime parsedDate;
            MonthEnd = default(DateTime?);
            if (DateTime.TryParseExact(SourceText, GetDateFormat(), GetParseCulture(), DateTimeStyles.None, out parsedDate))
            {
                ParseState = SelectionMode.Second;
                int month;
                int year;
                // Month 12 rolls over to January of the next year: for a parsed day in December of
                // year Y this gives January 1 of Y+1, and subtracting one second yields December
                // 31 of Y at 23:59:59.
                year = parsedDate.Month == 12 ? parsedDate.Year + 1 : parsedDate.Year;
                month = parsedDate.Month == 12 ? 1 : parsedDate.Month + 1;
                var firstOfNextMonth = new DateTime(year, month, 1);
                MonthEnd = firstOfNextMonth.Subtract(TimeSpan.FromSeconds(1));
            }
            else if (!IsValidFormat(SourceText) && SourceText.Length >= 8 && ExtractDigits(SourceText).All(char.IsDigit))
            {
                // Reached when parsing fails, the length is not 4 but at least 8, and the six
                // characters from index 2 are all digits; the length check runs first, so
                // Substring(2, 6) always has enough text.
                ParseState = SelectionMode.First;
            }
            else
            {
                // Every other failed parse lands here, with MonthEnd left null.
                ParseState = SelectionMode.Third;
            }
        }
        public void MergeFrom(MonthEndDate other)
        {
            // An empty own value takes the other's, even when that is also null; otherwise only a
            // later non-null value from other replaces it.
            if (MonthEnd == default(DateTime?))
            {
                MonthEnd = other.MonthEnd;
            }
            else if (other.MonthEnd != default(DateTime?))
            {
                if (other.MonthEnd.Value > MonthEnd.Value)
                {
                    MonthEnd = other.MonthEnd;
                }
            }
        }
        internal static CultureInfo GetParseCulture() => CultureInfo.InvariantCulture;
        internal static bool IsValidFormat(string f) => f.Length == 4;
        internal static string ExtractDigits(string f) => f.Substring(2, 6);
    }
}
