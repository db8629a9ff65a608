namespace App.Diagnostics {
    /// <summary>
    /// Local is 0, so an unset value means Local time.
    /// </summary>
    public enum DateTimeZoneMode {
        Local,
        Utc,
        Unspecified,
        RoundtripKind,
    }
}
