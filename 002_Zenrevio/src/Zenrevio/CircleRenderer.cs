/*
 * Keeps three doubles from its constructor. Render passes this renderer, the canvas and the bounds
 * to a handler fetched from Module1.Invoke.Invoke and cast to CircleDrawHandler.
 */
namespace ZenreVio
{
    internal class CircleRenderer : RectangleSplitter
    {
        private delegate void CircleDrawHandler(CircleRenderer p0, Canvas p1, RectangleSplitter.Rect p2);

        private double x;

        private double y;

        private double radius;

        public CircleRenderer(double x, double y, double radius)
        {
            this.x = x;
            this.y = y;
            this.radius = radius;
        }

        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            // The handler is fetched again on every call. Any exception from the lookup, the cast
            // or the draw reaches the caller unchanged.
            try
            {
                ((CircleDrawHandler)(object)global::Module1.Invoke.Invoke(13496))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
