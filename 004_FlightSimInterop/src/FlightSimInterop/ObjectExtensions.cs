/*
 * Null-tolerant ToString wrappers, plus FormatWith, which replaces each given substring with a
 * numbered __i__ marker, working through the array in order.
 */
using System;

namespace FlightSimInterop
{
    internal static class ObjectExtensions
    {
        public static string ToDisplayString(object value)
        {
            return value == null ? null : value.ToString();
        }
        public static string FormatWith(this object value, string[] values)
        {
            string text = value == null ? null : value.ToString();
            if (values != null)
                for (int i = 0; i < values.Length; i++)
                {
                    // Replacements run in array order, so with values {"ab","b"} the text "abb"
                    // becomes "__0__b" and then "__0____1__".
                    text = text.Replace(values[i], "__" + i + "__");
                }
            return text;
        }
        public static string ToTypeName(object value)
        {
            return value == null ? null : value.ToString();
        }
    }
}
