/*
 * Exponential smoothing of a stream of values: the first value is returned unchanged, and each
 * later one moves the smoothed value by factor times the difference. With factor 0.5, inputs 10
 * then 20 return 10 then 15.
 */
namespace ZenreVio
{
    public sealed class RegistryLoader
    {
        private double factor;
        private double? smoothed;

        public RegistryLoader(double factor) => this.factor = factor;

        public double FormatContext(double value)
        {
            if (!this.smoothed.HasValue)
            {
                this.smoothed = new double?(value);
                return this.smoothed.Value;
            }
            double delta = value - this.smoothed.Value;
            this.smoothed += delta * this.factor;
            return this.smoothed.Value;
        }
    }
}
