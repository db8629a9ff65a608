/*
 * Hosts the console's HTTP pages and XML endpoints. The static constructor fills shared HTML
 * header fragments and registers seven named frame entries. The private constructor, given an
 * AcarsClient, looks those entries up by name, routes each frame's Url to its handler, then adds
 * fixed pages, XML handlers keyed by name, and routes that depend on feature flags. PageRoutes
 * caches some route delegates in static fields so they are created once, and GetLinkTable builds
 * access links from the machine's IPv4 addresses.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using ObdeTro;
using GalbeRiaCommon;
using BeldaLor;
namespace AlteLin
{
	internal partial class WebServerHost : HttpServer, FailureSource
	{
		/// <summary>
		/// Signature for XML endpoints: takes the request parameters, returns the reply element and
		/// reports through success whether the handling worked.
		/// </summary>
		internal delegate XElement XmlRouteHandler(Dictionary<string,string> parameters, out bool success);
		/// <summary>
		/// Static backing field for Current, so every caller sees one shared host.
		/// </summary>
		private static WebServerHost current;
		/// <summary>
		/// XML handlers by name, filled in the constructor; assigning through the indexer means a
		/// later registration under the same key replaces the earlier one.
		/// </summary>
		private Dictionary<string,WebServerHost.XmlRouteHandler> xmlHandlers = new Dictionary<string,WebServerHost.XmlRouteHandler>();
		/// <summary>
		/// Frames in the order the constructor adds them; that order is fixed by the sequence of
		/// Find calls.
		/// </summary>
		private List<ManagedEntry> frames = new List<ManagedEntry>();
		/// <summary>
		/// Starts with a space so it can be appended straight after a tag name or a previous
		/// attribute.
		/// </summary>
		private const string DisabledAttribute = " disabled=\"disabled\"";
		private AcarsClient acarsClient;
		/// <summary>
		/// The header fragments are assigned once in the static constructor and, except PageTitle,
		/// end in a newline so they can be concatenated into a page.
		/// </summary>
		public static string DoctypeHeader;
		public static string JQueryScript;
		public static string WijmoScripts;
		public static string WijmoStyle;
		private static string JQueryToolsScript;
		public static string JQueryUiAssets;
		private static string SoundManagerInit;
		private static string StyleSheet;
		private static string PageTitle;
		/// <summary>
		/// Static accessor for the shared host; the setter is private, so only this class can
		/// replace it.
		/// </summary>
		public static WebServerHost Current
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return current;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				current = value;
			}
		}
		/// <summary>
		/// Runs once before the type is first used, so every entry registered here exists before
		/// the instance constructor calls ManagedEntry.Find. A failure is logged under "Webserver"
		/// and rethrown, which makes the type initializer fail and the type unusable afterwards.
		/// </summary>
		static WebServerHost()
		{
			DoctypeHeader = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">\n";
			JQueryScript = "<script type='text/javascript' src='jquery-1.7.1.min.js'></script>\n";
			WijmoScripts = "<script type='text/javascript' src='lib/jquery.wijmo-open.all.2.1.6.min.js'></script>\n<script type='text/javascript' src='lib/jquery.wijmo-complete.all.2.1.6.min.js'></script>\n";
			WijmoStyle = "<link type='text/css' href='lib/jquery.wijmo-complete.all.2.1.6.min.css' rel='Stylesheet'>\n";
			JQueryToolsScript = "<script type='text/javascript' src='jquery.tools.min.js'></script>\n";
			JQueryUiAssets = "<script type='text/javascript' src='jquery-ui-1.8.17.custom.min.js'></script>\n<link type='text/css' href='css/smoothness/jquery-ui-1.8.17.custom.css' rel='Stylesheet'>\n";
			SoundManagerInit = "<script type='text/javascript'>soundManagerInit();</script>\n";
			StyleSheet = "<link type='text/css' href='style.css' rel='Stylesheet'>\n";
			PageTitle = "<title>Zenrevio System Console</title>";
			try
			{
				// Each entry takes a name, a display label, a URL, a page handler and an optional
				// count source; failframe and quickstartframe pass null for the count source.
				new ManagedEntry("positionframe", "Situation", "/positionframe", new HttpServer.PageHandler(RenderPositionFrame), new ManagedEntry.CountFactory(PageRoutes.Instance.GetPositionIndex)).Register();
				new ManagedEntry("supportframe", "Servicing", "/supportframe", new HttpServer.PageHandler(RenderSupportFrame), new ManagedEntry.CountFactory(PageRoutes.Instance.GetSupportIndex)).Register();
				new ManagedEntry("failframe", "Failures", "/failureframe", new HttpServer.PageHandler(RenderFailureFrame), null).Register();
				new ManagedEntry("positionsetupframe", "Setup", "/positionsetupframe", new HttpServer.PageHandler(RenderPositionSetupFrame), new ManagedEntry.CountFactory(PageRoutes.Instance.GetSetupIndex)).Register();
				new ManagedEntry("cockpitsetupframe", "Cockpit Setup", "/cockpitsetupframe", new HttpServer.PageHandler(RenderCockpitSetupFrame), new ManagedEntry.CountFactory(CockpitSettings.Instance.GetItemCount)).Register();
				new ManagedEntry("quickstartframe", "Quickstart", "/quickstartframe", new HttpServer.PageHandler(RenderQuickstartFrame), null).Register();
				new ManagedEntry("companyrouteframe", "Routes", "/coroute", new HttpServer.PageHandler(RenderCompanyRouteFrame), new ManagedEntry.CountFactory(PageRoutes.Instance.GetRoutesIndex)).Register();
			}
			catch (Exception ex)
			{
				Logger.Current.Log("Webserver", ex);
				throw;
			}
		}
		/// <summary>
		/// Sends the frame name as one line through WebClientSocket's static writer;
		/// ActivateFailFrame uses this with "failframe".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ActivateFrame(string name)
		{
			WebClientSocket.WriteLine(name);
		}
		/// <summary>
		/// Port comes from the client. Making this host the default failure source means the most
		/// recently built host wins.
		/// </summary>
		private WebServerHost(AcarsClient client)
			: base(client.ListenPort, ProtocolData.version.Value)
		{
			FailureSet.DefaultSource = this;
			acarsClient = client;
			frames.Add(ManagedEntry.Find("positionframe"));
			frames.Add(ManagedEntry.Find("supportframe"));
			frames.Add(ManagedEntry.Find("failframe"));
			frames.Add(ManagedEntry.Find("positionsetupframe"));
			frames.Add(ManagedEntry.Find("cockpitsetupframe"));
			// quickstartframe is added only for auto-start clients, between cockpitsetupframe and
			// companyrouteframe.
			if (client.AutoStart)
			{
				frames.Add(ManagedEntry.Find("quickstartframe"));
			}
			frames.Add(ManagedEntry.Find("companyrouteframe"));
			// Each frame's Url serves that frame's request handler; duplicate URLs would keep the
			// last one.
			foreach (ManagedEntry item in frames)
			{
				pageHandlers[item.Url] = item.RequestHandler;
			}
			// "/" and "/old" share one delegate; "/" may be replaced later when LoaderStep11 is
			// enabled, while "/old" keeps the main page.
			pageHandlers["/"] = (pageHandlers["/old"] = new HttpServer.PageHandler(RenderMainPage));
			pageHandlers["/instructor"] = new HttpServer.PageHandler(RenderInstructorPage);
			pageHandlers["/poll"] = new HttpServer.PageHandler(RenderPoll);
			pageHandlers["/cdu"] = new HttpServer.PageHandler(RenderCduPage);
			// The null-coalescing assignment stores the delegate in a PageRoutes static field the
			// first time, so later constructions reuse the same delegate instead of making a new
			// one.
			pageHandlers["/position"] = PageRoutes.PositionRoute ?? (PageRoutes.PositionRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderPositionPage));
			pageHandlers["/log"] = PageRoutes.LogRoute ?? (PageRoutes.LogRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderLogPage));
			pageHandlers["/debug"] = new HttpServer.PageHandler(RenderDebugPage);
			pageHandlers["/sdk"] = new HttpServer.PageHandler(RenderSdkPage);
			pageHandlers["/vnav"] = new HttpServer.PageHandler(RenderVnavPage);
			pageHandlers["/lnav"] = new HttpServer.PageHandler(RenderLnavPage);
			pageHandlers["/apron"] = new HttpServer.PageHandler(RenderApronPage);
			pageHandlers["/translation"] = PageRoutes.TranslationRoute ?? (PageRoutes.TranslationRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderTranslationPage));
			pageHandlers["/query"] = PageRoutes.QueryRoute ?? (PageRoutes.QueryRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderQueryPage));
			pageHandlers["/field"] = PageRoutes.FieldRoute ?? (PageRoutes.FieldRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderFieldPage));
			pageHandlers["/sioc"] = PageRoutes.SiocRoute ?? (PageRoutes.SiocRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderSiocPage));
			pageHandlers["/ioc_connect"] = PageRoutes.IocConnectRoute ?? (PageRoutes.IocConnectRoute = new HttpServer.PageHandler(PageRoutes.Instance.RenderIocConnectPage));
			pageHandlers["/xml"] = new HttpServer.PageHandler(RenderXml);
			pageHandlers["/loadsheet"] = new HttpServer.PageHandler(RenderLoadsheet);
			// The classroom page exists only when that loader step is enabled.
			if (LoaderStep18.Instance.Enabled)
			{
				pageHandlers["/classroom"] = new HttpServer.PageHandler(LoaderStep18.Instance.RenderClassroom);
			}
			// Each delegate binds to the object reached through Aircraft.Instance at construction
			// time, so replacing that object later does not change which one these handlers call.
			xmlHandlers["fms"] = new XmlRouteHandler(Aircraft.Instance.NavDisplay.Fms.GetXml);
			xmlHandlers["resetFms"] = new XmlRouteHandler(Aircraft.Instance.NavDisplay.Fms.ResetXml);
			xmlHandlers["aircraft"] = new XmlRouteHandler(Aircraft.Instance.GetXml);
			xmlHandlers["failures"] = new XmlRouteHandler(NetworkElement.LoadXml);
			xmlHandlers["armedFailures"] = new XmlRouteHandler(FailureSet.ParseXml);
			xmlHandlers["groundPower"] = new XmlRouteHandler(Aircraft.Instance.ActiveMode.HandleGroundPower);
			xmlHandlers["ids"] = new XmlRouteHandler(HandleIds);
			xmlHandlers["loadsheet"] = new XmlRouteHandler(HandleLoadsheet);
			xmlHandlers["airport"] = new XmlRouteHandler(HandleAirport);
			xmlHandlers["companyRoute"] = new XmlRouteHandler(HandleCompanyRoute);
			xmlHandlers["visibility"] = new XmlRouteHandler(HandleVisibility);
			xmlHandlers["acars"] = new XmlRouteHandler(HandleAcars);
			xmlHandlers["EICASOverlay"] = new XmlRouteHandler(HandleEicasOverlay);
			xmlHandlers["reloadACARSProfile"] = new XmlRouteHandler(HandleReloadAcarsProfile);
			xmlHandlers["PFDCustomMessage"] = new XmlRouteHandler(HandlePfdCustomMessage);
			xmlHandlers["selcal"] = new XmlRouteHandler(HandleSelcal);
			// When enabled, adds resource handlers, swaps the root page for the dashboard, and
			// exposes each named hardware resource under "/is2/" plus its key.
			if (LoaderStep11.Instance.Enabled)
			{
				resourceHandlers["/map"] = new NavAidMessageHandler();
				resourceHandlers["/data"] = new RouteMessageHandler();
				resourceHandlers["/failures"] = new NavDataSubscriber();
				resourceHandlers["/airport"] = new AirportMessageHandler();
				pageHandlers["/"] = DashboardPage._engineHost;
				foreach (KeyValuePair<string,Handler> item in HardwareRegistry.resourcesByName)
				{
					// A new route object per resource gives each delegate its own Provider;
					// sharing one object would make every "/is2/" route use the last provider
					// assigned.
					BaseUrlRoute route = new BaseUrlRoute();
					route.Provider = item.Value;
					pageHandlers["/is2/" + item.Key] = new HttpServer.PageHandler(route.RenderBaseUrl);
				}
			}
			// The circuit-breaker page is routed only when this startup flag is set.
			if (StartupHook.FeatureFlags.GearAuralEnabled)
			{
				pageHandlers["/cb"] = new HttpServer.PageHandler(RenderCircuitBreakers);
			}
			// Always routed, unlike the flag-dependent pages around it.
			pageHandlers["/failuresManual"] = new HttpServer.PageHandler(NetworkElement.BuildReport);
			// The delegate is cached in PageRoutes the same way as the routes above, but only
			// created when this option flag is on.
			if (AircraftOptions.FeatureFlags.Zentenor429Enabled)
			{
				pageHandlers["/zentenor429"] = PageRoutes.Zentenor429Route ?? (PageRoutes.Zentenor429Route = new HttpServer.PageHandler(PageRoutes.Instance.RenderZentenor429));
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateFailFrame()
		{
			ActivateFrame("failframe");
		}
		public IEnumerable<string[][]> GetLinkTable()
		{
			IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
			foreach (IPAddress address in host.AddressList.Where(PageRoutes.Instance.IsIPv4))
			{
				string baseUrl = "http://" + address.ToString() + ":" + Port + "/";
				yield return new string[][]
				{
					new string[] { baseUrl, "Base URL" },
					new string[] { baseUrl + "old", "Old IOS" },
					new string[] { baseUrl + "log", "Log" },
					new string[] { baseUrl + "sioc", "SIOC stub script" }
				};
			}
		}
		/// <summary>
		/// Ignores the request, headers and socket and returns the circuit breaker description as
		/// the page body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RenderCircuitBreakers(Dictionary<string,string> param, Dictionary<string,string> headers, WebClientSocket ClientSocket)
		{
			return CircuitBreaker.GetDescription();
		}
		/// <summary>
		/// Places the file name between the src quotes exactly as given and ends the tag with a
		/// newline.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string ScriptTag(string file)
		{
			return "<script type=\"text/javascript\" src=\"" + file + "\"></script>\n";
		}
		private sealed partial class PageRoutes
		{
			/// <summary>
			/// Cached route delegates, null until a WebServerHost constructor (or another caller)
			/// first assigns them.
			/// </summary>
			public static HttpServer.PageHandler PositionRoute;
			public static HttpServer.PageHandler LogRoute;
			public static HttpServer.PageHandler TranslationRoute;
			public static HttpServer.PageHandler QueryRoute;
			public static HttpServer.PageHandler FieldRoute;
			public static HttpServer.PageHandler SiocRoute;
			public static HttpServer.PageHandler IocConnectRoute;
			public static HttpServer.PageHandler Zentenor429Route;
			/// <summary>
			/// Single shared instance whose methods serve as delegate targets for routes, count
			/// sources and filters.
			/// </summary>
			public static readonly PageRoutes Instance = new PageRoutes();
			/// <summary>
			/// Count source for the setup frame, reading the AircraftPosition2 count at call time.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetSetupIndex()
			{
				return AircraftPosition2.Count;
			}
			/// <summary>
			/// Count source for the company route frame; it returns Route.CacheDuration.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetRoutesIndex()
			{
				return Route.CacheDuration;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetKeyValue(KeyValuePair<string,string> pair)
			{
				return pair.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int GetAircraftIndex(Waypoint3 waypoint)
			{
				return waypoint.Key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal XElement BuildAircraftXml(Waypoint3 waypoint)
			{
				return waypoint.ToXml();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string RenderZentenor429(Dictionary<string,string> param, Dictionary<string,string> headers, WebClientSocket ClientSocket)
			{
				return Zentenor429.RenderPage(param, headers);
			}
			/// <summary>
			/// Filters that match a navaid whose Category equals 1, 2 or 3 respectively.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsPhaseOne(Navaid navaid)
			{
				return navaid.Category == 1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsPhaseTwo(Navaid navaid)
			{
				return navaid.Category == 2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsPhaseThree(Navaid navaid)
			{
				return navaid.Category == 3;
			}
			/// <summary>
			/// Filter used by GetLinkTable; InterNetwork is IPv4, so IPv6 addresses give no links.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsIPv4(IPAddress address)
			{
				return address.AddressFamily == AddressFamily.InterNetwork;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetAdapterName(BindableMember member)
			{
				return member.Name;
			}
			/// <summary>
			/// Builds an element named "item" whose text content is the given value.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal XElement MakeItemElement(string value)
			{
				return new XElement("item", value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetFailureText(NetworkElement element)
			{
				return element.Description;
			}
		}
		private sealed partial class BaseUrlRoute
		{
			/// <summary>
			/// Set right after construction and read when the "/is2/" route renders.
			/// </summary>
			public Handler Provider;
		}
	}
}
