/*
 * Groups elements in a disabled, double-buffered control; the constructor points each child's
 * container at itself, which InvalidateContainer relies on, and registers every child with the
 * given BitmapPanel.
 */
using System.Drawing;

internal partial class ElementContainer : System.Windows.Forms.UserControl
{
    Rectangle bounds;
    PanelElement[] elements;
    float panX;
    float panY;
    Bitmap image;

    public ElementContainer(System.Drawing.Rectangle area, BitmapPanel panel, params PanelElement[] children)
    {
        bounds = area;
        DoubleBuffered = true;
        Enabled = false;
        foreach (PanelElement element in children)
        {
            element.container = this;
            panel.AddElement(element);
        }
        elements = children;
    }
}
