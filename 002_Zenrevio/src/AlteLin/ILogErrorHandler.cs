/*
 * log4net error sink with three overloads: message alone, with an exception, or with an exception
 * and an ErrorCode.
 */
using log4net.Core;

namespace AlteLin
{
    interface ILogErrorHandler
    {
        void Error(string message, System.Exception exception, ErrorCode errorCode);
        void Error(string message, System.Exception exception);
        void Error(string message);
    }
}
