using System.Collections.Generic;
using System.Linq;
using System.Net;
using CyvoTor;
using Xunit;

namespace Suite.Tests
{
    public class Web002Tests
    {
        private sealed class PageServer : Webserver
        {
            public PageServer(int port) : base(port, "test")
            {
                pageHandlers["/position"] = (parameters, headers, session) =>
                {
                    headers["content-type"] = "text/xml";
                    return "<position name=\"" + parameters["name"] + "\"/>";
                };
                pageHandlers["/events"] = (parameters, headers, session) => string.Join(",", session.getNotifications());
            }
        }

        /// <summary>
        /// The server's web server answers a path with its page handler (query fields as
        /// parameters, the content type the handler sets), a path without one with 404, and keeps
        /// one session a browser by its cookie, so a notification reaches the page that polls.
        /// </summary>
        [Fact]
        public void Webserver_ServesHandlersByPathAndNotifiesSessions()
        {
            int port = Programs.FreePort();
            var server = new PageServer(port);
            try
            {
                var client = new WebClient();
                string page = client.DownloadString("http://127.0.0.1:" + port + "/position?name=EDDF");
                Assert.Equal("<position name=\"EDDF\"/>", page);
                Assert.StartsWith("text/xml", client.ResponseHeaders[HttpResponseHeader.ContentType]);

                var missing = Assert.Throws<WebException>(() => client.DownloadString("http://127.0.0.1:" + port + "/nothing"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);

                var browser = new WebClient();
                browser.DownloadString("http://127.0.0.1:" + port + "/events");
                browser.Headers[HttpRequestHeader.Cookie] = browser.ResponseHeaders[HttpResponseHeader.SetCookie].Split(';')[0];
                Session.addNotifications("reload");
                Assert.Equal("reload", browser.DownloadString("http://127.0.0.1:" + port + "/events"));
                Assert.Equal("", browser.DownloadString("http://127.0.0.1:" + port + "/events"));
            }
            finally
            {
                server.stop();
            }
        }

        /// <summary>
        /// A company route text keeps what it can read: the airports at both ends, and an unknown
        /// fix named in the error; a text with nothing known gives no route.
        /// </summary>
        [Fact]
        public void CompanyRoute_ParseReadsAirportsAndNamesUnknownFixes()
        {
            new CyvoTor.Airport { icao = "WEBA", name = "Origin" }.register();
            new CyvoTor.Airport { icao = "WEBB", name = "Destination" }.register();

            string error;
            CompanyRoute route = CompanyRoute.parse("WEBA DCT WEBB", out error);
            Assert.Null(error);
            Assert.Equal("WEBA", route.origin.icao);
            Assert.Equal("WEBB", route.destination.icao);
            Assert.Empty(route.legs);

            route = CompanyRoute.parse("weba NOFIX webb", out error);
            Assert.NotNull(route);
            Assert.Contains("NOFIX", error);

            Assert.Null(CompanyRoute.parse("XXXX", out error));
            Assert.NotNull(error);
        }

        /// <summary>Activating a start situation moves only the switches bound to it, each to its bound position.</summary>
        [Fact]
        public void Quickstart_ActivateMovesTheBoundSwitches()
        {
            var fuel = new Switch("quickstart fuel", null, BeldaLor.Domain.Fuel, "CUTOFF", "RUN");
            var gear = new Switch("quickstart gear", null, BeldaLor.Domain.Hydraulic, "UP", "OFF", "DOWN");
            Quickstart.bind(Quickstart.QuickStartOptionEnum.departureCockpit, fuel, 0);
            Quickstart.bind(Quickstart.QuickStartOptionEnum.departureLeftEngine, fuel, 1);
            Quickstart.bind(Quickstart.QuickStartOptionEnum.departureLeftEngine, gear, 2);

            Quickstart.activate(Quickstart.QuickStartOptionEnum.departureLeftEngine);
            Assert.Equal(1, fuel.getState());
            Assert.Equal(2, gear.getState());

            Quickstart.activate(Quickstart.QuickStartOptionEnum.departureCockpit);
            Assert.Equal(0, fuel.getState());
            Assert.Equal(2, gear.getState());
        }
    }
}
