namespace App.Diagnostics
{
    /// <summary>
    /// Called with the failure that has just been armed.
    /// </summary>
    internal delegate void ArmedFailureHandler(FailureInfo armedFailure);

}
