namespace App.Diagnostics {
    /// <summary>
    /// Error is 0, so an unset value means Error.
    /// </summary>
    public enum MissingMemberHandling {
        Error,
        Ignore,
        Serialize,
    }
}
