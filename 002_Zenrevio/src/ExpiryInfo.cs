/*
 * Parses a raw date string against one exact format and classifies the result in Status. On a
 * successful parse, ExpiryDate becomes the last second of the parsed month and Status is Normal.
 * Otherwise a string that passes the IsMalformed check and whose ExtractDigits result is all
 * digits gets Lowest, and anything else gets Highest. Assign, CopyFrom and the static helpers each
 * fetch a delegate by number from Module1.Invoke, cast it and call it.
 */
using System;
using System.Globalization;
using System.Linq;

class ExpiryInfo
{
    public DateTime? ExpiryDate { get; private set; }

    public string RawDate { get; private set; }

    public PriorityLevel Status { get; private set; }

    public bool Flag { get; private set; }

    public ExpiryInfo(string f)
    {
        DateTime parsed;

        // RawDate is always kept, even when parsing fails, while ExpiryDate stays null unless the
        // exact parse succeeds.
        RawDate = f;
        ExpiryDate = null;

        if (DateTime.TryParseExact(RawDate, Module1.bfx<string>(97048167u), ExpiryInfo.GetCulture(), DateTimeStyles.None, out parsed))
        {
            Status = PriorityLevel.Normal;

            int month;
            int year;

            // December has to roll over to January of the next year, because the DateTime
            // constructor only accepts months from 1 to 12.
            if (parsed.Month == 12)
            {
                month = 1;
                year = parsed.Year + 1;
            }
            else
            {
                month = parsed.Month + 1;
                year = parsed.Year;
            }

            DateTime nextMonthStart = new DateTime(year, month, 1);
            // Subtracting one second from the first day of the next month gives the end of the
            // parsed month; for month 12 of year Y that is January 1 of Y+1 minus one second,
            // which is the last second of December 31 of Y.
            ExpiryDate = nextMonthStart.Subtract(TimeSpan.FromSeconds(1));
            return;
        }

        // Enumerable.All returns true for an empty sequence, so an empty ExtractDigits result
        // passes the digit test.
        if (!ExpiryInfo.IsMalformed(RawDate) && Enumerable.All(ExpiryInfo.ExtractDigits(RawDate), char.IsDigit))
        {
            Status = PriorityLevel.Lowest;
            return;
        }

        Status = PriorityLevel.Highest;
    }

    void Assign(ExpiryInfo f) => ((AssignDelegate)Module1.Invoke.Invoke(15039))(this, f);
    public void CopyFrom(ExpiryInfo f) => ((CopyDelegate)Module1.Invoke.Invoke(15040))(this, f);

    internal static System.Globalization.CultureInfo GetCulture() => ((GetCultureDelegate)Module1.Invoke.Invoke(15041))();

    internal static bool IsMalformed(string f) => ((IsMalformedDelegate)Module1.Invoke.Invoke(15042))(f);

    internal static string ExtractDigits(string f) => ((ExtractDigitsDelegate)Module1.Invoke.Invoke(15043))(f);
    delegate void AssignDelegate(ExpiryInfo p0, ExpiryInfo p1); delegate void CopyDelegate(ExpiryInfo p0, ExpiryInfo p1); delegate System.Globalization.CultureInfo GetCultureDelegate(); delegate bool IsMalformedDelegate(string p0); delegate string ExtractDigitsDelegate(string p0);
}
