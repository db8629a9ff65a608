namespace ZenreVio
{
    sealed class DeviceType
    {
        internal readonly static DeviceType parentVersion;

        /// <summary>The board family and log source of the USB I/O boards; its text is in no file (its own name).</summary>
        internal const string MCDU = "MCDU";

        /// <summary>No modifier: the addresses of a board's outputs carry none.</summary>
        internal static readonly int[] UNKNOWN;
    }
}
