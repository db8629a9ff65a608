using log4net.Core;
namespace App.Diagnostics
{
    /// <summary>
    /// Returns true when the logging event should be kept.
    /// </summary>
    internal interface IEventFilter
    {
        bool Accepts(LoggingEvent loggingEvent);
    }
}
