using CyvoTor;

namespace BeldaLor
{
    /// <summary>
    /// A calibration table of points given as pairs (input, output, input, output...): values
    /// between two points are interpolated linearly, values outside the table take the output of
    /// the nearest end point.
    /// </summary>
    public class SimpleCalibrator : Calibrator
    {
        private readonly int[] points;

        public SimpleCalibrator(params int[] points)
        {
            this.points = points;
        }

        public override double convert(double value)
        {
            int n = points.Length / 2;
            if (n == 0)
                return value;
            if (value <= points[0])
                return points[1];
            for (int i = 1; i < n; i++)
            {
                double x0 = points[2 * i - 2], y0 = points[2 * i - 1], x1 = points[2 * i], y1 = points[2 * i + 1];
                if (value <= x1)
                    return x1 == x0 ? y1 : y0 + (y1 - y0) * (value - x0) / (x1 - x0);
            }
            return points[2 * n - 1];
        }
    }
}
