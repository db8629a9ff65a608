/*
 * Three error-reporting entry points with decreasing detail: message with exception and code,
 * message with exception, and message only.
 */
namespace AircraftSystems
{
    using log4net.Core;
    using System;

    internal interface ILogErrorReporter
    {
        /// <summary>
        /// The log4net type is fully qualified because this namespace declares its own ErrorCode
        /// enum, which name lookup would otherwise pick first.
        /// </summary>
        void ReportError(string p0, Exception p1, log4net.Core.ErrorCode p2);
        void ReportErrorWithException(string p0, Exception p1);
        void ReportErrorMessage(string p0);
    }
}
