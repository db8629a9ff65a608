using System;
using System.Linq;

namespace App.Naming
{
    /// <summary>An application event for the reporting layer, sent under its event name.</summary>
    interface IEvent
    {
        string EventName { get; }
    }

    /// <summary>One buffered event: its name, its parameters, its running number and when it was added.</summary>
    class EventRecord
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public int Priority { get; set; }
        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// Sends the session's buffered events to the reporting service; switched on only for beta builds
    /// (ProtocolData), otherwise every report answers "Skipped".
    /// </summary>
    class DiagnosticReporter
    {
        public static DiagnosticReporter Instance { get; } = new DiagnosticReporter();

        public bool IsEnabled { get; set; }

        public string SourceName { get; set; }

        public string SessionId { get; set; }

        public ReportResult ReportEvents()
        {
            if (!IsEnabled)
            {
                return new ReportResult { Success = true, Message = "Skipped" };
            }

            var publisher = AppSession.Instance.Publisher;
            var pending = publisher.GetPending();
            var result = new ReportingApi().ReportEvents(pending.Item1.ToList());
            if (result.Success)
            {
                publisher.Acknowledge(pending.Item2);
            }

            return result;
        }
    }

    static class ContentHelper
    {
        /// <summary>The content without its carriage-return bytes.</summary>
        public static byte[] StripCR(byte[] content)
        {
            return content.Where(b => b != (byte)'\r').ToArray();
        }
    }
}
