/// <summary>
/// Switch element for S_OH_CROSSFEED with 95x95 bounds at (x, y). It copies one 95x95 region of
/// PanelView.OnImage twice, keeps one upright and rotates the other 90 degrees clockwise, and adds
/// a hit area sized to the rotated copy, still 95x95.
/// </summary>
internal class CrossfeedSwitch : PanelElement
{
    System.Drawing.Bitmap normalImage;
    System.Drawing.Bitmap rotatedImage;
    int posX;
    int posY;
    /// <summary>
    /// Fixed 95x95 bounds with top-left at (x, y).
    /// </summary>
    internal CrossfeedSwitch(int x, int y) : base(ObdeTro.GlobalEntityEnum.S_OH_CROSSFEED, new System.Drawing.Rectangle(x, y, 95, 95))
    {
        this.normalImage = PanelView.OnImage.Clone(new System.Drawing.Rectangle(356, 157, 95, 95), PanelView.OnImage.PixelFormat);
        this.rotatedImage = PanelView.OnImage.Clone(new System.Drawing.Rectangle(356, 157, 95, 95), PanelView.OnImage.PixelFormat);
        this.rotatedImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
        this.posX = x;
        this.posY = y;
        hitAreas.Add(new System.Drawing.Rectangle(x, y, this.rotatedImage.Width, this.rotatedImage.Height));
    }
}
