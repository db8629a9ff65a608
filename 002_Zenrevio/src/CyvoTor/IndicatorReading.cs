namespace CyvoTor
{
    /// <summary>An indicator's reading as the hidden Module1.GetIndicatorState gives it: its value,
    /// whether it is available and its auto flag (PowerComponent reads them).</summary>
    public struct IndicatorReading
    {
        public double Value;
        public bool IsAvail;
        public bool Auto;
    }

    /// <summary>An EICAS display by its number: whether it is selected. No file selects one.</summary>
    public class ES_PSD
    {
        public ES_PSD(int display)
        {
        }

        public bool IsSelected()
        {
            return false;
        }
    }
}
