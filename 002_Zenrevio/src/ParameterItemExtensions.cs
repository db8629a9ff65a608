/*
 * Converts ParameterItem's string attributes to nullable doubles with the invariant culture, so a
 * decimal point parses the same under any locale; a null attribute gives null, and unparseable
 * text throws FormatException.
 */
using System;
using System.Globalization;

public static class ParameterItemExtensions
{
    public static double? GetStart(this ParameterItem item)
    {
        return item.Value == null ? null : (double?)Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
    }

    public static double? GetEnd(this ParameterItem item)
    {
        return item.Max == null ? null : (double?)Convert.ToDouble(item.Max, CultureInfo.InvariantCulture);
    }

    public static double? GetDefault(this ParameterItem item)
    {
        // The value comes from the Min attribute.
        return item.Min == null ? null : (double?)Convert.ToDouble(item.Min, CultureInfo.InvariantCulture);
    }
}
