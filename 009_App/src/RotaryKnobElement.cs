internal class RotaryKnobElement : PanelElement
{
    internal System.Drawing.Bitmap knobImage;
    /// <summary>
    /// (x, y) is the knob centre: centre (200, 300) gives bounds (155, 255, 90, 90).
    /// </summary>
    public RotaryKnobElement(int x, int y) : base((ObdeTro.GlobalEntityEnum[])null, new System.Drawing.Rectangle(x - 45, y - 45, 90, 90))
    {
        knobImage = FontResources.KnobSheet.Clone(new System.Drawing.Rectangle(362, 20, 90, 90), FontResources.KnobSheet.PixelFormat);
    }
}
