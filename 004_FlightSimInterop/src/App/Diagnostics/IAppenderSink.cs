/*
 * Adds one ILogSink appender, or several at once through params.
 */
namespace App.Diagnostics {
internal interface IAppenderSink {
void AddAppenders(ILogSink appender); void AddAppenders(params ILogSink[] appenders); }}
