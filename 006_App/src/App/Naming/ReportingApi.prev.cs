/*
 * Posts events as JSON to the reporting service and turns the HTTP outcome into a ReportResult. A
 * list goes to /events and a single record to /event.
 */
using System.Collections.Generic;
using RestSharp;

namespace App.Naming
{
    class ReportingApi
    {
        #region Public Methods
        public ReportResult ReportEvents(IList<EventRecord2> events)
        {
            return ReportParticularEvent("/events", events);
        }

        public ReportResult ReportEvents(EventRecord2 events)
        {
            return ReportParticularEvent("/event", events);
        }

        private ReportResult ReportParticularEvent(string endpoint, object payload)
        {
            // A new client is built on each call from ReportingUrl, so changing that static field
            // affects all later calls.
            var client = new RestSharp.RestClient(ReportingUrl);

            client.AddDefaultHeader("Content-type", "application/json");

            var request = new RestSharp.RestRequest(endpoint, Method.POST)
            {
                RequestFormat = DataFormat.Json,
            }.AddJsonBody(payload);

            var response = client.Execute(request);
            if (!response.IsSuccessful)
            {
                // A failed request yields "Failed to report events; " followed by the error
                // message, a space and the status description.
                string issue = response.ErrorMessage + ' ' + response.StatusDescription;
                var result = new ReportResult
                {
                    Success = false,
                    Message = "Failed to report events; " + issue
                };
                return result;
            }

            // On success, Message stays the empty string set by the ReportResult constructor.
            return new ReportResult
            {
                Success = true,
            };
        }
        #endregion

        #region Public Fields
        public static string ReportingUrl = "https://analytics.example/reporting";
        #endregion
    }
}
