/*
 * Flattens an exception into a message and a stack trace, appending the messages of up to two
 * nested inner exceptions.
 */
using System;
using Newtonsoft.Json;

namespace App.Naming
{
    class ErrorInfo
    {
        #region Public Properties
        /// <summary>
        /// Gets the message associated with the inner exception
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the inner exception's call stack
        /// </summary>
        public string StackTrace { get; private set; }
        #endregion

        #region Static Methods
        public static ErrorInfo FromException(Exception exception)
        {
            var reportEvenException = new ErrorInfo
            {
                Message = exception?.Message,
                StackTrace = exception?.StackTrace
            };

            // A null exception leaves both properties null. For an exception "A" wrapping "B"
            // wrapping "C", Message becomes "A B C". A fourth level would be dropped, and
            // StackTrace holds only the outer exception's trace.
            if (exception?.InnerException != null)
            {
                reportEvenException.Message += " " + exception.InnerException.Message;
                if (exception.InnerException?.InnerException != null)
                {
                    reportEvenException.Message += " " + exception.InnerException.InnerException.Message;
                }
            }

            return reportEvenException;
        }
        #endregion
    }
}
