/*
 * Holds two doubles, a size, a text, a byte element type and a highlight flag. Both the
 * DisplayText property and Render fetch handlers by key from Module1.Invoke.Invoke and call them
 * with this instance.
 */
namespace ZenreVio
{
    internal class TextLabelRenderer : RectangleSplitter
    {
        private delegate string DisplayTextHandler(TextLabelRenderer p0);

        private delegate void TextLabelDrawHandler(TextLabelRenderer p0, Canvas p1, RectangleSplitter.Rect p2);

        private double size;

        private double x;

        private double y;

        private bool highlight;

        private string text;

        /// <summary>
        /// The constructor does no range check here, so any value from 0 to 255 is kept.
        /// </summary>
        private byte elementType;

        public TextLabelRenderer(double x, double y, double size, string text, byte elementType, bool highlight)
        {
            this.x = x;
            this.y = y;
            this.size = size;
            this.text = text;
            this.elementType = elementType;
            this.highlight = highlight;
        }

        /// <summary>
        /// This property is private and computed on every read by a handler that receives this
        /// instance. No field caches the result.
        /// </summary>
        private string DisplayText
        {
            get
            {
                try
                {
                    return ((DisplayTextHandler)(object)global::Module1.Invoke.Invoke(13504))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public override void Render(Canvas canvas, RectangleSplitter.Rect bounds)
        {
            try
            {
                ((TextLabelDrawHandler)(object)global::Module1.Invoke.Invoke(13505))(this, canvas, bounds);
            }
            catch
            {
                throw;
            }
        }
    }
}
