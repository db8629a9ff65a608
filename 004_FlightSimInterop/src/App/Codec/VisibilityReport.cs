namespace App.Codec
{
    /// <summary>
    /// Conveys the visibility at an aerodrome.
    /// </summary>
    internal class VisibilityReport : EvaluatorBase
    {
        /// <summary>
        /// The visibility in meters.
        /// </summary>
        public int Meters;

        /// <summary>
        /// The minimum visibility in meters.
        /// </summary>
        public int MinimumMeters;

        /// <summary>
        /// The optional visibility in meters.
        /// </summary>
        public int? OptionalMeters;

        /// <summary>
        /// Tries to parse the specified text.
        /// </summary>
        /// <param name="c">The text.</param>
        /// <returns><c>true</c> if the text was parsed; otherwise, <c>false</c>.</returns>
        public bool TryParse(string c)
        {
            try
            {
                // Id 6038 must resolve to a TryParseHandler for VisibilityReport; it fills Meters,
                // MinimumMeters and OptionalMeters. OptionalMeters is nullable, so null there
                // means no optional value, unlike the two non-nullable fields, which default to 0.
                return ((TryParseHandler)Module1.Invoke.Invoke(6038))(this, c);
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
                // Id 6039 must resolve to a FormatHandler; bare rethrow keeps the original stack.
                return ((FormatHandler)Module1.Invoke.Invoke(6039))(this, c);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parameter order is instance first, then text; it must match what the dispatcher
        /// registers.
        /// </summary>
        private delegate bool TryParseHandler(VisibilityReport p0, string p1);

        private delegate string FormatHandler(VisibilityReport p0, CompatibilityLevel p1);
    }
}
