/*
 * Log sink that receives log4net events one at a time and can be told to flush.
 */
using log4net.Core;

namespace Dispatch
{
	internal interface ILogAppender
	{
		void Flush();

		void Append(LoggingEvent loggingEvent);
	}
}
