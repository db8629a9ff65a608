/*
 * Logs errors under a source name, either as a message or as an exception.
 */
namespace FlightSimInterop
{
    using System;

    internal interface IErrorLogger
    {
        void Log(string source, string message);

        void Log(string source, Exception exception);
    }
}
