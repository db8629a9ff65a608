namespace CyvoTor
{
    /// <summary>Converts a raw value into the value it stands for.</summary>
    public abstract class Calibrator
    {
        public abstract double convert(double value);
    }
}
