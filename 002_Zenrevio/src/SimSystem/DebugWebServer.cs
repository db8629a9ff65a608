/*
 * Runs a local HTTP server that maps request paths to handlers which return page text. Configure
 * builds the single server from RemotingOptions and fills the inherited pageHandlers table with
 * fixed paths, each of which returns an HTML template. The constructor adds the /debug and /log
 * test pages. Other code can add paths later with RegisterRoute, or with RegisterRouteHandler,
 * which wraps an XML-producing handler so that a GET request receives the serialized element or
 * the text False. Instance stays null until Configure has run, so Configure must come before any
 * route registration through Instance.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml.Linq;

namespace SimSystem
{
    internal class DebugWebServer : WebServerBase
    {
        /// <summary>
        /// Backing field for Instance; Configure is the only code here that assigns it.
        /// </summary>
        private static DebugWebServer instance;
        private RemotingOptions options;
        public static DebugWebServer Instance
        {
            get
            {
                return DebugWebServer.instance;
            }
            private set
            {
                DebugWebServer.instance = value;
            }
        }
        /// <summary>
        /// XML route handlers keyed by path. Each key here also has a wrapper entry in pageHandlers
        /// that looks the handler up again on every request.
        /// </summary>
        Dictionary<string, RouteHandler> routeHandlers = new Dictionary<string, RouteHandler>();

        /// <summary>
        /// The base class receives the listening port and the version number; the two test pages
        /// are registered before Configure adds the template routes.
        /// </summary>
        private DebugWebServer(RemotingOptions options) : base(options.Port, ObdeTro.ProtocolData.version.VersionNumber)
        {
            this.options = options;

            pageHandlers["/debug"] = new PageHandler(RenderDebugPage);
            pageHandlers["/log"] = new PageHandler(RenderLogPage);
        }
        /// <summary>
        /// Every call replaces Instance with a new server and registers all template routes on it
        /// again; assigning through the indexer means a repeated path overwrites its earlier
        /// handler.
        /// </summary>
        public static void Configure(RemotingOptions options)
        {
            try
            {
                Instance = new DebugWebServer(options);

                Instance.pageHandlers["/mcdu32"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {											 // Create Handler
                    // The handle query value is 1-based and becomes a 0-based window index, so
                    // handle=1 gives index 0. A missing handle throws KeyNotFoundException, and
                    // non-numeric text throws FormatException.
                    Int32 index = Convert.ToInt32(parameters["handle"]) - 1;

                    	// The MCDU page is served only when the window's X position is greater
                    	// than -32000; otherwise the off.html template is returned.
                    	if (Modul.CduWindows.GetWindowLocation(index).X > -32000)
                        { 
                            return HttpTemplate(new HttpTemplateFile("mcdu32_v1_0.html"));
						}
						else
						{
							return HttpTemplate(new HttpTemplateFile("off.html"));
						}
                });

                Instance.pageHandlers["/ndu"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("ndu.html"));
                });


                Instance.pageHandlers["/menu"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("menu.html"));
                });
                Instance.pageHandlers["/flightcontrol"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("fcu.html"));
                });

                Instance.pageHandlers["/systemswitches"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("systemswitches.html"));
                });
                Instance.pageHandlers["/systemswitchescontrollers"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("systemswitchescontrollers.html"));
                });


                Instance.pageHandlers["/cockpitinstruments"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("cockpitinstruments.html"));
                });
                Instance.pageHandlers["/cockpitinstrumentscontrollers"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("cockpitinstrumentscontrollers.html"));
                });


                Instance.pageHandlers["/configuration"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("configuration.html"));
                });


                Instance.pageHandlers["/quickoperation"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("quickoperation.html"));
                });

                Instance.pageHandlers["/MENU1"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {
                    // Create Handler
                    return HttpTemplate(new HttpTemplateFile("MENU1.htm"));
                });


                Instance.pageHandlers["/mcdu32status"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {
                    // Create Handler
                    return HttpTemplate(new HttpTemplateFile("mcdu32_status.html"));
                });



                Instance.pageHandlers["/testspit"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {
                    // Create Handler
                    return HttpTemplate(new HttpTemplateFile("testspit.html"));
                });

                Instance.pageHandlers["/MCDU1B"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {
                    // Create Handler
                    return HttpTemplate(new HttpTemplateFile("MCDU1B.htm"));
                });


                Instance.pageHandlers["/PFD1"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {
                    // Create Handler
                    return HttpTemplate(new HttpTemplateFile("PFD1.html"));
                });

                Instance.pageHandlers["/favicon.ico"] = new PageHandler(delegate (Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
                {	// Create Handler
                    return HttpTemplate(new HttpTemplateFile("favicon.ico"));
                });
            }
            catch { throw; }
        }

        public void RegisterRoute(string path, PageHandler handler)
        {
            try
            {
                // Uses indexer assignment, so a path that is already registered, including a
                // template route from Configure, is silently replaced.
                pageHandlers[path] = handler;
            }
            catch { throw; }
        }
        public void RegisterRouteHandler(string path, RouteHandler handler)
        {
            try
            {
                // The handler is stored by path so that the wrapper below can fetch it at request
                // time; registering the same path again swaps the handler the wrapper calls.
                routeHandlers[path] = handler;
                pageHandlers[path] = delegate (Dictionary<string, string> tmp_parameters, Dictionary<string, string> post_parameters, RequestMethod httpMethod)
                {
                    bool success = false;
                    XElement output;

                    // Only GET is handled; every other method falls through to the False result.
                    switch (httpMethod)
                    {
                        case (RequestMethod.Get):
                            // Post parameters and query parameters are put into one list in that
                            // order and combined with MergeAll. The element is returned only when
                            // it is non-null and the handler set success to true.
                            if ((output = routeHandlers[path]((new List<Dictionary<string, string>>() { (post_parameters), (tmp_parameters) }).MergeAll((a, b) => true), out success)) != null && success == true)
                            {
                                return output.ToString();
                            }
                            break;
                    }
                    // Convert.ToString(false) yields the text "False", which is the reply for
                    // failure, a null element or a non-GET method.
                    return Convert.ToString(false);
                };
            }
            catch { throw; }
        }
        /// <summary>
        /// Signature for XML route handlers: they take the merged request parameters and report
        /// through success whether the element should be sent.
        /// </summary>
        public delegate XElement RouteHandler(Dictionary<string, string> parameters, out bool success);
        /// <summary>
        /// Reads query parameter a, escapes the XML special characters and wraps the result in a
        /// fixed XML shell; for example, a=x&lt;y gives
        /// &lt;xml&gt;&lt;test&gt;x&amp;lt;y&lt;/test&gt;&lt;/xml&gt;. A missing a throws
        /// KeyNotFoundException.
        /// </summary>
        private static string RenderDebugPage(Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
        {
            try
            {
                return "<xml><test>" + SecurityElement.Escape((string)parameters["a"]) + "</test></xml>";
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns exactly the same output as RenderDebugPage, including the KeyNotFoundException
        /// when a is absent.
        /// </summary>
        private static string RenderLogPage(Dictionary<string, string> parameters, Dictionary<string, string> postParameters, RequestMethod httpMethod)
        {
            try
            {
                return "<xml><test>" + SecurityElement.Escape((string)parameters["a"]) + "</test></xml>";
            }
            catch { throw; }
        }
        /// <summary>
        /// Inserts source into the src attribute as-is, without escaping.
        /// </summary>
        private static string ScriptTag(string source)
        {
            return "<script type=\"text/javascript\" src=\"" + source + "\"></script>\n";
        }

        /// <summary>
        /// Ready-made HTML fragments (doctype, script and stylesheet tags, title) for assembling
        /// page headers; each ends with a newline except the title.
        /// </summary>
        public static string DocTypeHeader = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">\n";
        public static string JQueryScript = "<script type='text/javascript' src='jquery-1.7.1.min.js'></script>\n";
        public static string WijmoScripts = "<script type='text/javascript' src='lib/jquery.wijmo-open.all.2.1.6.min.js'></script>\n" +
        "<script type='text/javascript' src='lib/jquery.wijmo-complete.all.2.1.6.min.js'></script>\n";
        public static string WijmoStyles = "<link type='text/css' href='lib/jquery.wijmo-complete.all.2.1.6.min.css' rel='Stylesheet'>\n";
        static string JQueryToolsScript = "<script type='text/javascript' src='jquery.tools.min.js'></script>\n";
        public static string JQueryUiScripts = "<script type='text/javascript' src='jquery-ui-1.8.17.custom.min.js'></script>\n" +
        "<link type='text/css' href='css/smoothness/jquery-ui-1.8.17.custom.css' rel='Stylesheet'>\n";
        static string SoundManagerInit = "<script type='text/javascript'>soundManagerInit();</script>\n";
        static string StyleSheet = "<link type='text/css' href='style.css' rel='Stylesheet'>\n";
        static string PageTitle = "<title>Zenrevio System Console</title>";
    }
}
