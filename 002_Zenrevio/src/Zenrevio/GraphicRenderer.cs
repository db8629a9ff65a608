/*
 * Holds an Airport and a size. Render passes this renderer, the canvas and the bounds to a handler
 * looked up from Module1.Invoke.Invoke.
 */
namespace ZenreVio
{
    internal class GraphicRenderer : RectangleSplitter
    {
        private delegate void GraphicDrawHandler(GraphicRenderer p0, Canvas p1, RectangleSplitter.Rect p2);

        private Airport airport;

        private double size;

        public GraphicRenderer(Airport airport, double size)
        {
            this.airport = airport;
            this.size = size;
        }

        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            // Exceptions from the lookup, the cast or the handler are rethrown as they are.
            try
            {
                ((GraphicDrawHandler)(object)global::Module1.Invoke.Invoke(13506))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
