/*
 * Builds a double-buffered panel from a bitmap the subclass supplies: one copy becomes the
 * stretched background, a 32bpp RGB copy is kept with its size, and mouse moves go to
 * HandleMouseMove. Shared on/off images fall back to FontResources when unset.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeTro;

internal abstract partial class BitmapPanel : PanelView
{
    Bitmap surfaceBitmap;
    internal int surfaceWidth;
    internal int surfaceHeight;
    bool isDragging;
    Point dragStart;
    PanelElement activeElement;
    public abstract Bitmap CreateSurface();

    Dictionary<GlobalEntityEnum, List<PanelElement>> elementsByEntity = new Dictionary<GlobalEntityEnum, List<PanelElement>>();
    List<PanelElement> elements = new List<PanelElement>();
    public BitmapPanel()
    {
        DoubleBuffered = true;

        // CreateSurface is abstract and runs here, before any derived constructor body, so an
        // override cannot rely on state that body sets.
        surfaceBitmap = CreateSurface();
        BackgroundImage = (Bitmap)surfaceBitmap.Clone();
        surfaceBitmap = surfaceBitmap.Clone(new Rectangle(0, 0, surfaceBitmap.Width, surfaceBitmap.Height), System.Drawing.Imaging.PixelFormat.Format32bppRgb);
        BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.surfaceWidth = surfaceBitmap.Width;
        this.surfaceHeight = surfaceBitmap.Height;


        this.MouseMove += new MouseEventHandler(this.HandleMouseMove);

        if (OnImage == null) { OnImage = FontResources.OnImage; }
        if (OffImage == null) { OffImage = FontResources.OffImage; }
    }
}
