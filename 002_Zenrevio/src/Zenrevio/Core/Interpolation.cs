namespace ZenreVio.Core
{
    /// <summary>
    /// A curve given as flat x, y pairs in ascending x, as WingSystem's ThrottleCurve and FlapCurve
    /// are built.
    /// </summary>
    public class Interpolation
    {
        private readonly double[] points;

        public Interpolation(double[] points)
        {
            this.points = points;
        }
    }
}
