namespace Aircraft_Systems
{
    /// <summary>
    /// Option for the format of dates. This option can only be used when serializing object to JSON.
    /// </summary>
    public enum DateFormatStyle
    {
        /// <summary>
        /// Serizlize the date as ISO format.
        /// </summary>
        IsoDateFormat = 0,
        /// <summary>
        /// Serialize the date as a Microsoft format.
        /// </summary>
        MicrosoftDateFormat = 1,
    }
}
