/*
 * A RectangleSplitter with no fields of its own. Render forwards this renderer, the canvas and the
 * bounds to a handler retrieved by key and cast to LineDrawHandler.
 */
namespace ZenreVio
{
    internal class LineRenderer : RectangleSplitter
    {
        private delegate void LineDrawHandler(LineRenderer p0, Canvas p1, RectangleSplitter.Rect p2);

        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            try
            {
                ((LineDrawHandler)(object)global::Module1.Invoke.Invoke(13497))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
