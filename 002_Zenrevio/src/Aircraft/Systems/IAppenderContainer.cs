/*
 * Contract for adding, finding by name and removing ILogSink appenders.
 */
using Aircraft_Systems;

namespace Aircraft_Systems
{
    internal interface IAppenderContainer
    {
        void AddAppender(ILogSink appender);
        ILogSink GetAppender(string name);
        void RemoveAllAppenders();
        ILogSink RemoveAppender(ILogSink appender);
        ILogSink RemoveAppender(string name);
    }
}
