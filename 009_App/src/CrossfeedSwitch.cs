internal class CrossfeedSwitch : PanelElement
{
    System.Drawing.Bitmap normalImage;
    System.Drawing.Bitmap rotatedImage;
    int posX;
    int posY;
    /// <summary>
    /// Fixed 95x95 bounds with top-left at (g, h).
    /// </summary>
    internal CrossfeedSwitch(int g, int h) : base(ObdeTro.GlobalEntityEnum.S_OH_CROSSFEED, new System.Drawing.Rectangle(g, h, 95, 95))
    {
        this.normalImage = PanelView.OnImage.Clone(new System.Drawing.Rectangle(356, 157, 95, 95), PanelView.OnImage.PixelFormat);
        // Cut from the same 95x95 region as normalImage, then turned a quarter turn for the other
        // switch position.
        this.rotatedImage = PanelView.OnImage.Clone(new System.Drawing.Rectangle(356, 157, 95, 95), PanelView.OnImage.PixelFormat);
        this.rotatedImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
        this.posX = g;
        this.posY = h;
        // Hit area is sized from the rotated image; for a square 95x95 cut it matches bounds.
        hitAreas.Add(new System.Drawing.Rectangle(g, h, this.rotatedImage.Width, this.rotatedImage.Height));
    }
}
