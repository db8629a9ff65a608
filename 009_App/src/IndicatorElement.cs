internal class IndicatorElement : PanelElement
{
    internal System.Drawing.Bitmap lampImage;
    /// <summary>
    /// (x, y) sits near the lamp centre; offsets 17 and 14 are uneven, so (100, 100) gives bounds
    /// (83, 86, 32, 32).
    /// </summary>
    public IndicatorElement(int x, int y) : base((ObdeTro.GlobalEntityEnum[])null, new System.Drawing.Rectangle(x - 17, y - 14, 32, 32))
    {
        lampImage = PanelView.OnImage.Clone(new System.Drawing.Rectangle(219, 132, 32, 32), PanelView.OnImage.PixelFormat);
    }
}
