/*
 * Classifies a raw key string by whether it reads as a two-digit-year, two-digit-month date, and
 * exposes the result through properties that only the constructor sets. A string matching "yyMM"
 * yields SecondOption and an ExpiryDate at the last second of that month. A digits-only string
 * with no date separator yields FirstOption, anything else yields ThirdOption, and in both of
 * those cases ExpiryDate stays null.
 */
using System;
using System.Linq;

namespace App.Codec
{
	internal partial class ExpiryParser
	{
		private DateTime? expiryDate;
		private string rawDate;
		private OptionChoice status;
		private bool isValid;

		public DateTime? ExpiryDate
		{
			get { return expiryDate; }
			private set { expiryDate = value; }
		}

		public string RawDate
		{
			get { return rawDate; }
			private set { rawDate = value; }
		}

		public OptionChoice Status
		{
			get { return status; }
			private set { status = value; }
		}

		public bool IsValid
		{
			get { return isValid; }
			private set { isValid = value; }
		}

        public ExpiryParser(string licenseKey)
        {
            RawDate = licenseKey;
            ExpiryDate = null;

            DateTime dt;
            // The two-digit year is expanded to a four-digit year by the calendar of the culture
            // from GetCulture, so that culture decides the century.
            if (DateTime.TryParseExact(RawDate, "yyMM", GetCulture(), System.Globalization.DateTimeStyles.None, out dt))
            {
                Status = OptionChoice.SecondOption;

                // Compute the end date
                {
                    int monthOfEndDate, yearOfEndDate;
                    // December rolls over to January of the next year, which keeps the month
                    // passed to the DateTime constructor within 1 to 12.
                    if (dt.Month == 12)
                    {
                        monthOfEndDate = 1;
                        yearOfEndDate = dt.Year + 1;
                    }
                    else
                    {
                        monthOfEndDate = dt.Month + 1;
                        yearOfEndDate = dt.Year;
                    }

                    var endDate = new DateTime(yearOfEndDate, monthOfEndDate, 1);
                    // The expiry is one second before the first of the following month: for
                    // example, "2412" gives 2025-01-01 minus 1s, which is 2024-12-31 23:59:59.
                    ExpiryDate = endDate.Subtract(TimeSpan.FromSeconds(1));
                }
            }
            else if (!HasDateSeparator(RawDate) && StripSeparators(RawDate).All(char.IsDigit))
            {
                Status = OptionChoice.FirstOption;
            }
            else
            {
                Status = OptionChoice.ThirdOption;
            }
        }
	}
}
