/*
 * Three LogError overloads, each dropping one trailing argument: first the error code, then the
 * exception.
 */
namespace FlightSimInterop
{
    internal interface IErrorLogger
    {
        void LogError(string message, System.Exception exception, log4net.Core.ErrorCode errorCode);

        void LogError(string message, System.Exception exception);

        void LogError(string message);
    }
}
