/*
 * A vertical VehicleSprite variant that swaps in a wider 71x50 crop and a larger body offset.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

class SmallVehicleSprite : VehicleSprite
{
    /// <summary>
    /// The base shifts again by -16,-39, so the bounds are 72x90 at X-35,Y-44.
    /// </summary>
    internal SmallVehicleSprite(int X, int Y, GlobalEntityEnum entity)
        : base(X - 19, Y - 5, 72, true, entity, false)
    {
        LeftImage = PanelView.OnImage.Clone(new Rectangle(270, 176, 71, 50), PanelView.OnImage.PixelFormat);
        RightImage = PanelView.OnImage.Clone(new Rectangle(270, 176, 71, 50), PanelView.OnImage.PixelFormat);
        RightImage.RotateFlip(RotateFlipType.Rotate180FlipX);
        BodyOffset = 40;
        CreateChild(0, 20, 0, 0, 0);
    }
}
