namespace App.Diagnostics
{
    /// <summary>
    /// Read is 0, so an unset ReadType means a plain Read.
    /// </summary>
    internal enum ReadType
    {
        Read,
        ReadAsInt32,
        ReadAsInt64,
        ReadAsBytes,
        ReadAsString,
        ReadAsDecimal,
        ReadAsDateTime,
        ReadAsDateTimeOffset,
        ReadAsDouble,
        ReadAsBoolean,
    }
}
