using System.Drawing;

internal partial class ElementContainer : System.Windows.Forms.UserControl
{
    Rectangle bounds;
    PanelElement[] elements;
    float panX;
    float panY;
    Bitmap image;

    /// <summary>
    /// Each element gets this container as owner and is registered with the panel before the array
    /// is kept.
    /// </summary>
    public ElementContainer(System.Drawing.Rectangle e, BitmapPanel f, params PanelElement[] g)
    {
        bounds = e;
        DoubleBuffered = true;
        // Disabled so mouse input falls through to the panel, which does its own hit testing.
        Enabled = false;
        foreach (PanelElement k in g)
        {
            k.container = this;
            f.AddElement(k);
        }
        elements = g;
    }
}
