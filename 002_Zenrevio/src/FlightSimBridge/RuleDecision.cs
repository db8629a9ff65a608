namespace FlightSimBridge
{
    /// <summary>
    /// Deny is -1, so Neutral is 0, which is also the default value of this enum.
    /// </summary>
    internal enum RuleDecision
    {
        /// <summary>Deny result code.</summary>
        Deny = -1,
        /// <summary>Neutral result code.</summary>
        Neutral,
        /// <summary>Accept result code.</summary>
        Accept,
    }
}
