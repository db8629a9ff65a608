namespace App.Diagnostics
{
    /// <summary>
    /// Failed is 0, so a default OutcomeState reads as Failed.
    /// </summary>
    internal enum OutcomeState
    {
        Failed,
        Succeeded,
    }
}
