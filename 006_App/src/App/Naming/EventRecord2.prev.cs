/*
 * Describes one event in the form sent to the reporting service; Create fills default values that
 * callers may overwrite.
 */
using System;

namespace App.Naming
{
    class EventRecord2
    {
        public string TimeZoneName { get; set; }
        public string Key { get; set; }
        public object Value { get; set; }
        public DateTime Timestamp { get; set; }
        public string Category { get; set; }
        public TrackingId Context { get; set; }
        public string Actor { get; set; }
        /// <summary>
        /// Defaults Actor to "anonymous" and stamps the current time and the current zone's
        /// daylight-time name.
        /// </summary>
        public static EventRecord2 Create()
        {
            return new EventRecord2
            {
                Timestamp = DateTime.Now,
                TimeZoneName = TimeZone.CurrentTimeZone.DaylightName,
                Actor = "anonymous"
            };
        }
    }
}
