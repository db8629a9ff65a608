using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace App.Naming
{
    /// <summary>
    /// Error that can be serialized to JSON
    /// </summary>
    class ReportError
    {
        #region Members
        private readonly string message;
        private readonly ErrorInfo info;
        private bool hasError;
        private int retryCount;
        private DateTime timestamp;
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the error as a string
        /// </summary>
        public string Message => this.message;

        /// <summary>
        /// Gets the ErrorInfo associated with this error
        /// </summary>
        public ErrorInfo Info => this.info;

        /// <summary>
        /// Whether this error holds exception details
        /// </summary>
        public bool HasError
        {
            get { return this.hasError; }
            set { this.hasError = value; }
        }

        public int RetryCount
        {
            get { return this.retryCount; }
            set { this.retryCount = value; }
        }

        /// <summary>
        /// DateTime of the error's creation
        /// </summary>
        public DateTime Timestamp
        {
            get { return this.timestamp; }
            set { this.timestamp = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="ex">Exception</param>
        public ReportError(string message, Exception ex) : this(message)
        {
            ErrorInfo output = null;

            // Builds the info on a separate thread with en-US culture so the messages collected
            // come out under that culture rather than the caller's, then blocks until done.
            var t = Task.Run(() =>
            {
                var culture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                output = ErrorInfo.FromException(ex);
            });
            t.GetAwaiter().GetResult();

            this.info = output;
            // The stored message is the caller's text followed by the combined exception messages.
            this.message = message + " " + this.info.Message;

            // Timestamp is set by the chained constructor, which runs first.
            this.hasError = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Error message</param>
        public ReportError(string message)
        {
            this.message = message;
            this.timestamp = DateTime.Now;
        }
        #endregion
    }
}
