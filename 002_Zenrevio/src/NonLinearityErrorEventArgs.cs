/// <summary>
/// Log filter contract: Decide returns a Verdict for each log4net LoggingEvent, and ActivateOptions
/// comes from IActivatable.
/// </summary>
internal interface ILogEventFilter :
    IActivatable
{
    Verdict Decide(
        log4net.Core.LoggingEvent loggingEvent);
}

internal interface IActivatable
{
    void ActivateOptions();
}
