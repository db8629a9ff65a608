/*
 * String and long helpers. Normalize turns each group of four alphabet characters into three bytes
 * and reads them as UTF-8. ParseBool tests for visible text. FormatLong and ParseLong work with
 * positional digits over a fixed character alphabet, using a private SearchContext that holds the
 * text and radix.
 */
using System;
using System.Linq;
using System.Text;

namespace FlightSimInterop
{
    internal static partial class StringExtensions
    {
        public static string Normalize(this string value)
        {
            string result = null;
            // Null, empty or whitespace-only input returns null.
            if (value != null && value.Trim().Length > 0)
            {
                byte[] bytes;

                string alphabet = _kX0gtQvlzdWFDQvpjBPhPRjExyw;

                // Only whole four-character groups are read: a length of 10 gives 6 bytes, and the
                // last two characters are ignored.
                int length = (value.Length / 4) * 3;

                bytes = new byte[length];
                for (int x = 0, y = 0; y < length; x = x + 4, y = y + 3)
                {
                    int first = alphabet.IndexOf(value[x]);
                    int second = alphabet.IndexOf(value[x + 1]);
                    int third = alphabet.IndexOf(value[x + 2]);
                    int fourth = alphabet.IndexOf(value[x + 3]);
                    // Each index is a six-bit value, and four of them (24 bits) fill three bytes:
                    // first's six bits with second's top two, then second's low four with third's
                    // top four, then third's low two with fourth.
                    bytes[y] = (byte)(first << 2 | second >> 4);
                    bytes[y + 1] = (byte)((second & 15) << 4 | third >> 2);
                    bytes[y + 2] = (byte)((third & 3) << 6 | fourth);
                }

                UTF8Encoding finalCode = new UTF8Encoding();

                result = finalCode.GetString(bytes);
            }
            return result;
        }
        public static bool ParseBool(this string value)
        {
            // IsNullOrWhiteSpace already covers the empty case, so the result is true exactly when
            // value holds a non-whitespace character.
            return !string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value);
        }
        public static string FormatLong(this long value, string text)
        {
            string alphabet = "28415023wgikn605CDyEdHzJABGZFTaNPRVSMIKxLXQUqrjlbpmfheoctv-9";
            int width = 2;
            int radix = alphabet.Length;
            SearchContext context = new SearchContext();
            context.Text = text;
            if (!context.Text._jL5UXTIMEn31IPkFfhpHNkgSvG(c => alphabet.Contains(c)))
            {
                throw new System.ArgumentException();
            }

            // The result is printed as uppercase hexadecimal, padded to at least two digits.
            return context.Text.Aggregate(
                0L, (n, c) => n * radix + context.IndexOfChar(c)
                ).ToString($"X{width}");
        }

        public static long ParseLong(this string value, string text)
        {
            string alphabet = "28415023wgikn605CDyEdHzJABGZFTaNPRVSMIKxLXQUqrjlbpmfheoctv-9";
            int radix = alphabet.Length;
            SearchContext context = new SearchContext();
            context.Text = text;
            context.Radix = radix;
            return
                context.Text.Select((c, i) =>
                {
                    // Each character adds its alphabet index times Radix raised to its distance
                    // from the right end; with radix R, the text "xy" sums index(x)*R + index(y).
                    return context.FindSpan(alphabet.IndexOf(c), context.Text.Length - 1 - i);
                }).Aggregate(0L, (sum, v) => sum + v);
        }

        private sealed class SearchContext
        {
            public string Text;
            public int Radix;

            internal int IndexOfChar(char c)
            {
                return Text.IndexOf(c);
            }

            internal long FindSpan(int digit, int position)
            {
                return digit * (long)Math.Pow(Radix, position);
            }
        }
    }
}
