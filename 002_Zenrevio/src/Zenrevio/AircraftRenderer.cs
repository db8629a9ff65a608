namespace ZenreVio
{
    /// <summary>
    /// The map's aircraft layer, built from the aircraft controller's Lower, Upper and Ratio. It keeps the base
    /// Render, which draws nothing: what it would draw on Canvas is in no file.
    /// </summary>
    internal class AircraftRenderer : RectangleSplitter
    {
        private double lower;

        private double upper;

        private double ratio;

        public AircraftRenderer(double lower, double upper, double ratio)
        {
            this.lower = lower;
            this.upper = upper;
            this.ratio = ratio;
        }
    }
}
