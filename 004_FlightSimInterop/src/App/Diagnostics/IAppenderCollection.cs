/*
 * Adds, finds by name, removes by instance or by name, and clears ILogSink appenders.
 */
namespace App.Diagnostics { internal interface IAppenderCollection {
void AddAppender(ILogSink appender);
ILogSink GetAppender(string name);
void ClearAppenders();
ILogSink RemoveAppender(ILogSink appender);
ILogSink RemoveAppender(string name); }}
