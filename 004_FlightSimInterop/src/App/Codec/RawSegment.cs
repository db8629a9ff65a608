namespace App.Codec
{
    /// <summary>
    /// Holds a segment kept as raw text.
    /// </summary>
    internal class RawSegment : EvaluatorBase
    {
        /// <summary>
        /// Holds the segment text. It is private and only the dispatched handlers below touch it,
        /// so parse and format must agree on its contents.
        /// </summary>
        private string text;

        /// <summary>
        /// Tries to parse the specified text.
        /// </summary>
        /// <param name="c">The text.</param>
        /// <returns><c>true</c> if the text was parsed; otherwise, <c>false</c>.</returns>
        public bool TryParse(string c)
        {
            try
            {
                // Dispatches to id 6028; the delegate must match TryParseHandler or the cast
                // throws.
                return ((TryParseHandler)Module1.Invoke.Invoke(6028))(this, c);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts to a semantic string format.
        /// </summary>
        /// <param name="c">The compatibility level.</param>
        /// <returns>A semantic string format.</returns>
        public string Format(CompatibilityLevel c)
        {
            try
            {
                // Dispatches to id 6029 and returns whatever text the handler builds for the given
                // level.
                return ((FormatHandler)Module1.Invoke.Invoke(6029))(this, c);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool TryParseHandler(RawSegment p0, string p1);

        private delegate string FormatHandler(RawSegment p0, CompatibilityLevel p1);
    }
}
