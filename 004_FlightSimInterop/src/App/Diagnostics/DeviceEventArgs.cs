/*
 * Declares a repository of named ILogWriter loggers and ILogSink appenders that can reset, shut
 * down and log log4net events.
 */
using System.Windows.Forms;

namespace App.Diagnostics {
internal interface DeviceEventArgs {
ILogWriter Exists(string name);
 	ILogWriter[] GetCurrentLoggers();
 	ILogWriter GetLogger(string name);
void ResetConfiguration();
void Shutdown();
void Log(log4net.Core.LoggingEvent logEvent);
ILogSink[] GetAppenders(); }}
