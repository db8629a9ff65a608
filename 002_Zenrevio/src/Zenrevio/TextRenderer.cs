/*
 * TextSplitRenderer declares no fields of its own. Render forwards this renderer, the canvas and
 * the bounds to a handler retrieved by key, and rethrows any exception unchanged.
 */
namespace ZenreVio
{
    internal class TextSplitRenderer : RectangleSplitter
    {
        private delegate void TextDrawHandler(TextSplitRenderer p0, Canvas p1, RectangleSplitter.Rect p2);

        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            try
            {
                ((TextDrawHandler)(object)global::Module1.Invoke.Invoke(13498))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
