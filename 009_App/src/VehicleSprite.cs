/*
 * Defines a switchable vehicle panel element whose left and right bitmaps are cut from the same
 * 28x50 crop of OnImage. The constructors chain into the six-argument one, which sets the bounds,
 * orients the images and adds one hit rectangle. Drawing, setting a value and resolving a state
 * each call a delegate fetched from Module1.Invoke by number.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

class VehicleSprite : SwitchElement
{
    internal Bitmap LeftImage;
    internal Bitmap RightImage;
    bool isVertical;
    /// <summary>
    /// Defaults to 25, and SmallVehicleSprite sets it to 40.
    /// </summary>
    internal int BodyOffset = 25;
    internal VehicleSprite(int X, int Y, bool vertical, GlobalEntityEnum entity) : this(X, Y, 28, vertical, entity, false)
    {
    }

    /// <summary>
    /// IsTooltipOn is passed on as the vertical flag and showAsMamual as placed, while the width
    /// stays 28.
    /// </summary>
    internal VehicleSprite(int X, int Y, bool IsTooltipOn, GlobalEntityEnum entity,bool showAsMamual) : this(X, Y, 28, IsTooltipOn, entity, showAsMamual)
    {
    }

    bool isPlaced;
    /// <summary>
    /// Bounds start at X-16,Y-39 and are 90 high when vertical, 75 otherwise.
    /// </summary>
    internal VehicleSprite(int X, int Y, int width, bool vertical, GlobalEntityEnum entity, bool placed)
        : base(entity, vertical ? new Rectangle(X - 16, Y - 39, width, 90) : new Rectangle(X - 16, Y - 39, width, 75))
    {
        isVertical = vertical;
        isPlaced = placed;
        LeftImage = PanelView.OnImage.Clone(new Rectangle(221, 180, 28, 50), PanelView.OnImage.PixelFormat);
        RightImage = PanelView.OnImage.Clone(new Rectangle(221, 180, 28, 50), PanelView.OnImage.PixelFormat);

        if (vertical)
            RightImage.RotateFlip(RotateFlipType.Rotate180FlipX);
        else
        {
            // In the horizontal layout both bitmaps become 50x28, and RightImage is also flipped
            // so that it mirrors LeftImage.
            LeftImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
            RightImage.RotateFlip(RotateFlipType.Rotate270FlipX);
        }
        // Sized from the oriented RightImage: 58x100 from X-31,Y-59 when vertical, and 70x88 from
        // X-36,Y-54 otherwise.
        if (vertical) hitAreas.Add(new Rectangle(X - 31, Y - 59, RightImage.Width + 30, RightImage.Height + 50));
        else hitAreas.Add(new Rectangle(X - 36, Y - 54, RightImage.Width + 20, RightImage.Height + 60));
    }

    internal override void Draw(Graphics g)
    {
        // The catch rethrows unchanged, so handler exceptions reach the caller.
        try
        {
            ((PaintHandler)Module1.Invoke(64))(this, g);
        }
        catch { throw; }
    }
    internal override void SetValue(int value)
    {
        try
        {
            ((ApplyHandler)Module1.Invoke(65))(this, value);
        }
        catch { throw; }
    }
    internal override int ResolveState(int i)
    {
        try
        {
            return ((MeasureHandler)Module1.Invoke(66))(this, i);
        }
        catch { throw; }
    }
    private delegate void PaintHandler(VehicleSprite element, Graphics g);
    private delegate void ApplyHandler(VehicleSprite element, int value);
    private delegate int MeasureHandler(VehicleSprite element, int value);
}
