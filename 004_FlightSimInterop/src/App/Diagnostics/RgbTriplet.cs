namespace App.Diagnostics
{
    /// <summary>
    /// Three bytes in red, green, blue order.
    /// </summary>
    internal struct RgbTriplet
    {
        public byte Red;
        public byte Green;
        public byte Blue;
    }
}
