/*
 * Adds, clears, finds and removes log appenders, where removal works either by instance or by
 * name.
 */
namespace FlightSimInterop;

internal interface IAppenderCollection
{
	void AddAppender(ILogAppender p0);

	ILogAppender GetAppender(string p0);

	void ClearAppenders();

	ILogAppender RemoveAppender(ILogAppender p0);

	ILogAppender RemoveAppender(string p0);
}
