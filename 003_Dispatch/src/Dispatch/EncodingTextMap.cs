/*
 * Holds one text per encoding, keyed by the encoding's EncodingName, and returns it through the
 * ToString and GetText overloads, which all pass to ReadText. The constructors build the map from
 * one ASCII text, an ASCII and Unicode pair, or any sequence of encoding and text pairs. After
 * that the map is never changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Dispatch
{
    internal partial class EncodingTextMap
    {
        /// <summary>
        /// Keys are EncodingName strings, so two encodings with the same name map to one entry.
        /// </summary>
        private readonly Dictionary<string, string> texts;

        public EncodingTextMap(string text)
        {
            var pairs = new[] { new KeyValuePair<Encoding, string>(Encoding.ASCII, text) };
            texts = pairs.ToDictionary(pair => pair.Key.EncodingName, pair => pair.Value);
        }

        public EncodingTextMap(string asciiText, string unicodeText)
        {
            var pairs = new[]
            {
                new KeyValuePair<Encoding, string>(Encoding.Unicode, unicodeText),
                new KeyValuePair<Encoding, string>(Encoding.ASCII, asciiText)
            };
            texts = pairs.ToDictionary(pair => pair.Key.EncodingName, pair => pair.Value);
        }

        public EncodingTextMap(IEnumerable<KeyValuePair<Encoding, string>> entries)
        {
            // A null sequence gives an empty map instead of an exception.
            var pairs = entries ?? Array.Empty<KeyValuePair<Encoding, string>>();
            // Pairs with a null text are dropped first. Two remaining pairs whose encodings share
            // an EncodingName make ToDictionary throw ArgumentException.
            texts = pairs.Where(pair => pair.Value != null).ToDictionary(pair => pair.Key.EncodingName, pair => pair.Value);
        }

        /// <summary>
        /// With no encoding given, ASCII is used.
        /// </summary>
        public override string ToString()
            => GetText(Encoding.ASCII);

        public string ToString(Encoding encoding)
            => ReadText(encoding);

        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetText(Encoding encoding)
            => ReadText(encoding);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EncodingTextMap Create(string text)
            => new EncodingTextMap(text);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Encoding DefaultEncoding() => Encoding.ASCII;
    }
}
