/*
 * Captures four doubles and two strings at construction. Render calls a handler from
 * Module1.Invoke.Invoke with this renderer, the canvas and the bounds.
 */
namespace ZenreVio
{
    internal class PolygonRenderer : RectangleSplitter
    {
        private delegate void PolygonDrawHandler(PolygonRenderer p0, Canvas p1, RectangleSplitter.Rect p2);

        private double x;

        private double y;

        private double extent;

        private double size;

        private string label;

        private string subLabel;

        /// <summary>
        /// The parameter order differs from the field order: size comes last here, after the two
        /// strings, so callers must pass it sixth.
        /// </summary>
        public PolygonRenderer(double x, double y, double extent, string label, string subLabel, double size)
        {
            this.x = x;
            this.y = y;
            this.extent = extent;
            this.label = label;
            this.subLabel = subLabel;
            this.size = size;
        }

        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            // The handler is looked up on every call, and any exception propagates to the caller
            // unchanged.
            try
            {
                ((PolygonDrawHandler)(object)global::Module1.Invoke.Invoke(13495))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
