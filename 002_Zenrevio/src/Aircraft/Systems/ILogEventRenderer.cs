/*
 * Renders a log4net LoggingEvent into an object and is tagged to render with LogEventRenderer.
 */
using log4net.Core;

namespace Aircraft_Systems
{
    [RenderWith(typeof(LogEventRenderer))]
    interface ILogEventRenderer
    {
        object Render(LoggingEvent loggingEvent);
    }
}
