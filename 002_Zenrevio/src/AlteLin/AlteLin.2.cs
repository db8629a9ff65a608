/*
 * Small helpers for building and walking sequences, reading dictionaries and turning strings into
 * formatted, escaped, URI or byte forms, each a thin wrapper over a framework call. Two plain data
 * types follow: TimelineItem carries a name, a duration and a set of target ids, and RegistryNode
 * groups TimelineItem objects under a label. The helpers keep no state, so they can be called in
 * any order.
 */
#pragma warning disable 1591, 0108, 0114, 0162, 0219, 0628, 1574

namespace AlteLin {

    internal static class GeneralExtensions
    {

        public static System.Collections.Generic.IEnumerable<T0> WrapAsSequence<T0>(
      this T0 item)
        {
            // Gives a one-element array, so a null item still yields a sequence of one null rather
            // than an empty one.
            return new T0[1] { item };
        }

        public static System.Collections.Generic.IEnumerable<T0> Append<T0>(
      this T0 first, T0 second)
        {
            return new T0[2] { first, second };
        }

        /// <summary>
        /// Unlike the pair overload, this one is lazy: the source is read only when the result is
        /// enumerated, and the element always comes last.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T0> Append<T0>(
      this System.Collections.Generic.IEnumerable<T0> source,
      T0 element)
        {
            foreach (T0 item in source)
                yield return item;
            yield return element;
        }

        public static T1 GetValueOrDefault<T0, T1>(
      this System.Collections.Generic.IDictionary<T0, T1> dictionary,
      T0 key)
        {
            // Looks the key up twice; a missing key gives default(T1), which is null for reference
            // types and 0 for numbers, so a stored default cannot be told apart from absence.
            return !dictionary.ContainsKey(key) ? default(T1) : dictionary[key];
        }

        public static System.Collections.Generic.IEnumerable<T0> CastAll<T0>(
      this object[] items)
      where T0 : class
        {
            // Uses `as`, so elements of another type become null instead of throwing, and the
            // result keeps the array's length and order.
            return System.Linq.Enumerable.Select<object, T0>((System.Collections.Generic.IEnumerable<object>)items, item => item as T0);
        }

        public static void ForEach<T0>(
      this System.Collections.Generic.IEnumerable<T0> source,
      System.Action<T0> action)
        {
            // Runs at once over the whole sequence; an exception from the action stops the loop at
            // that element.
            foreach (T0 obj in source)
                action(obj);
        }
    }
}
namespace AlteLin {

    internal static class StringExtensions
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsBlank(this string value)
        {
            // True for null, empty, or only whitespace such as "  \t".
            return global::System.String.IsNullOrWhiteSpace(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool EqualsIgnoreCase(
      this string left,
      string right)
        {
            // Ordinal, culture-free comparison; two nulls are equal, and null against any string
            // is false.
            return global::System.String.Equals(left, right, global::System.StringComparison.OrdinalIgnoreCase);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FormatWith(
      this string format,
      params object[] args)
        {
            // Formats with the current culture, so {0:N1} of 1.5 may give "1,5" on some machines;
            // FormatInvariant below always gives "1.5".
            return global::System.String.Format(format, args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FormatInvariant(
      this string format,
      params object[] args)
        {
            return global::System.String.Format((global::System.IFormatProvider)global::System.Globalization.CultureInfo.InvariantCulture, format, args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Concatenate(
      this string left,
      string right)
        {
            // A null operand counts as empty, so null plus "a" is "a".
            return left + right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string UrlEncode(this string value)
        {
            // Escapes reserved characters, so a space becomes %20 and a slash becomes %2F.
            return global::System.Uri.EscapeDataString(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string UrlDecode(this string value)
        {
            return global::System.Uri.UnescapeDataString(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Uri ToUri(
      this string value)
        {
            // Needs an absolute URI; a relative or malformed string throws UriFormatException.
            return new global::System.Uri(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToBase64(
      this byte[] data)
        {
            return global::System.Convert.ToBase64String(data);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ToUtf8Bytes(
      this string value)
        {
            return global::System.Text.Encoding.UTF8.GetBytes(value);
        }
    }
}
namespace AlteLin {

    [System.Serializable]
    internal class TimelineItem
    {

        public string name;
        /// <summary>
        /// Written only through Targets, which stores the caller's array reference, so later edits
        /// to that array show here.
        /// </summary>
        private ushort[] privateTargets;
        /// <summary>
        /// An unsigned 16-bit value, so at most 65535 ms.
        /// </summary>
        public ushort length_ms;

        public ushort[] Targets
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.privateTargets = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TimelineItem()
        {
        }
    }
}
namespace AlteLin {

    internal class RegistryNode
    {
        public string Label;
        /// <summary>
        /// Initialized here, so Children is a non-null empty list after either constructor.
        /// </summary>
        public global::System.Collections.Generic.List<TimelineItem> Children = new global::System.Collections.Generic.List<TimelineItem>();

        public RegistryNode(string label)
        {
            this.Label = label;
        }

        /// <summary>
        /// Leaves Label null.
        /// </summary>
        public RegistryNode()
        {
        }
    }
}
