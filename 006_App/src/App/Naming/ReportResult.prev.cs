/*
 * Outcome of a report; Message defaults to empty rather than null.
 */
namespace App.Naming
{
    class ReportResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }

        public ReportResult()
        {
            this.Message = string.Empty;
        }
    }
}
