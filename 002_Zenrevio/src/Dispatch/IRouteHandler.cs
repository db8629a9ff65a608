/*
 * Registers log appenders one at a time or several in one params call.
 */
namespace Dispatch
{
    internal interface IRouteHandler
    {
        void Register(ILogAppender appender);

        void Register(params ILogAppender[] appenders);
    }
}
