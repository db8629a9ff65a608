namespace ZenreVio
{
    /// <summary>
    /// A measured amount read from the simulator (a weight, distance or speed in the simulator's
    /// own unit); a struct, so a nullable one tells a measure never taken from a zero reading.
    /// </summary>
    public struct Quantity
    {
        public double Value;

        public static Quantity FromValue(double value)
        {
            return new Quantity { Value = value };
        }
    }
}
