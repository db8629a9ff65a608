namespace AlteLin
{
    /// <summary>
    /// Specifies the direction of an ZENTENOR message.
    /// </summary>
    public enum LinkDirection
    {
        /// <summary>
        /// Uplink: Computer to aircraft
        /// </summary>
        Uplink,

        /// <summary>
        /// Downlink: Aircraft to Computer
        /// </summary>
        Downlink,
    }
}
