/*
 * Runs the add-in's embedded web server: each URL path maps to a handler that builds an HTML page,
 * an XML reply or plain text from the shared PathTree.EditClient state and the CyvoTor data
 * classes. Handlers that receive an "icao" parameter perform that action first, and some then
 * return an empty body instead of rendering. The static constructor creates the menu commands with
 * CommandType, and each instance constructor fetches them back by id to fill pageHandlers. XML
 * module calls arrive at /SelectFlightPlan, which looks up the "load" parameter in a second table
 * of PluginCollection delegates. AttachRegistry builds a new server, swaps it into the static
 * instance and stops the old one. Clients learn of changes by long-polling /events, which returns
 * notifications queued through DisconnectTextFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using System.Collections;
using System.IO;
using CyvoTor;
using ObdeTro;
using ZenreVio;
using BeldaLor;
using System.Threading;

namespace ZenreVio
{
    sealed partial class ActivatorStream : Webserver, IWebCallback
    {
        /// <summary>
        /// Signature of the XML module handlers stored in propStoreLength. Each handler reads the
        /// request parameters, sets success to report whether the call was accepted, and returns
        /// the element to embed. That element may be null, as FreeNode and EditRegistry return on
        /// failure. SelectReference is the caller in this class.
        /// </summary>
        internal delegate XElement PluginCollection(Dictionary<string, string> parameters, out bool success);

        /// <summary>
        /// Backing store for the static instance property; holds the server last installed by
        /// AttachRegistry, or null before the first successful call.
        /// </summary>
        static ActivatorStream parentVersion;
        const string dataAvailable = " disabled=\"disabled\"";
        /// <summary>
        /// Configuration the server was built with; its childSession value is echoed as
        /// maximalLanding in ViewResource.
        /// </summary>
        ActivatorType activePath;

        /// <summary>
        /// Opening wrapper for the options background; most page builders in this class start their
        /// output with it.
        /// </summary>
        public static string managerLength = "<div class=\"box-grid-body-item optionsBackground\">";
        /// <summary>
        /// Navbar markup whose buttons call launch() with paths registered below; assigned in the
        /// static constructor.
        /// </summary>
        public static string parentNames;
        public static string generatorAvailable = "<div class=\"box-grid-layout\">";
        public static string namesAvailable = "<div class=\"box-grid-layout box-grid-width-pane\">";
        /// <summary>
        /// Closing tag written after parentNames in the main menu and the CDU page.
        /// </summary>
        static string namesInitialized = "</div>";
        public static string pathDisposed = "</div>";
        /// <summary>
        /// Style block that hides the #header element; appended only in framed pages, that is
        /// GenerateAssistant and JoinEditor when its flag is true.
        /// </summary>
        static string childSession = "<style>#header{display:none}</style>";
        /// <summary>
        /// Literal markers written into page output as they stand; nothing in this class replaces
        /// them.
        /// </summary>
        static string activeMessage = "$ct_res";
        static string messageHandle = "$ct_navbar_right";

        /// <summary>
        /// Runs once before the type is first used, so the commands created here exist by the time
        /// an instance constructor looks them up with CommandType.AddMenu.
        /// </summary>
        static ActivatorStream()
        {
            // Each launch() path here is either a command id created below (/edit, /mod,
            // /reconnect, /map, /package) or a plain page handler (/cdu, /charts).
            parentNames = @"<div class=""box-item box-grid-stretch box-display-flex box-visibility-hidden"" id=""upstreamCounter"">Disconnected</div>
			<div class=""box-item box-visibility-hidden"" id=""loUpdate"">
				<input class=""btn"" type=""button"" value=""EDIT"" title=""OPEN PANE EDITOR"" onclick=""launch('/edit')""/>
			</div>
			<div class=""box-item box-visibility-hidden"" id=""soUpdate"">
				<input class=""btn"" type=""button"" value=""MODIFY AIRCRAFT"" title=""UPDATE AIRCRAFT IMPLEMENTATION"" onclick=""launch('/mod')""/>
			</div>
			<div class=""box-item"">
				<input class=""btn"" type=""button"" value=""RECONNECT"" title=""RECONNECT ADD-IN"" onclick=""launch('/reconnect')""/>
			</div>
			<div class=""box-item"">
				<input class=""btn"" type=""button"" value=""MAP SETTINGS"" title=""EDIT MAP SETTINGS"" onclick=""launch('/map')""/>
			</div>
			<div class=""box-item"">
				<input class=""btn"" type=""button"" value=""CONSOLE"" title=""ACCESS DATABASE AND FUNCTION MANAGER"" onclick=""launch('/package')""/>
			</div>
			<div class=""box-item"" style=""display:none"">
				<input class=""btn"" type=""button"" value=""CDU MENU"" title=""FLIGHT MANAGEMENT AND AUTOFLIGHT SENSORS"" onclick=""launch('/cdu')"" />
			</div>
			<div class=""box-item"" id=""btnChart"">
				<input class=""btn"" type=""button"" value=""CHARTS"" title=""OPEN CHART VIEW"" onclick=""launch('/charts')"" />
			</div>
        ";

            // If any registration throws, the error is logged and rethrown; a throwing static
            // constructor makes every later use of ActivatorStream raise
            // TypeInitializationException.
            try
            {
                // Each CommandType pairs an id, label, icon and page handler with an optional
                // state function, then LoadMethod is called on it; the instance constructor later
                // fetches commands by these same ids.
                new CommandType("/edit", "EDIT", @"edit.png", EditFunction, () =>
                {
                    PathTree client = PathTree.EditClient;
                    int format = client.FormatTextFile ? 1 : 0;
                    int toolbar = client.UpdateToolbar ? 1 : 0;
                    int mode = SearchBuilder();
                    int database = client.InsertDatabase;
                    int period = (int)client.ListBuilder();
                    // Packs the editor settings into one int: format in bit 1, the two-bit editor
                    // mode in bits 2-3, toolbar in bit 8, the time period from bit 9 and the
                    // startup source from bit 17. Example: format on, mode 3, toolbar on, period
                    // 1, source 2 gives 2 + 12 + 256 + 512 + 262144 = 262926.
                    return database << 17 | period << 9 | toolbar << 8 | mode << 2 | format << 1;
                }).LoadMethod();
                // State is 1 while ground power is available, otherwise 0.
                new CommandType("/mod", "MODIFY AIRCRAFT", @"edit.png", UpdateEmulator, () => PathTree.EditClient.electrical.groundPower.available ? 1 : 0).LoadMethod();
                new CommandType("/reconnect", "RECONNECT", @"refresh2.png", ConnectAddin, null).LoadMethod();
                new CommandType("/function", "REGISTER VIEWS", @"cog.png", ChangeLine, () => CyvoTor.Position.hash).LoadMethod();
                new CommandType("/package", "CONSOLE MANAGER", @"image.png", CleanDockingPane, OptionsOptions.DetachPciture.BatchBuildStub).LoadMethod();
                new CommandType("/delete", "RESET CONSOLE", @"delete.png", DetachDatabase, null).LoadMethod();
                new CommandType("/map", "MAP SETTINGS", @"text_tree.png", RebuildContext, () => CyvoTor.CompanyRoute.hash).LoadMethod();
            }
            catch (System.Exception e)
            {
                Log.log("ActivatorStream", e);
                throw;
            }
        }


        /// <summary>
        /// Table of XML module handlers keyed by the value of the "load" parameter, such as
        /// "/module/map"; SelectReference dispatches through it. Handler methods also have a
        /// parameter named propStoreLength, which is the response header dictionary and not this
        /// table.
        /// </summary>
        Dictionary<string, PluginCollection> propStoreLength = new Dictionary<string, PluginCollection>();
        /// <summary>
        /// Commands in menu order; JoinEditor lists and renders them in this order.
        /// </summary>
        List<CommandType> keywordsMap = new List<CommandType>();

        /// <summary>
        /// The parameter named parentVersion is the ActivatorType configuration, not the static
        /// field; its own parentVersion member and ProtocolData.release are passed to the Webserver
        /// base.
        /// </summary>
        ActivatorStream(ActivatorType parentVersion)
            : base(parentVersion.parentVersion, ProtocolData.release)
        {
            // Registers this server as the receiver of webCallback, which queues a notification
            // for /events clients.
            CyvoTor.ArmedFailure.webCallback = this;
            this.activePath = parentVersion;

            // Fetch the commands created by the static constructor; the order of these calls fixes
            // the menu order, and /delete is included only when the configuration's activePath
            // flag is set.
            this.keywordsMap.Add(CommandType.AddMenu("/edit"));
            this.keywordsMap.Add(CommandType.AddMenu("/mod"));
            this.keywordsMap.Add(CommandType.AddMenu("/reconnect"));
            this.keywordsMap.Add(CommandType.AddMenu("/function"));
            this.keywordsMap.Add(CommandType.AddMenu("/package"));

            if (parentVersion.activePath)
            {
                this.keywordsMap.Add(CommandType.AddMenu("/delete"));
            }

            this.keywordsMap.Add(CommandType.AddMenu("/map"));
            foreach (var command in this.keywordsMap)
            {
                // Each command id becomes a route to its handler, so /edit, /mod and the rest are
                // served by the methods passed in the static constructor.
                this.pageHandlers[command.id] = command.handler;
            }

            // Both the root and /Map render the framed main menu. The root can be reassigned
            // further down when TextFileTree is enabled, because a later assignment to the same
            // key overwrites this one.
            this.pageHandlers["/"] = this.pageHandlers["/Map"] = this.ResolveMethod;
            this.pageHandlers["/menu"] = this.PrintRegistry;
            this.pageHandlers["/events"] = this.EnableEditor;
            // The CDU, debug, chart and table pages are static methods that do not depend on the
            // instance.
            this.pageHandlers["/cdu"] = BuildStub;
            // Returns a position as XML: the named one when a matching name is given, otherwise
            // the current position, so an unknown name falls back instead of failing.
            this.pageHandlers["/position"] = (parameters, headers, session) =>
            {
                CyvoTor.Position position = null;
                headers["content-type"] = "text/xml";
                if (parameters.ContainsKey("name"))
                {
                    position = CyvoTor.Position.byName(parameters["name"]);
                }
                if (position == null)
                {
                    position = CyvoTor.Position.current;
                }
                return new XDocument(position.getPositionXml()).ToString();
            };
            // Plain-text log: two summary lines from DiskSet followed by every line held in
            // DiskSet.logList.
            this.pageHandlers["/log"] = (parameters, headers, session) =>
            {
                StringBuilder sb = new StringBuilder();
                headers["content-type"] = "text/plain";
                sb.AppendLine(DiskSet.instance.FormatXmlFile());
                sb.AppendLine(DiskSet.instance.EditStream());
                foreach (string line in DiskSet.logList)
                {
                    sb.AppendLine(line);
                }
                return sb.ToString();
            };
            this.pageHandlers["/debug"] = DeployStub;
            this.pageHandlers["/charts"] = ClearStore;
            this.pageHandlers["/RemoveTreeNode"] = RemoveTreeNode;
            this.pageHandlers["/ClearContext"] = ClearContext;
            this.pageHandlers["/Decompile"] = QuoteWindow;
            // Returns the named translation as XML, or an empty body when no q parameter is sent.
            this.pageHandlers["/GetTask"] = (parameters, headers, session) =>
            {
                headers["content-type"] = "text/xml";
                if (parameters.ContainsKey("q"))
                {
                    CyvoTor.Translation translation = CyvoTor.Translation.byName(parameters["q"]);
                    return new XDocument(translation.getTranslationXml()).ToString();
                }
                return "";
            };
            // Airport search. q is read with the dictionary indexer, so a request without q throws
            // KeyNotFoundException. Results are sorted by value and emitted as airport elements
            // carrying the key as the icao attribute.
            this.pageHandlers["/AddWaypoint"] = (parameters, headers, session) =>
            {
                string query = parameters["q"];
                return new XDocument(new XElement("airports", CyvoTor.Airport.query(query).OrderBy(m => m.Value).Select(m => new XElement("airport", new XAttribute("icao", m.Key), m.Value)))).ToString();
            };
            // Start positions of the airport named in q, ordered by orderKey; q is read with the
            // indexer, so it must be present.
            this.pageHandlers["/GetRunways"] = (parameters, headers, session) =>
            {
                string icao = parameters["q"];
                headers["content-type"] = "text/xml";
                return new XDocument(new XElement("startPositions", CyvoTor.Airport.getStartpositions(icao).OrderBy(m => m.orderKey).Select(m => m.toXML()))).ToString();
            };
            // Uses the first registered IOCP handler to produce its configuration text, and
            // returns a message instead when none is registered.
            this.pageHandlers["/GetPosition"] = (parameters, headers, session) =>
            {
                headers["content-type"] = "text/plain";
                List<CyvoTor.INormalHardwareImplementor> handlers = CyvoTor.Hal.instance.getHandler("IOCP");
                CyvoTor.IOCP iocp = (handlers != null && handlers.Count != 0) ? handlers[0] as CyvoTor.IOCP : null;
                if (iocp == null)
                {
                    return "no IOCP handler available";
                }
                return iocp.generateConfig();
            };
            // Same lookup pattern as /GetPosition, but for the StubLoader filter; the first
            // handler found supplies the list text.
            this.pageHandlers["/ListFlightPlans"] = (parameters, headers, session) =>
            {
                headers["content-type"] = "text/plain";
                List<CyvoTor.INormalHardwareImplementor> handlers = CyvoTor.Hal.instance.getHandler(StubLoader.filterSet);
                StubLoader loader = (handlers != null && handlers.Count != 0) ? handlers[0] as StubLoader : null;
                if (loader == null)
                {
                    return "no handler available";
                }
                return loader.CopyActivator();
            };
            // These two use instance methods because they read the module table and the route
            // state.
            this.pageHandlers["/SelectFlightPlan"] = this.SelectReference;
            this.pageHandlers["/GetFlightPlan"] = this.LoadResource;
            // This toolbar settings route exists only while ProcessFactory's feature is enabled.
            if (ProcessFactory.keywordsCount.isEnabled)
            {
                this.pageHandlers["/toolbar/settings"] = ProcessFactory.keywordsCount.DeployStub;
            }

            // Module table: the first six entries delegate straight to PathTree and CyvoTor
            // objects, the rest to methods of this class; each key is what a client sends as load.
            this.propStoreLength["/edit/compiledLine"] = PathTree.EditClient.navigation.fms.UpdateDeployment;
            this.propStoreLength["/edit/loadCompiledLine"] = PathTree.EditClient.navigation.fms.FreeMemory;
            this.propStoreLength["/edit/joinFlightPlanSimAircraft"] = PathTree.EditClient.BuildSelection;
            this.propStoreLength["/edit/failure"] = CyvoTor.Failure.xmlHandler;
            this.propStoreLength["/edit/armedFailure"] = CyvoTor.ArmedFailure.xmlHandler;
            this.propStoreLength["/edit/electricalConnection"] = PathTree.EditClient.electrical.InsertNode;
            this.propStoreLength["/module/startPosition"] = this.RegisterReference;
            this.propStoreLength["/module/aircraft"] = this.ViewResource;
            this.propStoreLength["/module/map"] = this.EditRegistry;
            this.propStoreLength["/module/FreeNode"] = this.FreeNode;
            this.propStoreLength["/module/flightPlanCasA"] = this.HideNetwork;
            this.propStoreLength["/module/runway"] = this.IncreaseQueue;
            this.propStoreLength["/module/options"] = this.EditPane;
            this.propStoreLength["/module/view"] = this.CloseView;
            this.propStoreLength["/module/image"] = this.CopyImage;
            this.propStoreLength["/module/FlightPlan"] = this.ProcessDirectory;

            // With this feature on, four WebSocket services are mounted and the root page is
            // replaced by AssistantDesigner.parentVersion, overriding the assignment made above.
            if (TextFileTree.keywordsCount.isEnabled)
            {
                this.webSocketServices["/toolbar"] = new CyvoTor.MapService();
                this.webSocketServices["/data"] = new CyvoTor.DataService();
                this.webSocketServices["/failure"] = new CyvoTor.FailureService();
                this.webSocketServices["/airport"] = new CyvoTor.AirportService();
                this.pageHandlers["/"] = AssistantDesigner.parentVersion;

                // A new helper for each page, so each route's delegate renders its own IIS2Page;
                // sharing one helper would leave every route showing the last page assigned.
                foreach (var page in WebItems.pages)
                {
                    var helper = new DeploymentHelper();
                    helper.parentVersion = page.Value;
                    this.pageHandlers["/toolbar/" + page.Key] = helper.AttachTemplate;
                }
            }

            // The circuit-breaker page is served only while TemplateProvider's feature is enabled.
            if (TemplateProvider.keywordsCount.isEnabled)
            {
                this.pageHandlers["/loadCompletion"] = CloseSymbol;
            }

        }

        /// <summary>
        /// The running server, replaced only through AttachRegistry; null until the first
        /// successful call.
        /// </summary>
        public static ActivatorStream instance
        {
            get
            {
                return ActivatorStream.parentVersion;
            }
            private set
            {
                ActivatorStream.parentVersion = value;
            }
        }

        /// <summary>
        /// Hands the string to Session.addNotifications; EnableEditor later returns what a
        /// session's getNotifications yields to a waiting client.
        /// </summary>
        public static void DisconnectTextFile(string parentVersion)
        {
            Session.addNotifications(parentVersion);
        }

        /// <summary>
        /// Binds one IIS2Page to a method with the page-handler signature so it can be stored in
        /// pageHandlers.
        /// </summary>
        private class DeploymentHelper
        {
            internal IIS2Page parentVersion;

            /// <summary>
            /// Renders every element of the bound page, one per line, without reading the request.
            /// Here this.parentVersion is the page field, not the parameter of the same name.
            /// </summary>
            internal string AttachTemplate(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
            {
                StringBuilder builder = new StringBuilder();
                foreach (XElement element in this.parentVersion.getContent())
                {
                    builder.AppendLine(element.ToString());
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Delegates to IOElement.generateIdXML for the StartPosition type, which sets the success
        /// flag itself.
        /// </summary>
        public XElement RegisterReference(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            return IOElement.generateIdXML(parentVersion, typeof(StartPosition), out propStoreLength);
        }

        /// <summary>
        /// Sets the EICAS overlay messages from the icao parameter split on '|', so "A|B" becomes
        /// two entries; success is reported only when the parameter exists.
        /// </summary>
        public XElement EditPane(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = false;

            string airframeVersion = null;
            if (parentVersion.ContainsKey("icao"))
            {
                airframeVersion = parentVersion["icao"];
                var probeType = airframeVersion.Split('|');
                if (probeType != null)
                {
                    PathTree.EditClient.EICASOverlayMsgs = probeType;
                }
            } else
            {
                return new XElement("module.options", new XElement("exception", "no options found"));
            }

            propStoreLength = true;
            return new XElement("module.options", new XElement("icao", airframeVersion));
        }


        /// <summary>
        /// Accepts an lnav value only together with database "simbrief" (in any case) and stores it
        /// as the PFD custom warning. A missing parameter or another database returns an
        /// explanatory element with success false.
        /// </summary>
        public XElement CopyImage(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = false;

            string LNAVDataBase = null;
            string EICASDataBase = null;

            if (parentVersion.ContainsKey("lnav"))
            {
                LNAVDataBase = parentVersion["lnav"];
            } else
            {
                return new XElement("module.image", new XElement("exception", "lnav not defined"));
            }

            if (parentVersion.ContainsKey("database"))
            {
                EICASDataBase = parentVersion["database"];
            } else
            {
                return new XElement("module.image", new XElement("database", "database not defined"));
            }

            if (LNAVDataBase != null && EICASDataBase != null)
            {
                var databaseType = EICASDataBase.ToLower();
                if (databaseType == "simbrief")
                {
                    PathTree.EditClient.PFDCustomWarning = LNAVDataBase;
                } else
                {
                    return new XElement("module.image", new XElement("lnav", "unsupported database"));
                }
            }

            propStoreLength = true;

            return new XElement("module.image", new XElement("lnav", LNAVDataBase));
        }


        /// <summary>
        /// Activates a weights preset. A weights keyword (default, economy, performance,
        /// conservative or liveries, in any case) selects one fixed entry of currentId; otherwise
        /// mtow selects every entry whose activeString equals it. weights wins when both are sent,
        /// because mtow is read only in the else branch.
        /// </summary>
        public XElement ProcessDirectory(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = false;

            string weightsDataBase = null;
            string mtow = null;

            if (parentVersion.ContainsKey("weights"))
            {
                weightsDataBase = parentVersion["weights"];
            }
            else if (parentVersion.ContainsKey("mtow"))
            {
                mtow = parentVersion["mtow"];
            } else
            {
                return new XElement("module.FlightPlan", new XElement("exception", "default weights not specified"));
            }

            if (mtow != null)
            {
                // Matching is exact and can hit zero, one or many entries; success is still true
                // when none match.
                foreach (var entry in PathTree.EditClient.currentId.Values.Where(m => m.activeString == mtow))
                {
                    entry.GenerateEditor();
                }
            }
            else if (weightsDataBase != null)
            {
                var databaseType = weightsDataBase.ToLower();
                if (databaseType == "default")
                {
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.DEFPL].GenerateEditor();
                }
                else if (databaseType == "economy")
                {
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.Economy].GenerateEditor();
                }
                else if (databaseType == "performance")
                {
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.Performance].GenerateEditor();
                }
                else if (databaseType == "conservative")
                {
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.Conservative].GenerateEditor();
                }
                else if (databaseType == "liveries")
                {
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.Liveries].GenerateEditor();
                }
                else
                {
                    return new XElement("module.FlightPlan", new XElement("exception", "unkown or unsupported flight plan type"));
                }
            }

            propStoreLength = true;
            // Echoes whichever selector was used.
            return new XElement("module.FlightPlan", new XElement("lnav", mtow ?? weightsDataBase));
        }


        /// <summary>
        /// Always succeeds and returns the text of SelectionStream.activePath.QuoteWindow() inside
        /// a pane element.
        /// </summary>
        public XElement CloseView(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = true;

            return new XElement("module.view", new XElement("pane", SelectionStream.activePath.QuoteWindow().ToString()));
        }


        /// <summary>
        /// Loads the flight plan named in lnav. A database that is absent or "clear" means a normal
        /// load, which also needs weights; "custom" hands the name to
        /// FunctionService.QuoteImage.EnableMenuItem instead; any other value is refused. The
        /// comparisons are case-sensitive.
        /// </summary>
        public XElement IncreaseQueue(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = false;

            if (parentVersion.ContainsKey("lnav"))
            {
                string mtow = parentVersion["lnav"];
                string weightsDataBase = null;
                // true selects the normal load path; only database "custom" clears it.
                bool changePlan = true;

                if (parentVersion.ContainsKey("database"))
                {
                    var databaseType = parentVersion["database"];
                    if (databaseType != "clear")
                    {
                        if (databaseType == "custom")
                        {
                            changePlan = false;
                        }
                        else
                        {
                            return new XElement("module.view", new XElement("exception", "loading empty flight plan currently not supported"));
                        }
                    }
                }
                if (changePlan)
                {
                    if (parentVersion.ContainsKey("weights"))
                    {
                        weightsDataBase = parentVersion["weights"];
                    }
                    else
                    {
                        return new XElement("module.view", new XElement("exception", "default weights not specified"));
                    }
                    // Checks that the plan exists before loading it with the chosen weights.
                    if (!SelectionStream.activePath.EditClient(mtow))
                    {
                        return new XElement("module.view", new XElement("exception", "flight plan could not be found"));
                    }
                    SelectionStream.activePath.EnableEditor(mtow, weightsDataBase);
                }
                else
                {
                    // Null means success; any other value is the error text returned to the
                    // client.
                    var errorMessage = FunctionService.QuoteImage.EnableMenuItem(mtow);
                    if (errorMessage != null)
                    {
                        return new XElement("module.view", new XElement("exception", errorMessage));
                    }
                }
                propStoreLength = true;
                // In the custom path weightsDataBase stays null, and XElement ignores null
                // content, so an empty weights element is emitted.
                return new XElement("module.view", new XAttribute("lnav", mtow), new XElement("weights", weightsDataBase));
            }
            return new XElement("module.view", new XElement("exception", "no flightplan was provided"));
        }


        /// <summary>
        /// Switches or reports the editor mode. Targets map outline to 1, flightplan to 2, route to
        /// 3 and xml to 0, and a recognised target is applied through EditClient(int). The reply
        /// always names the mode in effect, read back through SearchBuilder when no target was
        /// applied.
        /// </summary>
        public XElement HideNetwork(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            int? dataBaseType = null;
            propStoreLength = true;
            string targetName = null;

            if (parentVersion.ContainsKey("target"))
            {
                string weightsDataBase = parentVersion["target"].ToLower();
                if (weightsDataBase == "outline")
                {
                    dataBaseType = 1;
                } 
                else if (weightsDataBase == "flightplan")
                {
                    dataBaseType = 2;
                }
                else if (weightsDataBase == "route")
                {
                    dataBaseType = 3;
                }
                else if (weightsDataBase == "xml")
                {
                    dataBaseType = 0;
                }
                else
                {
                    // Unknown target: success false, yet the current mode is still reported below.
                    propStoreLength = false;
                }
                if (dataBaseType != null)
                {
                    EditClient((int)dataBaseType);
                }
            }

            if (dataBaseType == null)
            {
                dataBaseType = SearchBuilder();
            }

            // Index to name: 0 xml, 1 network, 2 flightplan, 3 route. So target "outline" sets
            // mode 1 and the reply says "network".
            targetName = new string[] { "xml", "network", "flightplan", "route" }[(int)dataBaseType];

            return new XElement("module.flightPlanCasA", new XAttribute("target", targetName));
        }


        /// <summary>
        /// Two uses. With lnav, the named company route is prepared, loaded into the first FMS
        /// route, and its origin is searched; the reply element is null even on success. With load,
        /// the route is only previewed: its input, plus its legs when prepare succeeds.
        /// </summary>
        public XElement FreeNode(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = false;

            if (parentVersion.ContainsKey("lnav"))
            {
                CyvoTor.CompanyRoute route = CyvoTor.CompanyRoute.byName(parentVersion["lnav"]);
                if ((route == null) || !route.prepare())
                {
                    return null;
                }

                var manager = PathTree.EditClient.navigation.fms;

                // routes[0] is the route that ViewResource, ClearContext and RebuildContext also
                // read; this fills it from the company route.
                manager.routes[0].JoinEditor(route);
                if (route.origin != null)
                {
                    manager.SearchFile(route.origin.icao);
                }

                propStoreLength = true;
                return null;
            }
            else
            {
                if (!parentVersion.ContainsKey("load"))
                {
                    return null;
                }

                CyvoTor.CompanyRoute route = CyvoTor.CompanyRoute.byName(parentVersion["load"]);
                if (route == null)
                {
                    return null;
                }

                // Success is set before prepare is tried, so a route that exists but cannot be
                // prepared still succeeds, with input only.
                propStoreLength = true;
                var returnnode = new XElement("load", new XElement("input", route.input));
                if (route.prepare())
                {
                    returnnode.Add(new XElement("legs", route.getLegXML()));
                }
                return returnnode;
            }
        }

        /// <summary>
        /// Airport lookup by icao, upper-cased so lower-case input works: position, transition
        /// altitude from Tiling.TilingGrid, runways and terminal procedures. Returns null with
        /// success false when the parameter is missing or the airport is unknown.
        /// </summary>
        public XElement EditRegistry(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            propStoreLength = false;

            if (!parentVersion.ContainsKey("icao"))
            {
                return null;
            }
            string icao = parentVersion["icao"].ToUpper();
            var ap = CyvoTor.Airport.getByIcao(icao);
            if (ap == null)
            {
                return null;
            }

            var node = new XElement("map");
            node.Add(new XElement("lat", ap.lat));
            node.Add(new XElement("lon", ap.lon));
            node.Add(new XElement("alt", ap.alt));
            node.Add(new XElement("transAlt", Tiling.TilingGrid.GetTransitionAltitude(ap.icao)));

            foreach (var rwy in ap.getRunways())
            {
                node.Add(rwy.toXML());
            }

            //terminal procedures
            var tps = CyvoTor.DataBase.instance.getTermProcsByICAO(icao);
            // Procedures are split by type: 1 star, 2 sid, 3 approach; other types are left out.
            // Approaches also carry their runway.
            var starNode = new XElement("starList");
            var sid = new XElement("sidList");
            var approaches = new XElement("approachList");
            foreach (var tp in tps.Where(m => m.type == 1))
            {
                starNode.Add(new XElement("star", new XAttribute("name", tp.name), new XAttribute("id", tp.id)));
            }
            foreach (var tp in tps.Where(m => m.type == 2))
            {
                sid.Add(new XElement("sid", new XAttribute("name", tp.name), new XAttribute("id", tp.id)));
            }
            foreach (var tp in tps.Where(m => m.type == 3))
            {
                approaches.Add(new XElement("approach", new XAttribute("name", tp.name), new XAttribute("rwy", tp.rwy), new XAttribute("id", tp.id)));
            }
            // Appended in the order sid, star, approach, which differs from the order they were
            // built in.
            node.Add(sid);
            node.Add(starNode);
            node.Add(approaches);


            propStoreLength = true;

            return node;
        }


        /// <summary>
        /// Builds the flight plan summary for routes[0]. It needs an outline with a time value and
        /// both origin and destination ids; otherwise, or when either airport is unknown, it
        /// returns null with success false. The three default weights feed both fixed output values
        /// and the computed fuel and weight figures.
        /// </summary>
        public XElement ViewResource(Dictionary<string, string> parentVersion, out bool propStoreLength)
        {
            var fms = PathTree.EditClient.navigation.fms;
            var outline = fms.routes[0].ToggleProject;
            propStoreLength = false;
            // Checked before any airport lookup, so a partial route returns early without touching
            // the database.
            if ((outline == null) || (fms.routes[0].BatchBuildMethod == null) || (fms.routes[0].NavigateConnection == null) || !outline.activeMessage.HasValue)
            {
                return null;
            }

            double distance = 0.0;
            // Three fixed defaults in pounds; their sum is used below for approachFuel and again
            // in willEnabled.
            var fuelAllocationDefault = BeldaLor.Weight.fromlbs(3502.0);
            var dryOperatingWeightDefault = BeldaLor.Weight.fromlbs(5254.0);
            var zeroFuelWeightDefault = BeldaLor.Weight.fromlbs(1579.0);

            BeldaLor.Weight span = (fuelAllocationDefault + dryOperatingWeightDefault + zeroFuelWeightDefault);
            // Converts the summed default weight into a whole number of minutes: if span.kg were
            // 4688, 4688 / 53.2 = 88.1, rounded to 88 and printed later as 01h:28m.
            int approachFuel = (int)Math.Round(span.kg / 53.2);
            // Adds leg distances up to and including the first landing leg; legs after it are not
            // counted.
            foreach (var leg in outline.namesInitialized)
            {
                distance += leg.distance;
                if (leg.isLanding)
                {
                    break;
                }
            }


            // Joins characters 2-4 and 5 onward of the stored start date with '/', so "ABCDEFGH"
            // gives "CDE/FGH"; a string shorter than five characters makes Substring throw. A null
            // date is left null and issueDate is emitted empty.
            string date = DataBase.instance.startDate;
            if (date != null)
            {
                date = (date.Substring(2, 3) + "/" + date.Substring(5));
            }
            var orig = CyvoTor.Airport.getByIcao(fms.routes[0].BatchBuildMethod);
            var dest = CyvoTor.Airport.getByIcao(fms.routes[0].NavigateConnection);
            if ((orig == null) || (dest == null))
            {
                return null;
            }

            // Outline time plus approachFuel, both in minutes, shown as the time entry of
            // elapsedClock.
            int requiredFuel = approachFuel + outline.activeMessage.Value;

            var fuel = PathTree.EditClient.NavigateAssistant();
            var trip = PathTree.EditClient.ReduceNetwork(null);
            var taxiFuel = PathTree.EditClient.LoadPath();
            // Weight figures combined pairwise with MenuHelper.DisableDisk and the + operator of
            // BeldaLor.Weight; the results appear under weight below.
            var SimAircraftMethod = MenuHelper.DisableDisk(MenuHelper.DisableDisk(MenuHelper.DisableDisk(fuel, trip), taxiFuel), PathTree.EditClient.fuelWeight());
            var GenerateQueue = MenuHelper.DisableDisk(fuel, PathTree.EditClient.fuelWeight());
            var willEnabled = fuelAllocationDefault + dryOperatingWeightDefault + zeroFuelWeightDefault + outline.childSession.Value;
            var currentLow = GenerateQueue + willEnabled;

            var node = new XElement("module.aircraft");
            propStoreLength = true;

            // PAX when the EFB/EICAS units option is 0, otherwise CARGO; UpdateEmulator tests the
            // same option for its card colour.
            node.Add(new XElement("type", OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.EFB_AND_EICAS_UNITS) == 0 ? "PAX" : "CARGO"));
            node.Add(new XElement("origin", new XElement("city", orig.name), new XElement("icao", orig.icao)));
            node.Add(new XElement("destination", new XElement("city", dest.name), new XElement("icao", dest.icao)));
            node.Add(new XElement("flightPlan", new XElement("city", "1312 Custom"), new XElement("icao", "GSJ")));
            node.Add(new XElement("maximalLanding", activePath.childSession));
            node.Add(new XElement("calculatedZeroFuel", Math.Round(OptionsOptions.DetachPciture.GenerateStream(outline.childSession.Value))));
            node.Add(new XElement("costIndex", new XElement("value", Math.Round(OptionsOptions.DetachPciture.GenerateStream(fuelAllocationDefault))), new XElement("fuel", Math.Round(OptionsOptions.DetachPciture.GenerateStream(dryOperatingWeightDefault))), new XElement("time", Math.Round(OptionsOptions.DetachPciture.GenerateStream(zeroFuelWeightDefault))), new XElement("total", Math.Round(OptionsOptions.DetachPciture.GenerateStream(fuelAllocationDefault + dryOperatingWeightDefault + zeroFuelWeightDefault)))));
            // Each minute count is shown as hours and minutes, so 135 becomes 02h:15m.
            node.Add(new XElement("elapsedClock", new XElement("value", string.Format("{0:00}h:{1:00}m", outline.activeMessage.Value / 60, (outline.activeMessage.Value) % 60)), new XElement("fuel", string.Format("{0:00}h:{1:00}m", approachFuel / 60, approachFuel % 60)), new XElement("time", string.Format("{0:00}h:{1:00}m", (requiredFuel) / 60, (requiredFuel) % 60))));
            node.Add(new XElement("maximalLags", Math.Round(OptionsOptions.DetachPciture.GenerateStream(willEnabled))));
            node.Add(new XElement("terminalConnection", Math.Round(distance, 1)));
            node.Add(new XElement("closedTrip", FunctionService.QuoteImage.DisableBuilder("data_source")));
            node.Add(new XElement("SimBrief.SessionId", PathTree.EditClient.IncreaseCommand()));
            node.Add(new XElement("FlightPlansClient", fms.SortSymbol()));

            // Local date and time of the machine; the month abbreviation comes from the current
            // culture and is upper-cased.
            node.Add(new XElement("localUTC", DateTime.Now.ToString("dd/MMM/yyyy").ToUpper()));
            node.Add(new XElement("localTime", DateTime.Now.ToString("HH:mm:ss")));
            // Every weight passes through OptionsOptions.DetachPciture.GenerateStream and is
            // rounded; load is fuel in pounds divided by the fixed 174200 lb figure, kept to four
            // decimals.
            node.Add(new XElement("weight",
                new XElement("tripFuel", Math.Round(OptionsOptions.DetachPciture.GenerateStream(trip))),
                new XElement("taxiFuel", Math.Round(OptionsOptions.DetachPciture.GenerateStream(taxiFuel))),
                new XElement("taxiWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(trip + taxiFuel))),
                new XElement("maxTaxiWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(SimAircraftMethod))),
                new XElement("landingWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(GenerateQueue))),
                new XElement("zeroFuelWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(currentLow))),
                new XElement("takeoffWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(MenuHelper.DisableDisk(currentLow, outline.childSession.Value)))),
                new XElement("cargoWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(MenuHelper.DisableDisk(BeldaLor.Weight.fromlbs(174200.0), currentLow)))),
                new XElement("maxCargoWeight", Math.Round(OptionsOptions.DetachPciture.GenerateStream(BeldaLor.Weight.fromlbs(136000.0)))),
                new XElement("maxTaxiCargo", Math.Round(OptionsOptions.DetachPciture.GenerateStream(BeldaLor.Weight.fromlbs(174200.0)))),
                new XElement("maxTakeoff", Math.Round(OptionsOptions.DetachPciture.GenerateStream(BeldaLor.Weight.fromlbs(144004.0)))),
                new XElement("load", Math.Round(fuel.lbs / 174200.0, 4))));
            node.Add(new XElement("issueDate", date));
            return node;
        }


        /// <summary>
        /// Yields one group of link and label pairs per IPv4 address of this host, using the
        /// server's port: the root page, Map, RemoveTreeNode and an AddWaypoint link whose query
        /// text is kept as written. IPv6 addresses are skipped.
        /// </summary>
        public IEnumerable<string[][]> QuoteImage()
        {
            foreach (var ip in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList.Where(m => m.AddressFamily == AddressFamily.InterNetwork))
            {
                string address = "http://" + ip + ":" + this.port + "/";
                yield return new string[][]
                {
                    new string[] { address, "Emulator" },
                    new string[] { address + "Map", "Map" },
                    new string[] { address + "RemoveTreeNode", "Debug" },
                    new string[] { address + "AddWaypoint/?$FlightPlan=?$LNAV?$DATABASE?$WEIGHTS", "File Menu" }
                };
            }
        }


        /// <summary>
        /// Builds the new server first and swaps it in only on success, so a failing constructor
        /// leaves the running instance in place.
        /// </summary>
        public static void AttachRegistry(ActivatorType parentVersion)
        {
            ActivatorStream newView;
            try
            {
                newView = new ActivatorStream(parentVersion);

            }
            catch (Exception e)
            {
                Log.log("ActivatorStream", "Error initilizing ActivatorStream Webserver: " + e.Message, true);
                return;
            }
            if (ActivatorStream.instance != null)
                ActivatorStream.instance.stop();
            // The old server is stopped before the static reference moves to the new one.
            ActivatorStream.instance = newView;

        }


        /// <summary>
        /// Frames page content: wrapper, centre tag, marker, equipment title, a bordered box around
        /// the content delegate's output, then the header-hiding style.
        /// </summary>
        static string GenerateAssistant(Webserver.pageContent parentVersion, Dictionary<string, string> propStoreLength, Dictionary<string, string> keywordsMap, Session dataAvailable)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(managerLength);
            sb.Append("<center>")
                .Append(activeMessage)
                .Append(SaveBookmark("equipment"))
                .Append("<div class=\"box-grid-body-item optionsBorder\">")
                .Append(parentVersion(propStoreLength, keywordsMap, dataAvailable))
                .Append(childSession)
                .Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Static page: a small style block, the convert and equipment titles, and empty history
        /// and loading containers with a HISTORY toggle for the page script to fill.
        /// </summary>
        static string QuoteWindow(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap) 
        {
            StringBuilder sb = new StringBuilder();
            string style = @"<style type=""text/css"">
				.btnAdd{
					background-color: #133a0f;
				}
				.btnDrop{
					background-color: #3a1713;
				}
				.historyMessage{
					color:#e07acc;
				}
				.testSpan{
					color: #ca27c3;
				}
			</style>";
            sb.Append(managerLength);
            sb.Append("<center>").Append(style).Append(SaveBookmark("convert")).Append(SaveBookmark("equipment"));
            sb.AppendLine(@"<span id=""history"" class=""historyHead"" style=""float: right;margin-right: 2em; color: #fc0;"" onclick=""showClearHistory(event)"">HISTORY</span>");
            sb.AppendLine(@"<div class=""box-item"" id=""loadingMessage""></div>");
            sb.AppendLine(@"<div class=""box-item"" id=""historyList""></div>");
            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Table of all SDK bindings of the feature host, sorted by name. The access column is
        /// empty for read and write, R for read-only, W for write-only and none for neither.
        /// </summary>
        static string ClearStore(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            List<SDKBinding> bindings = SDKBinding.getAll((IFeatureHost)DiskSet.instance.featureHost).ToList();

            StringBuilder sb = new StringBuilder();
            sb.Append(@"<table><tr><th>Name</th><th>Description</th><th>Type</th><th>Access</th></tr>");
            foreach (var varBinding in bindings.OrderBy(m => m.name))
            {
                sb.Append("<tr><td>").Append(varBinding.name).Append("</td><td>").Append(varBinding.description).Append("</td><td>").Append(varBinding.dataType.Name).Append("</td><td>");

                string access = varBinding.canRead ? varBinding.canWrite ? "" : "R" : (varBinding.canWrite ? "W" : "none");
                sb.Append(access).AppendLine("</td></tr>");
            }
            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Debug dump: release string, element debug output and SimElement.debugAll, closed with a
        /// link back to the root.
        /// </summary>
        static string DeployStub(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            return "<br />" + ProtocolData.release + "\r\n" + CyvoTor.Element.debugOutput + "\r\n" + CyvoTor.SimElement.debugAll() + "<br /> <a href=\"/\">Back to Main Page</a> </body></html>";
        }

        static string CloseSymbol(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            return CyvoTor.CircuitBreaker.toHTML();
        }

        static string RemoveTreeNode(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            return PathTree.EditClient.navigation.fms.Vnav.QuoteWindow();
        }

        /// <summary>
        /// Leg table of the CheckActivator outline of routes[0]; rows appear only when it exists
        /// and has legs, otherwise just the header is returned.
        /// </summary>
        static string ClearContext(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table>");
            sb.AppendLine(@"<tr><th>Index</th><th>Waypoint-Name</th><th>Airway</th><th>crs</th><th>Altitude</th><th>Distance</th><th>Dis. from start</th><th>VNAVdesc</th><th>VNAVclimb</th></tr>");
            int legcount = 0;
            bool intvalidcheck;

            OptionsCollection fp = PathTree.EditClient.navigation.fms.routes[0];

            if (fp.CheckActivator != null)
            {
                if (fp.CheckActivator.namesInitialized.Count > 0)
                {
                    // Starting at minus the first leg's distance makes the running total read 0 on
                    // the first row: legs of 5 and 10 give 5/0 then 10/10.
                    double dis = -fp.CheckActivator.namesInitialized[0].distance;

                    foreach (CyvoTor.Leg leg in fp.CheckActivator.namesInitialized)
                    {
                        sb.Append("<tr><td>").Append(legcount++).Append("</td><td>").Append(leg.segmentKey).Append("</td><td>").Append(leg.trackCode).Append("</td><td>").Append(leg.magneticCourse);
                        sb.Append("</td><td>").Append(leg.displayString).Append("</td><td>");
                        int? a = leg.alt;
                        // Legs with no altitude show 0.
                        sb.Append(a.HasValue ? a.GetValueOrDefault() : 0).Append("</td><td>");
                        sb.Append(Math.Round(leg.distance, 1) + "/" + Math.Round(dis += leg.distance, 1)).Append("</td><td>");
                        sb.Append(leg.vnavString(false, null, out intvalidcheck)).Append("</td><td>");
                        // Climb takes precedence over descend when both flags are set; neither
                        // shows NA.
                        sb.Append(leg._vnavClimb == true ? "<font color=\"yellow\">Climb</font>" : (leg._vnavDescend == true ? "<font color=\"yellow\">Desc</font>" : "NA"));
                        sb.Append("</td></tr>");
                        sb.AppendLine();
                    }
                }
            }
            sb.Append("</table>");
            return sb.ToString();
        }



        /// <summary>
        /// Long poll: waits up to 60 seconds, checking every 100 ms, for the session to have
        /// notifications, then returns whatever getNotifications yields as event elements, which
        /// may be none on timeout. The request thread is blocked for the whole wait.
        /// </summary>
        string EnableEditor(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            propStoreLength["content-type"] = "text/xml";
            propStoreLength["Cache-Control"] = "no-cache";
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!keywordsMap.hasNotifications() && DateTime.Now.CompareTo(end) < 0)
            {
                Thread.Sleep(100);
            }
            XDocument editorDocument = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), new XElement("events", keywordsMap.getNotifications().Select(m => new XElement("event", m))));
            return editorDocument.ToString();
        }

        
        /// <summary>
        /// Main menu, shared by / and /Map (framed) and /menu (unframed). The bool parameter
        /// dataAvailable shadows the const field of that name and controls the equipment title and
        /// the header-hiding style. Lists each command's display name, then each command's block
        /// from SearchConnection(limit).
        /// </summary>
        private string JoinEditor(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap, bool dataAvailable)
        {
            // Default limit; int.TryParse sets its out value to 0 on failure, hence the reset, so
            // "limit=abc" still yields 680.
            int limit = 680;
            if (parentVersion.ContainsKey("limit"))
            {
                if (!int.TryParse(parentVersion["limit"], out limit))
                {
                    limit = 680;
                }
            }
            propStoreLength["Cache-Control"] = "no-cache";

            StringBuilder html = new StringBuilder();
            html.Append(managerLength); 
            html.Append("<center>").Append(activeMessage).Append(messageHandle);
            if (dataAvailable) html.Append(SaveBookmark("equipment"));
            html.Append(parentNames).Append(namesInitialized).Append(SaveBookmark("loading")).Append("<div class=\"box-grid-layout\" style=\"border-width: 15px; border-color: rgb(128, 128, 128)\">");

            html.Append(@"<div class=""box-item"">");

            html.Append(@"<ul>");
            foreach (var command in this.keywordsMap)
            {
                html.Append(@"<li>").Append(command.displayName).Append("</li>");
            }
            html.Append(@"</ul>");

            html.Append(@"</div>");

            foreach (var command in this.keywordsMap)
            {
                html.Append(@"<div class=""box-item option-collapse"">");
                html.Append(command.SearchConnection(limit));
                html.Append(@"</div>");
            }

            html.Append(@"</div>");
            if (dataAvailable) html.Append(childSession);
            html.Append(@"</div> ");
            html.Append("</div>");
            return html.ToString();
        }


        /// <summary>
        /// The /edit command. With an icao parameter it performs that action and returns an empty
        /// body; otherwise it renders the settings page whose switches send those actions.
        /// </summary>
        private static string EditFunction(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            propStoreLength["Cache-Control"] = "no-cache";
            var command = CommandType.AddMenu("/edit");
            StringBuilder html = new StringBuilder();
            html.Append(managerLength);

            html.AppendLine("<center>").Append(parentNames).Append(pathDisposed).Append(SaveBookmark("navigation")).Append(activeMessage).Append(messageHandle).Append(@"</div> 
			<div class=""box-grid-body-item optionsBorder"">");

            html.AppendLine(@"<div class=""box-display-flex-row"">");
            html.AppendLine(@"<div class=""box-grid-body"">");
            html.AppendLine(@"<div class=""box-item box-grid-layout padding padding-top-down"" style=""border-bottom-style: double;border-width: thick;border-color: rgb(255,255,255); text-align: center"">

					<div class=""box-item box-grid-width-pane"">
						General
					</div>
					<div class=""box-item box-grid-width-pane"">
						Aircraft
					</div>
					<div class=""box-item box-grid-width-pane"">
						Cockpit Options
					</div>
				</div>");
            html.AppendLine(@"<div class=""box-item box-grid-stretch"">");

            if (parentVersion.ContainsKey("icao"))
            {
                PathTree client = PathTree.EditClient;
                string action = parentVersion["icao"];
                // id is read with the indexer, so an action sent without id throws. Its first
                // character is skipped: "s3" gives slot 3, matching the quickswitch links built
                // below.
                string id = parentVersion["id"];
                int slot = 0;
                CyvoTor.Position position = null;
                if (id.Length > 1)
                {
                    if (int.TryParse(id.Substring(1), out slot))
                    {
                        position = CyvoTor.Position.getNonPersistant(slot);
                    }
                }
                if (position != null)
                {
                    // quickstore writes the current position into the slot only when the slot is
                    // not persistent, then refreshes the /edit command.
                    if (action == "quickstore")
                    {
                        if (!position.persistant)
                        {
                            CyvoTor.Position.current.toSlot(slot);
                            command.InsertNode();
                        }
                    }
                    else if (action == "quickswitch")
                    {
                        if (position.valid)
                        {
                            position.activate();
                        }
                    }
                }

                // quickstore and quickswitch match no case here. The startup values match what
                // CloneDeployment passes for each name: aircraft 0, empty 1, flightplan 2, cockpit
                // 3.
                switch (action)
                {
                    case "format":
                        client.FormatTextFile = !client.FormatTextFile;
                        break;
                    case "startup-flightplan":
                        client.InsertDatabase = 2;
                        break;
                    case "startup-empty":
                        client.InsertDatabase = 1;
                        break;
                    case "startup-cockpit":
                        client.InsertDatabase = 3;
                        break;
                    case "startup-aircraft":
                        client.InsertDatabase = 0;
                        break;
                    case "night":
                        client.ListBuilder(PathTree.TimePeriodEnum.Night);
                        break;
                    case "day":
                        client.ListBuilder(PathTree.TimePeriodEnum.Day);
                        break;
                    case "time-now":
                        client.NavigateMethod(DateTime.Now.ToUniversalTime().TimeOfDay);
                        break;
                    case "toolbar-on":
                        client.UpdateToolbar = true;
                        break;
                    case "toolbar-off":
                        client.UpdateToolbar = false;
                        break;
                    // mode0 to mode3 set the band value that SearchBuilder reads back.
                    case "mode0":
                        EditClient(0);
                        break;
                    case "mode1":
                        EditClient(1);
                        break;
                    case "mode2":
                        EditClient(2);
                        break;
                    case "mode3":
                        EditClient(3);
                        break;
                }
                // Actions answer with an empty body; the page is only rendered for requests
                // without icao.
                return "";
            }

            html.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            html.Append(@"<div class=""box-display-flex-row box-display-hidden"">");
            html.Append(@"<tr>");

            // Five quick slots, 1 to 5. QUICKSWITCH is disabled for an invalid slot and QUICKSTORE
            // for a persistent one; names are HTML-encoded, and a slot without a name shows EMPTY.
            for (int i = 1; i <= 5; i++)
            {
                var bookmark = CyvoTor.Position.getNonPersistant(i);
                var invalidData = bookmark.valid ? "" : " disabled=\"disabled\"";
                var trolleyValue = !bookmark.persistant ? "" : " disabled=\"disabled\"";
                var fascinationIcon = bookmark.name != null ? WebUtility.HtmlEncode(bookmark.name) : "EMPTY";

                html.Append(@"<td>");
                html.Append(@"<a href=""?icao=quickswitch&id=s").Append(i).Append(@""">");
                html.Append(@"<input class=""btn"" type=""button"" value=""QUICKSWITCH""").Append(invalidData).Append(@"/><label>").Append(fascinationIcon).Append(@"</label>");
                html.Append(@"</a></td><td><input class=""btn"" type=""button"" value=""QUICKSTORE""").Append(trolleyValue).Append(@"/>");
                html.AppendLine(@"</td>");
            }
            html.AppendLine(@"</tr>");

            html.Append(@"</div>");
            html.Append(@"</div>");
            html.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            html.Append("<table>");
            html.Append(@"<tr><th colspan=""4"">STARTUP</th></tr>");
            html.Append(@"<tr><th colspan=""4"">SOURCE</th></tr>");
            html.Append(@"<td>").Append(CloneDeployment("cockpit", 3)).Append(@"</td>");
            html.Append(@"</tr>");
            html.Append(@"<tr>");
            html.Append(@"<td>").Append(CloneDeployment("flightplan", 2)).Append(@"</td>");
            html.Append(@"<td>").Append(CloneDeployment("aircraft", 0)).Append(@"</td>");
            html.Append(@"<td>").Append(CloneDeployment("empty", 1)).Append(@"</td>");
            html.Append("</td></tr>");
            html.AppendLine(@"</table></div>");

            html.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            html.Append("<table>");
            html.Append(@"<tr><th colspan=""4"">EDITOR</th></tr>");
            html.Append(@"<tr>");
            html.Append(@"<td>").Append(SaveSymbol("xml", 0)).Append(@"</td>");
            html.Append("\r\n");
            html.Append(@"<td>").Append(SaveSymbol("network", 1)).Append(@"</td>");
            html.Append("\r\n");
            html.Append(@"<td>").Append(SaveSymbol("flightplan", 2)).Append(@"</td>");
            html.Append("\r\n");
            html.Append(@"<td>").Append(SaveSymbol("route", 3)).Append(@"</td>");
            html.Append("</td></tr>");
            html.Append("</td></tr>");
            html.Append("</table>");
            html.AppendLine(@"</div>");

            html.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            html.Append("<table>");
            html.Append(@"<tr><th colspan=""4"">TIME OF DAY</th></tr>");
            html.Append(@"<tr>");
            // The last argument of CheckComponent enables the switch, so the period now in effect
            // is rendered disabled: with Day active only Night and the current-time switch can be
            // clicked.
            html.Append(@"<td>").Append(CheckComponent("day", "Day", "klSwitch", PathTree.EditClient.ListBuilder() != PathTree.TimePeriodEnum.Day)).Append(@"</td>");
            html.Append("\r\n");
            html.Append(@"<td>").Append(CheckComponent("night", "Night", "klSwitch", PathTree.EditClient.ListBuilder() != PathTree.TimePeriodEnum.Night)).Append("</td></tr>\r\n<tr>");
            html.Append(@"<td>").Append(CheckComponent("time-now", "Use current time", "klSwitch", true)).Append(@"</td>");
            html.Append("</td></tr>");
            html.Append("</td></tr>");
            html.Append("</table>");
            html.AppendLine(@"</div>");

            html.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            html.Append("<table>");
            html.Append(@"<tr><th colspan=""4"">TOOLBAR</th></tr>");
            html.Append(@"<tr>");
            // Likewise only the toolbar state not in effect can be chosen.
            html.Append(@"<td>").Append(CheckComponent("toolbar-on", "Enable", "klSwitch", !PathTree.EditClient.UpdateToolbar)).Append(@"</td>");
            html.Append("\r\n");
            html.Append(@"<td>").Append(CheckComponent("toolbar-off", "Disable", "klSwitch", PathTree.EditClient.UpdateToolbar)).Append(@"</td>");
            html.Append("</td></tr>");
            html.Append("</td></tr>");
            html.Append("</table>");
            html.AppendLine(@"</div>");

            html.Append(@"</div>");
            html.Append(@"<div class=""box-item box-grid-width-pane"">");
            // Shows FormatTextFile as ON or OFF; the format action toggles it.
            html.Append(@"<input class=""btn"" type=""button"" id=""format"" value=""").Append(PathTree.EditClient.FormatTextFile ? "ON" : "OFF").Append(@""" onclick=""save(this)""/>");
            html.Append(@"</div>");
            html.Append(@"</div>");
            html.AppendLine(@"</div>");
            html.Append("</div>");

            return html.ToString();
        }

        /// <summary>
        /// Maps the value from ConnectPackage to an editor mode: up to 0.13 is 3, up to 0.19 is 2,
        /// up to 0.35 is 1, anything above is 0. Example: 0.2 fails the first two tests and gives
        /// 1.
        /// </summary>
        internal static int SearchBuilder()
        {
            double lat = PathTree.EditClient.ConnectPackage();

            if (lat <= 0.13)
            {
                return 3;
            }
            else if (lat <= 0.19)
            {
                return 2;
            }
            else if (lat <= 0.35)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The /reconnect page: shuts the simulator link down (the add-in is connected anew).
        /// </summary>
        private static string ConnectAddin(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            PathTree.EditClient.SelectClient();
            return "";
        }

        /// <summary>
        /// Sets the editor mode that SearchBuilder reads back: each mode gets the value at the top
        /// of its band (mode 0 any value above 0.35).
        /// </summary>
        internal static void EditClient(int parentVersion)
        {
            // The index must be 0 to 3; any other mode throws IndexOutOfRangeException. Each value
            // sits on an inclusive boundary of SearchBuilder, so reading back returns the same
            // mode.
            double[] bandTop = { 1.0, 0.35, 0.19, 0.13 };
            PathTree.EditClient.ConnectPackage(bandTop[parentVersion]);
        }

        /// <summary>
        /// Builds the startup switch for one source. The description depends on whether this source
        /// equals the current InsertDatabase value, the switch id "startup-" plus the name matches
        /// an action in EditFunction, and the current source is rendered disabled.
        /// </summary>
        private static string CloneDeployment(string parentVersion, int propStoreLength)
        {
            string callsign = "";
            bool editClient = PathTree.EditClient.InsertDatabase == propStoreLength;
            string search = editClient ? " checked" : "";
            switch (propStoreLength)
            {
                case 0:
                    if (editClient)
                    {
                        callsign = @"from the aircraft performance file";
                    }
                    else
                    {
                        callsign = @"via the user aircraft";
                    }
                    break;
                case 1:
                    if (editClient)
                    {
                        callsign = @"from the empty aircraft definition";
                    }
                    else
                    {
                        callsign = @"aircraft preset, depending on the type of flight";
                    }
                    break;
                case 2:
                    if (editClient)
                    {
                        callsign = @"from the currently active flight plan";
                    }
                    else
                    {
                        callsign = @"from the ""cold and dark"" database startup";
                    }
                    break;
                case 3:
                    // Only this text includes search, which is " checked" when cockpit is the
                    // current source.
                    callsign = "based on existing cockpit" + search + " data";
                    break;
            }
            string seen = string.Format("the current startup will be {0}. Recommended for normal operation.", callsign);
            return CheckComponent("startup-" + parentVersion, seen, "klsetupswitch", !editClient);
        }

        /// <summary>
        /// Editor mode switch with id mode0 to mode3; disabled when that mode is the one
        /// SearchBuilder reports.
        /// </summary>
        private static string SaveSymbol(string parentVersion, int propStoreLength)
        {
            return CheckComponent("mode" + propStoreLength, string.Format(@"<b>Editor:</b> {0}", parentVersion), "klFlightmode", !(ActivatorStream.SearchBuilder() == propStoreLength));
        }

        /// <summary>
        /// Renders a checkbox switch whose id is the action name sent through save(this);
        /// dataAvailable false adds the disabled attribute. The label text is inserted as given,
        /// without encoding.
        /// </summary>
        private static string CheckComponent(string parentVersion, string propStoreLength, string keywordsMap, bool dataAvailable)
        {
            string radioActive = dataAvailable ? "" : " disabled=\"disabled\"";
            return @"<input class=""" + keywordsMap + @" switch"" id=""" + parentVersion + @""" type=""checkbox"" onclick=""save(this)""" + radioActive + @"/><label>" + propStoreLength + @"</label>";
        }

        /// <summary>
        /// The /mod command. An icao action is performed first (PFD values, ground power, or a
        /// feature reload), then the page is rendered in every case, unlike /edit which returns
        /// early.
        /// </summary>
        private static string UpdateEmulator(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            CommandType ourCommand = CommandType.AddMenu("/mod");
            bool flag = OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.EFB_AND_EICAS_UNITS) == 0;

            StringBuilder sb = new StringBuilder();

            // Card colour follows the same units option as the PAX/CARGO type in ViewResource.
            string color = flag ? @"""#393939""" : @"""white""";

            if (parentVersion.ContainsKey("icao"))
            {

                string type = parentVersion["icao"];
                if (type == "msfs.pfd")
                {
                    int output;
                    // All three PFD parameters are read with the indexer and must be present;
                    // values that are not integers are skipped, and the others go to slots 0, 1
                    // and 2 through GenerateStream.
                    if (Int32.TryParse(parentVersion["pfdBackgroundColour"], out output))
                    {
                        PathTree.EditClient.PrintRegistry(0, OptionsOptions.DetachPciture.GenerateStream((double)output));
                    }

                    if (Int32.TryParse(parentVersion["msfpfNavPage"], out output))
                    {
                        PathTree.EditClient.PrintRegistry(1, OptionsOptions.DetachPciture.GenerateStream((double)output));
                    }

                    if (Int32.TryParse(parentVersion["msfpfEngPage"], out output))
                    {
                        PathTree.EditClient.PrintRegistry(2, OptionsOptions.DetachPciture.GenerateStream((double)output));
                    }
                }
                else if (type == "groundPower.discard")
                {
                    PathTree.EditClient.electrical.groundPower.checkLightState = false;
                    PathTree.EditClient.electrical.groundPower.PrintCondition();
                }
                else if (type == "groundPower.check")
                {
                    PathTree.EditClient.electrical.groundPower.available = false;
                }
                else if (type == "reload.feature")
                {
                    DiskSet.instance.SearchConnection();
                }
            }

            propStoreLength["Cache-Control"] = "no-cache";

            sb.Append(managerLength);
            sb.AppendLine("<center>").Append(parentNames).Append(pathDisposed).Append(SaveBookmark("navbar-right")).Append(activeMessage).Append(messageHandle).Append(@"</div> 
			<div class=""box-grid-body-item optionsBorder"">");
            sb.AppendLine(@"<div class=""box-display-flex-row"">");
            sb.AppendLine(@"<div class=""box-grid-body"">");
            sb.AppendLine(@"<div class=""box-item box-grid-stretch"">");

            sb.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.Append(@"<table class=""cards"">");
            sb.Append(@"<tr>");
            sb.Append(@"<td class=""card"" data-color=").Append(color).Append(@"</td>");
            sb.Append(@"<td class=""card"" data-color=").Append(color).Append(@"</td>");
            sb.Append(@"<td class=""card"" data-color=").Append(color).Append("</td></tr>\r\n<tr>");
            sb.Append(@"<td>");
            sb.Append(@"<a href=""/availableGround""><div class=""card""><div class=""card-image"" style=""background-image:url('/detachCart2.png')""></div><div class=""card-body box-display-flex"" style=""text-align:center"">GROUND POWER</div></div></a>");
            sb.AppendLine(@"</td>");
            sb.Append(@"<td>");
            sb.Append(@"<a href=""/checkGround""><div class=""card""><div class=""card-image"" style=""background-image:url('/delete_cart.png');background-position: 50% 10%""></div><div class=""card-body box-display-flex"" style=""text-align:center"">CHECK GROUND POWER</div></div></a>");
            sb.AppendLine(@"</td>");
            sb.Append(@"<td>");
            sb.Append(@"<a href=""/resolvePackage""><div class=""card""><div class=""card-image"" style=""background-image:url('/detachCart1.png')""></div><div class=""card-body box-display-flex"" style=""text-align:center"">LOAD<br />PFD IMAGE</div></div></a>");
            sb.AppendLine(@"</td>");
            sb.Append(@"</tr>");
            sb.Append(@"</table>");
            sb.Append(@"</div>");
            sb.AppendLine(@"</tr>");

            sb.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.Append("<table>");
            sb.Append(@"<tr><th colspan=""2"">GROUND POWER</th></tr>");
            sb.Append(@"<tr>");
            // Enable is clickable only while ground power is unavailable and Disable only while it
            // is available; their ids match the actions handled above.
            sb.Append(@"<td>").Append(CheckComponent("groundPower.discard", "Enable", "klSwitch", !PathTree.EditClient.electrical.groundPower.available)).Append(@"</td>");
            sb.Append("\r\n");
            sb.Append(@"<td>").Append(CheckComponent("groundPower.check", "Disable", "klSwitch", PathTree.EditClient.electrical.groundPower.available)).Append(@"</td>");
            sb.Append("</td></tr>");
            sb.Append("</td></tr>");
            sb.Append("</table>");
            sb.AppendLine(@"</div>");

            sb.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.Append("<table>");
            sb.Append(@"<tr><th>FEATURES</th></tr>");
            sb.Append(@"<tr>");
            sb.Append(@"<td>").Append(CheckComponent("reload.feature", "Reload", "klReload", true)).Append(@"</td>");
            sb.Append("</td></tr>");
            sb.Append("</table>");
            sb.AppendLine(@"</div>");
            sb.Append(@"</div>");
            sb.Append(@"</div></div>");

            return sb.ToString();
        }

        /// <summary>
        /// The /function command for bookmarks and translations. With icao it performs the action
        /// and returns an empty body; otherwise it renders the editor with the bookmark selector,
        /// translation fields and route options.
        /// </summary>
        private static string ChangeLine(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            propStoreLength["Cache-Control"] = "no-cache";
            CommandType ourCommand = CommandType.AddMenu("/function");
            StringBuilder sb;
            int i;

            if (parentVersion.ContainsKey("icao"))
            {
                CyvoTor.Position bookmarkData = null;
                // With slot, a position is built from the start position at the given airport
                // whose orderKey equals slot; First throws when there is none. Runway starts pass
                // whether the named translation's climb is non-zero and are then translated by it.
                if(parentVersion.ContainsKey("slot"))
                {
                    var slotString = parentVersion["airport"];
                    int slot = int.Parse(parentVersion["slot"]);
                    CyvoTor.StartPosition position = Enumerable.First(Enumerable.Where(CyvoTor.Airport.getStartpositions(slotString), m => m.orderKey == slot));

                    if (position.isRunway)
                    {
                        CyvoTor.Translation transInfo = CyvoTor.Translation.byName(parentVersion["runway"]);
                        bookmarkData = position.toPosition(transInfo.climb != 0);
                        bookmarkData = transInfo.translate(bookmarkData);

                    } else
                    {
                        bookmarkData = position.toPosition(false);
                    }
                }

                string type = parentVersion["icao"];
                switch (type)
                {
                    // Saves the current position as a persistent bookmark under reference;
                    // registration, saving and the command refresh happen only for a non-empty
                    // name.
                    case "enable":
                        bookmarkData = CyvoTor.Position.current;
                        bookmarkData.name = parentVersion["reference"];
                        bookmarkData.persistant = true;
                        if (bookmarkData.name != null && bookmarkData.name.Length > 0)
                        {
                            bookmarkData.register();
                            CyvoTor.Position.save();

                            ourCommand.InsertNode();
                        }
                        break;
                    case "remove":
                        bookmarkData = CyvoTor.Position.byName(parentVersion["bookmark"]);
                        if (bookmarkData != null)
                        {
                            bookmarkData.unregister();
                            CyvoTor.Position.save();
                            ourCommand.InsertNode();
                        }
                        break;
                    case "dock":
                        bookmarkData = CyvoTor.Position.byName(parentVersion["bookmark"]);
                        if (bookmarkData != null)
                        {
                            bookmarkData.activate();

                        }
                        break;
                    // Activates the position built from slot above; it is null when no slot was
                    // sent.
                    case "dockquick":
                        bookmarkData.activate();
                        break;
                    // Moves the named bookmark into the numbered quick slot, then refreshes the
                    // /edit command, which shows the slots.
                    case "num":
                        bookmarkData = CyvoTor.Position.byName(parentVersion["bookmark"]);
                        if (int.TryParse(parentVersion["num"], out i))
                        {
                            bookmarkData.toSlot(i);
                            CommandType.AddMenu("/edit").InsertNode();
                        }
                        break;
                    // Stores the slot-built position into the quick slot given by num.quick, then
                    // refreshes the /edit command.
                    case "num.quick":
                        if (int.TryParse(parentVersion["num.quick"], out i))
                        {
                            bookmarkData.toSlot(i);
                            CommandType.AddMenu("/edit").InsertNode();
                        }
                        break;
                    case "store.park":
                        CyvoTor.Position.clear();
                        CommandType.AddMenu("/edit").InsertNode();
                        break;
                    // Builds a translation from all parameters; a null result is ignored,
                    // otherwise it is registered, the /function command refreshed and translations
                    // saved.
                    case "store":
                        CyvoTor.Translation transInfo = CyvoTor.Translation.fromQuery(parentVersion);
                        if (transInfo == null)
                        {
                            break;
                        }
                        transInfo.register();
                        CommandType.AddMenu("/function").InsertNode();
                        CyvoTor.Translation.save();
                        break;
                    case "delete":
                        CyvoTor.Translation trans2 = CyvoTor.Translation.byName(parentVersion["name"]);
                        if (trans2 != null)
                        {
                            trans2.delete();
                        }
                        CommandType.AddMenu("/function").InsertNode();
                        break;
                }
                // Every action answers with an empty body.
                return "";
            }

            sb = new StringBuilder();

            sb.Append(managerLength);
            sb.AppendLine("<center>").Append(parentNames).Append(pathDisposed).Append(SaveBookmark("joinSimFlightNew")).Append(activeMessage).Append(messageHandle).Append("</div><div class=\"box-grid-body\">");
            sb.AppendLine(@"<div class=""box-grid-body"">");
            sb.AppendLine(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.AppendLine("<table>");
            sb.AppendLine(@"<tr><th>BOOKMARKS</th><th>TRANSLATION</th></tr>");
            sb.AppendLine("<tr><td>");
            sb.AppendLine(@"<div class=""box-item box-grid-width-pane"">");
            sb.AppendLine(CyvoTor.Position.htmlSelector());
            sb.AppendLine(@"</div>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" pattern=""[A-Z]+[A-Z0-9]*"" placeholder=""New Bookmark Name"" id=""tbBookmark""/> <input class=""btn"" type=""button"" value=""SAVE CURRENT"" title=""SAVES THE CURRENT POSITION TO THE NAME SELECTED"" onclick=""saveBookmark('tbBookmark')""/>");
            sb.AppendLine("</td><td>");
            sb.AppendLine(@"<table class=""translation"">");

            int counter = 0;
            // Input ids are field0 to field8, in this order.
            string[] fields = new string[] { "origo", "deltaIcao", "offsetIcao", "targetIcao", "niangle", "rwyheading", "climb", "descend", "revClimb" };
            foreach (string field in fields)
            {
                sb.AppendLine("<tr><td>").Append(field).Append(@"</td><td><input class=""btn"" type=""text"" maxlength=""20"" onkeyup=""validate(this.id)"" id=""field").Append(counter++).Append(@"""/></td></tr>");
            }
            sb.AppendLine(@"</table>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Translation Name"" style=""border-width: 1px; width:100%;"" name=""translationName"" id=""translationName""/>");
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""SAVE"" title=""PERFORM TRANSLATION OF FLIGHT PLAN"" onclick=""translateSP()""/>");
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""DELETE"" title=""DELETE SELECTED TRANSLATION"" onclick=""deleteTranslation()""/>");
            sb.Append(@"<div class=""box-item box-grid-width-pane"">");
            sb.Append(@"<select class=""btn"" style=""border-width: 0px; width:100%;"" name=""Route"" id=""Route"">");
            foreach (var translation in CyvoTor.Translation.getTranslations())
            {
                sb.AppendLine(@"<option>").Append(WebUtility.HtmlEncode(translation.name)).Append(@"</option>");
            }
            sb.Append(@"</select>");
            sb.Append(@"</div>");
            sb.AppendLine(@"</td></tr><tr><td>");
            sb.Append(@"<div class=""box-item box-grid-width-pane"">");
            sb.Append(@"<select class=""btn"" style=""border-width: 0px; width:100%;"" name=""RouteStart"" id=""RouteStart"">");
            foreach (var translation in CyvoTor.Translation.getTranslations())
            {
                sb.AppendLine(@"<option>").Append(WebUtility.HtmlEncode(translation.name)).Append(@"</option>");
            }
            sb.Append(@"</select>");
            sb.Append(@"</div>");
            sb.AppendLine(@"<div class=""box-item box-grid-width-pane"">");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" style=""text-align:center"" name=""depAlt"" id=""depAlt"" onkeyup=""validate(this.id)"" value=""1400""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" style=""text-align:center"" name=""descAlt"" id=""descAlt"" onkeyup=""validate(this.id)"" value=""1550""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" style=""text-align:center"" name=""nomAlt"" id=""nomAlt"" onkeyup=""validate(this.id)"" value=""1325""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""   Start Alt. - height "" name=""height"" id=""height"" onkeyup=""validate(this.id)"" value=""1000""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Extend Dep (m)"" name=""depextend"" id=""depextend"" onkeyup=""validate(this.id)"" value=""2000""/>");
            sb.AppendLine(@"</div>");
            sb.Append(@"<br />");
            sb.Append(@"<input type=""checkbox"" id=""builds"" name=""builds"" />");
            sb.Append(@"<label for=""builds"">Flag Variable</label>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Clean Dep Alt Min(m)"" name=""cleanDepAlt"" id=""cleanDepAlt"" onkeyup=""validate(this.id)"" value=""1280"" />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Vis. Dep Alt.(m)"" name=""visDepClean"" id=""visDepClean"" onkeyup=""validate(this.id)"" value=""60000"" />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Clean Arr. QNH(hPa)"" name=""desAlt"" id=""desAlt"" onkeyup=""validate(this.id)"" value=""1014""/>");
            sb.AppendLine(@"</table>");
            sb.AppendLine(@"<br />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Arrival randomizer(nm)"" name=""desrand"" id=""desrand"" onkeyup=""validate(this.id)"" value=""5""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Mix Dep QNH(hPa)"" name=""mixDepAlt"" id=""mixDepAlt"" onkeyup=""validate(this.id)"" value=""1100"" />");
            sb.Append(@"</td>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Mix Arr. QNH(hPa)"" name=""mixDesAlt"" id=""mixDesAlt"" onkeyup=""validate(this.id)"" value=""1075"" />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Vis. Dep Alt. min."" name=""mixVisDepAlt"" id=""mixVisDepAlt"" onkeyup=""validate(this.id)"" value=""500"" />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Cloud Base min."" name=""mixcloudDesAlt"" id=""mixcloudDesAlt"" onkeyup=""validate(this.id)"" value=""800""/>");
            sb.AppendLine(@"<br />");
            sb.AppendLine("</td><td>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""clean dep alt max"" name=""cleanDepAltMax"" id=""cleanDepAltMax"" onkeyup=""validate(this.id)"" value=""1330""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""cld dep alt max(m)"" name=""dirtyDepAltMax"" id=""dirtyDepAltMax"" onkeyup=""validate(this.id)"" value=""2000""/>");
            sb.AppendLine(@"<br />");
            sb.AppendLine("</td><td>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Vis. Dep Alt. min."" name=""mixVisDepAlt"" id=""mixVisDepAlt"" onkeyup=""validate(this.id)"" value=""500"" />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""clean arr. alt max"" name=""cleanDesAltMax"" id=""cleanDesAltMax"" onkeyup=""validate(this.id)"" value=""1370""/>");
            sb.AppendLine(@"<br />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""Mix Arr. QNH(hPa)"" name=""mixDesAlt"" id=""mixDesAlt"" onkeyup=""validate(this.id)"" value=""1075"" />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""cld arr alt max(m)"" name=""dirtyDesAltMax"" id=""dirtyDesAltMax"" onkeyup=""validate(this.id)"" value=""3200""/>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""wind/temp distance"" name=""windStep"" id=""windStep"" onkeyup=""validate(this.id)"" value=""60""/>");
            sb.AppendLine(@"<div class=""box-item box-grid-width-pane""></div>");
            sb.AppendLine(@"<br />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""wind/temp mix altitude"" name=""windCloud"" id=""windCloud"" onkeyup=""validate(this.id)"" value=""2000""/>");
            sb.AppendLine("</td><td>");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" placeholder=""wind/temp mix altitude"" name=""tailWind"" id=""tailWind"" onkeyup=""validate(this.id)"" value=""5""/>");
            sb.AppendLine(@"</div>");
            sb.AppendLine("</div>");

            return sb.ToString();
        }

        /// <summary>
        /// The /map command. string parses a route and returns XML with the parse message and legs;
        /// icao runs register, load, activate or delete; the page then shows the loaded route name
        /// and text.
        /// </summary>
        static string RebuildContext(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            StringBuilder sb = new StringBuilder();

            string fpString = "";
            string fpId = "";

            // The parse reply is XML, so headers are set here; the HTML branch below leaves them
            // as they are.
            if (parentVersion.ContainsKey("string"))
            {
                string message;
                CyvoTor.CompanyRoute route = CyvoTor.CompanyRoute.parse(parentVersion["string"], out message);

                propStoreLength["content-type"] = "text/xml";
                propStoreLength["Cache-Control"] = "no-cache";

                XElement node = new XElement("connectRouteForadd");
                XDocument doc = new XDocument(node);
                if (message != null)
                {
                    node.Add(new XElement("exception", message));
                }
                if (route != null)
                {
                    if (route.legs != null)
                    {
                        node.Add(route.getLegXML());
                    }
                }
                return (doc).ToString();

            }
            else if (parentVersion.ContainsKey("icao"))
            {
                string type = parentVersion["icao"];
                switch (type)
                {
                    case "register":
                        string name = parentVersion["name"];
                        string message;
                        CyvoTor.CompanyRoute route = CyvoTor.CompanyRoute.parse(parentVersion["route"], out message);
                        if (route == null) break;
                        route.register(name);
                        CyvoTor.CompanyRoute.save();
                        break;
                    // load only fills the page fields below; nothing is activated.
                    case "load":
                        if (!parentVersion.ContainsKey("num")) break;
                        CompanyRoute savedRoute = CyvoTor.CompanyRoute.byName(parentVersion["num"]);
                        if (savedRoute == null) break;
                        fpId = savedRoute.name;
                        fpString = savedRoute.input;
                        break;
                    case "activate":
                        // Shows the text of the active route in the editor box.
                        fpString = PathTree.EditClient.navigation.fms.routes[0].ClearContext();
                        break;
                    case "delete":
                        CyvoTor.CompanyRoute.delete(parentVersion["num"]);
                        CyvoTor.CompanyRoute.save();
                        break;
                }
            }

            sb.Append(managerLength);
            sb.AppendLine("<center>").Append(parentNames).Append(SaveBookmark("flightplanString")).Append(activeMessage).Append(messageHandle).Append("</div><div class=\"box-grid-body\">");
            sb.AppendLine(@"<div class=""box-grid-body"">");
            sb.AppendLine(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.AppendLine("<table>");
            sb.AppendLine(@"<tr><th>FLIGHT PLAN</th><th>ROUTE</th></tr>");
            sb.AppendLine("<tr><td>");
            sb.AppendLine(@"<div class=""box-item box-grid-width-pane"">");
            sb.AppendLine(CyvoTor.CompanyRoute.htmlSelector());
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""SELECT"" onclick=""showFm()"" title=""OPEN NAVIGATION DATABASE WINDOW""/>");
            // Both values are HTML-encoded because they come from stored routes.
            sb.AppendLine(@"<label style=""border-width: 0px; width:100%;"" name=""tbIdentRoute"" id=""tbIdentRoute"">" + WebUtility.HtmlEncode(fpId) + @"</label>");
            sb.AppendLine(@"<input class=""btn"" id=""btnRouteLoad"" type=""button"" value=""LOAD ""  title=""LOAD FLIGHT PLAN TO ND"" onclick=""loadRoute()""/></div>");
            sb.AppendLine(@"</td>");
            sb.AppendLine(@"<td><textarea class=""box-grid-body-item box-grid-width-pane optionsEditable"" id=""routeString"">" + WebUtility.HtmlEncode(fpString) + @"</textarea>");
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""REMOVE"" onclick=""delRoute()"" title=""UNLOAD FLIGHT PLAN""/>");
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""ADD"" onclick=""addRoute()"" title=""ADD ROUTEMANUALLY""/>");
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""REGISTER "" onclick=""registerRoute()"" title=""STORE LOADED PLAN IN DATABASE""/>");
            sb.AppendLine(@"</td></tr>");
            sb.AppendLine("</table>");
            sb.AppendLine(@"</div>");
            sb.AppendLine("</td></tr>");
            sb.AppendLine(@"</div>");
            return sb.ToString();
        }

        /// <summary>
        /// The /delete command: icao holds a quick-start number, optionally with a leading '/', so
        /// "/2" becomes 2; it is applied only when defined in QuickStartOptionEnum. The quick-start
        /// list is rendered in every case.
        /// </summary>
        private static string DetachDatabase(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            StringBuilder sb = new StringBuilder();

            if (parentVersion.ContainsKey("icao"))
            {
                string type = parentVersion["icao"];
                if (type.StartsWith("/"))
                    type = type.Substring(1);
                int i;
                if (Int32.TryParse(type, out i))
                {
                    if (Enum.IsDefined(typeof(Quickstart.QuickStartOptionEnum), i))
                    {
                        CyvoTor.Quickstart.activate((Quickstart.QuickStartOptionEnum)i);
                    }
                }
            }

            sb.AppendLine("<center>").Append(parentNames).Append(SaveBookmark("Loading")).Append(activeMessage).Append(messageHandle).Append("</div><div class=\"box-grid-body\">");
            sb.AppendLine(@"<div class=""box-grid-body"">");
            sb.AppendLine(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.Append(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.Append(@"<table class=""quickstart"">");
            sb.Append(@"<tr>");
            sb.Append(CyvoTor.Quickstart.toHTML());
            sb.AppendLine(@"</tr>");
            sb.AppendLine(@"</div>");
            sb.AppendLine("</div>");

            return sb.ToString();
        }


        /// <summary>
        /// The /package command: applies an options action whose key starts with '/', then renders
        /// preset buttons and one column for each entry of FindSelection.
        /// </summary>
        static string CleanDockingPane(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            propStoreLength["Cache-Control"] = "no-cache";
            if (parentVersion.ContainsKey("icao"))
            {
                string type = parentVersion["icao"];
                switch (type)
                {
                    case "/loadDefaultOptions":
                        OptionsOptions.DetachPciture.ToggleProject(parentVersion["num"]);
                        break;
                    case "/save":
                        OptionsOptions.DetachPciture.InsertNode(parentVersion["panelname"]);
                        break;
                    case "/loadDefault":
                        OptionsOptions.DetachPciture.CheckActivator(parentVersion);
                        break;
                }
            }

            // Read after the action, so a preset saved by this request appears in its response.
            var designFlex = OptionsOptions.DetachPciture.FindSelection();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<center>").Append(parentNames).Append(SaveBookmark("panelButton")).Append(activeMessage).Append(messageHandle).Append("</div><div class=\"box-grid-body\">");
            sb.AppendLine(@"<div class=""box-grid-body"">");
            sb.AppendLine(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.AppendLine(@"<div class=""box-display-flex-cols"">");

            foreach (var n in designFlex)
            {
                sb.Append(@"<button class=""klListItem btnDark"">").Append(n).Append("</button>\r\n");
            }

            sb.AppendLine(@"</div>");
            sb.AppendLine(@"<div class=""box-grid-body-item optionsBorder"">");
            sb.AppendLine(@"<div class=""box-grid-body-item optionsBackground optionsBorder"">");
            sb.AppendLine(OptionsOptions.DetachPciture.SearchConnection());
            sb.AppendLine(@"</div>");
            sb.AppendLine(@"<table><tr><th>OPTION</th>");

            foreach (var m in designFlex)
            {
                sb.Append("</td><td>");
                sb.AppendLine(OptionsOptions.DetachPciture.AddMenu(m));
            }

            sb.AppendLine("</td></tr>");
            sb.AppendLine("<tr><td>");
            sb.Append(@"<a href=""/loadDefaultOptions?num=0""><input class=""btn"" type=""button"" value=""DEFAULT COCKPIT OPTIONS"" title=""USE BUILT-IN VALUES""/></a>");
            sb.AppendLine(@"<input class=""btn"" type=""button"" value=""SET ACTIVE AS DEFAULT"" title=""SETS CURRENT CONFIG AS DEFAULT VALUES""/>");
            sb.AppendLine(@"<div class=""box-item box-grid-width-pane""></div>");
            sb.AppendLine(@"<br />");
            sb.AppendLine(@"<input class=""btn"" type=""text"" maxlength=""20"" pattern=""[A-Z]+[A-Z0-9]*"" placeholder=""Panel Name"" style=""border-width: 1px; width:100%;"" name=""panelname"" id=""tbPanelname""/> <input class=""btn"" type=""button"" value=""SAVE CURRENT"" title=""SAVE ACTIVE COCKPIT OPTIONS TO NEW PRESET""/>");
            sb.AppendLine("</table>");
            sb.AppendLine(@"</div>");
            sb.AppendLine("</div>");

            return sb.ToString();
        }

        /// <summary>
        /// The /cdu page. ICAO selects the object by number; history long-polls up to 60 s for
        /// CheckActivator and returns its XML; code sends one key decoded from its ASCII text.
        /// Without those it renders the preset hint.
        /// </summary>
        static string BuildStub(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            OutlineStack ourObject = null;
            if (parentVersion.ContainsKey("ICAO"))
            {
                // int.Parse throws on a non-numeric value.
                ourObject = OutlineStack.FormatXmlFile(int.Parse(parentVersion["ICAO"]));
            }


            StringBuilder sb;
            int index;

            if (parentVersion.ContainsKey("history"))
            {
                propStoreLength["content-type"] = "text/xml";
                propStoreLength["Cache-Control"] = "no-cache";

                if (ourObject == null) return "";

                var time = DateTime.Now.AddSeconds(60);
                // If 60 seconds pass without data, the loop ends and execution continues to the
                // code below.
                while (DateTime.Now.CompareTo(time) < 0)
                {
                    if (ourObject.CheckActivator)
                    {
                        return ourObject.BatchBuildMethod().ToString();
                    }
                    Thread.Sleep(100);
                }
            }

            if (parentVersion.ContainsKey("code"))
            {
                ObdeTro.CDUKey cduKey = ObdeTro.CDUKey.fromASCII(parentVersion["code"]);
                if (cduKey != null && ourObject != null)
                {
                    ourObject.EditStream(cduKey);
                }
                return "";
            }

            sb = new StringBuilder();
            sb.AppendLine("<center>").Append(parentNames).Append(namesInitialized).Append(activeMessage).Append(SaveBookmark("optionsTable")).Append(messageHandle).Append("</div><div class=\"box-grid-body\">");
            try
            {
                // Any exception while reading the default aircraft counts as none (-1); only a
                // positive id shows the hint.
                index = OutlineStack.NavigateConnection().id;
            }
            catch
            {
                index = -1;
            }
            if (index > 0)
            {
                sb.Append(@"<div class=""box-item box-display-flex-cols""><p>Select <strong>PRESET ").Append(index).Append(@" FOR COCKPIT PANEL SETUP</strong> and press <em>SET ACTIVE AS DEFAULT</em>.</p></div>");
                // Relative path, resolved against the process's current directory.
                sb.Append(System.IO.File.ReadAllText("PresetCheck.html"));
                sb.AppendLine(@"</body></html>");
            }
            else
            {
                sb.Append(@"<p class=""error"">No default aircraft</p>");
            }
            sb.AppendLine("</div>");
            return sb.ToString();
        }



        /// <summary>
        /// Hidden title block; every page built here uses the same id panelTitle and inserts the
        /// text without encoding.
        /// </summary>
        static string SaveBookmark(string parentVersion)
        {
            return "<div class=\"box-item box-grid-stretch box-display-flex box-visibility-hidden\" id=\"panelTitle\">" + parentVersion + "</div>";
        }

        #region pages
        /// <summary>
        /// IWebCallback hook, registered in the constructor; queues the fixed message for clients
        /// waiting on /events.
        /// </summary>
        public void webCallback()
        {
            ActivatorStream.DisconnectTextFile("msfs.ControlInit()");
        }

        /// <summary>
        /// Root and /Map: the main menu with its frame.
        /// </summary>
        private string ResolveMethod(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            return this.JoinEditor(parentVersion, propStoreLength, keywordsMap, true);
        }


        /// <summary>
        /// /menu: the same menu without the equipment title and header-hiding style.
        /// </summary>
        private string PrintRegistry(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            return this.JoinEditor(parentVersion, propStoreLength, keywordsMap, false);
        }

        /// <summary>
        /// /SelectFlightPlan: looks up load in the module table and wraps the reply. The children
        /// end up ordered command, parsingVirtualParentScope (the success flag), load, because both
        /// AddFirst calls run after load is added. A missing or unknown load yields success false
        /// and no load element.
        /// </summary>
        private string SelectReference(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            
            string command = parentVersion.ContainsKey("load") ? parentVersion["load"] : null;

            propStoreLength["content-type"] = "text/xml";

            var node = new XElement("activeConnection", new XAttribute("timestamp", DiskSet.ProcessDirectory()));

            bool parsingVirtualParent = false;
            if (command != null)
            {
                if (this.propStoreLength.ContainsKey(command))
                {
                    // this.propStoreLength is the module table field; the header dictionary
                    // parameter of the same name is not involved.
                    node.Add(new XElement("load", this.propStoreLength[command].Invoke(parentVersion, out parsingVirtualParent)));
                }
            }

            node.AddFirst(new XElement("parsingVirtualParentScope", parsingVirtualParent));
            node.AddFirst(new XElement("command", command ?? ""));

            return new XDocument(node).ToString();
        }

        /// <summary>
        /// /GetFlightPlan: the ViewResource summary as an XML document that references an XSL
        /// stylesheet.
        /// </summary>
        private string LoadResource(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            var xDocument = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

            bool available;
            var aircraftNode = this.ViewResource(parentVersion, out available);
            if (available)
            {
                propStoreLength["content-type"] = "text/xml";
                xDocument.Add(new XProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"static/xslt/fplPrettyPrint.xsl\""));
                xDocument.Add(aircraftNode);

                // XDocument.ToString omits the declaration, so it is prepended by hand.
                return xDocument.Declaration.ToString() + "\r\n" + xDocument.ToString();
            }

            // Returned without changing the content type.
            return "<exception>you need to generate a flightplan first.</exception>";
        }
        #endregion
    }
}
