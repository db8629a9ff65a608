namespace FlightSimInterop
{
    /// <summary>
    /// OptOut is set to zero; OptIn and Fields follow implicitly as one and two.
    /// </summary>
    internal enum DataSharingOption
    {
        OptOut = 0,
        OptIn,
        Fields
    }
}
