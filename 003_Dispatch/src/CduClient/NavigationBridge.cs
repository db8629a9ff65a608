/*
 * Maps each page-navigation code to a static page handler, and offers helpers that format, parse
 * and refresh route and waypoint data. The static constructor fills one dictionary from GotoCode
 * to GotoHandler before the type is first used, and all instances share it. None of the other
 * members shown holds logic of its own. Each asks Module1.Invoke for the delegate stored under a
 * fixed integer index, casts it to a specific delegate type, and forwards its arguments and return
 * value unchanged. The instance members also pass this, so the fetched delegate gets the instance
 * as well as the arguments.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CduClient
{
    internal partial class NavigationBridge
    {
        public NavigationBridge.FlightPlanData Plan;
        private NavigationBridge.ChangeHandler stateChangedHandler;
        /// <summary>
        /// Static, so all instances share it, and only the static constructor writes to it. Each
        /// key holds one handler, but one handler may sit under several keys.
        /// </summary>
        private static Dictionary<NavigationBridge.GotoConstants.GotoCode, NavigationBridge.GotoHandler> gotoHandlers;
        private string lastInput;
        private int pageIndex;
        private NavigationBridge.RouteSegment[] segments;
        private int selectedIndex;
        private bool isModified;
        private bool isPending;
        private bool isLoaded;
        /// <summary>
        /// Nullable, so "no index" stays distinct from index 0.
        /// </summary>
        private int? pendingIndex;
        public NavigationBridge.GotoConstants.GotoCode Command;
        private NavigationBridge.NavigationState state;
        private string[] lines;
        private string scratchpad;
        private string[] labels;
        public bool IsEnabled;
        private MenuPanel device;

        /// <summary>
        /// These accessors never touch stateChangedHandler directly. Add and remove each pass the
        /// instance and the handler to a delegate fetched by index, so that delegate decides how
        /// null or repeated subscriptions are treated.
        /// </summary>
        public event NavigationBridge.ChangeHandler StateChanged
        {
            add
            {
                ((NavigationBridge.AddHandlerInvoker)Module1.Invoke.Invoke(59)).Invoke(this, value);
            }
            remove
            {
                ((NavigationBridge.RemoveHandlerInvoker)Module1.Invoke.Invoke(60)).Invoke(this, value);
            }
        }

        /// <summary>
        /// The cast to RouteKeyFormatter throws InvalidCastException if the delegate stored under
        /// that index is of another type; the same holds for every cast-and-invoke member here. The
        /// two flags and the two strings go through in the same order they arrive.
        /// </summary>
        public static string FormatRouteCode(bool primary, bool secondary, string origin, string destination)
        {
            return ((NavigationBridge.RouteKeyFormatter)Module1.Invoke.Invoke(61)).Invoke(primary, secondary, origin, destination);
        }

        /// <summary>
        /// compact and width are optional, so a call with only three strings forwards the defaults.
        /// For example, FormatWaypoint(a, b, c) reaches the formatter as (a, b, c, false, 0).
        /// </summary>
        public static string FormatWaypoint(string ident, string detail, string suffix, bool compact = false, int width = 0)
        {
            return ((NavigationBridge.WaypointFormatter)Module1.Invoke.Invoke(62)).Invoke(ident, detail, suffix, compact, width);
        }

        /// <summary>
        /// Passes this, so the fetched delegate gets this instance and no arguments beyond it.
        /// </summary>
        internal void Refresh()
        {
            ((NavigationBridge.Refresher)Module1.Invoke.Invoke(63)).Invoke(this);
        }

        /// <summary>
        /// Runs once, before the first access to any static member or the first instance is
        /// created. It uses indexer assignment, so a repeated key replaces the earlier handler
        /// instead of throwing as Add would.
        /// </summary>
        static NavigationBridge()
        {
            gotoHandlers = new Dictionary<NavigationBridge.GotoConstants.GotoCode, NavigationBridge.GotoHandler>();
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOIDENT] = new NavigationBridge.GotoHandler(ShowIdentPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOPOSINIT] = new NavigationBridge.GotoHandler(ShowPosInitPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOPERFINIT] = new NavigationBridge.GotoHandler(ShowPerfInitPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOROUTE] = new NavigationBridge.GotoHandler(ShowRoutePage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOOFFSET] = new NavigationBridge.GotoHandler(ShowOffsetPage);
            // GOTOFMC and GOTOINITREFINDEX are both bound to ShowInitRefIndexPage, so either code
            // reaches the same handler.
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOFMC] = new NavigationBridge.GotoHandler(ShowInitRefIndexPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOINITREFINDEX] = new NavigationBridge.GotoHandler(ShowInitRefIndexPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOMENU] = new NavigationBridge.GotoHandler(ShowMenuPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTON1LIMIT] = new NavigationBridge.GotoHandler(ShowN1LimitPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOTAKEOFF] = new NavigationBridge.GotoHandler(ShowTakeoffPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTODEPARR] = new NavigationBridge.GotoHandler(ShowDepArrPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTODEPARTURES] = new NavigationBridge.GotoHandler(ShowDeparturesPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOARRIVALS] = new NavigationBridge.GotoHandler(ShowArrivalsPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOSELECTWPT] = new NavigationBridge.GotoHandler(ShowSelectWaypointPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOLEGS] = new NavigationBridge.GotoHandler(ShowLegsPage);
            // GOTOLEGSRTEDATA reuses ShowLegsPage, the handler registered just above for GOTOLEGS.
            // This table gives the two codes no separate handlers.
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOLEGSRTEDATA] = new NavigationBridge.GotoHandler(ShowLegsPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOAPPROACH] = new NavigationBridge.GotoHandler(ShowApproachPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOMAINT] = new NavigationBridge.GotoHandler(ShowMaintenancePage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFUEL] = new NavigationBridge.GotoHandler(ShowRefuelPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOPOSITIONSETUP] = new NavigationBridge.GotoHandler(ShowPositionSetupPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFNAVDATAINDEX] = new NavigationBridge.GotoHandler(ShowRefNavDataIndexPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFNAVDATANAVAID] = new NavigationBridge.GotoHandler(ShowRefNavDataNavaidPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFNAVDATAWPT] = new NavigationBridge.GotoHandler(ShowRefNavDataWaypointPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFNAVDATAAP] = new NavigationBridge.GotoHandler(ShowRefNavDataAirportPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFNAVDATASUMMARY] = new NavigationBridge.GotoHandler(ShowRefNavDataSummaryPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOREFNAVDATARWY] = new NavigationBridge.GotoHandler(ShowRefNavDataRunwayPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOLEGSHOLD] = new NavigationBridge.GotoHandler(ShowLegsHoldPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOHOLD] = new NavigationBridge.GotoHandler(ShowHoldPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOCLB] = new NavigationBridge.GotoHandler(ShowClimbPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOCRZ] = new NavigationBridge.GotoHandler(ShowCruisePage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOENGOUT] = new NavigationBridge.GotoHandler(ShowEngineOutPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTODESCEND] = new NavigationBridge.GotoHandler(ShowDescentPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOPROGRESS] = new NavigationBridge.GotoHandler(ShowProgressPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOFIX] = new NavigationBridge.GotoHandler(ShowFixPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTO_FORECAST] = new NavigationBridge.GotoHandler(ShowForecastPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOCOMNAV] = new NavigationBridge.GotoHandler(ShowComNavPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOGROUNDSERVICE] = new NavigationBridge.GotoHandler(ShowGroundServicePage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOACARS] = new NavigationBridge.GotoHandler(ShowAcarsPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTONAVSTATUS] = new NavigationBridge.GotoHandler(ShowNavStatusPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOMESSAGERECALL] = new NavigationBridge.GotoHandler(ShowMessageRecallPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOALTERNATE] = new NavigationBridge.GotoHandler(ShowAlternatePage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTONEARESTARPT] = new NavigationBridge.GotoHandler(ShowNearestAirportPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOFAILURES] = new NavigationBridge.GotoHandler(ShowFailuresPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOWEIGHT] = new NavigationBridge.GotoHandler(ShowWeightPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOTUNING] = new NavigationBridge.GotoHandler(ShowTuningPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOBITE] = new NavigationBridge.GotoHandler(ShowBitePage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOATC] = new NavigationBridge.GotoHandler(ShowAtcPage);
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOFMCCOMM] = new NavigationBridge.GotoHandler(ShowFmcCommPage);
            // A GotoCode value not listed above has no entry. Reading it with the dictionary
            // indexer would throw KeyNotFoundException, while TryGetValue would return false.
            gotoHandlers[NavigationBridge.GotoConstants.GotoCode.GOTOVNAV] = new NavigationBridge.GotoHandler(ShowVnavPage);
        }

        /// <summary>
        /// Both this parser and ParseProcedure return LegInfo, so leg text and procedure text come
        /// out in the same shape. Each hands the text to its own delegate type under its own index.
        /// </summary>
        private static NavigationBridge.LegInfo ParseLeg(string text)
        {
            return ((NavigationBridge.LegParser)Module1.Invoke.Invoke(64)).Invoke(text);
        }

        private static NavigationBridge.LegInfo ParseProcedure(string text)
        {
            return ((NavigationBridge.ProcedureParser)Module1.Invoke.Invoke(65)).Invoke(text);
        }

        /// <summary>
        /// The delegate must assign both out parameters before it returns. Because they are
        /// double?, either bound can come back with no value, so callers should check HasValue
        /// before reading it.
        /// </summary>
        private static void ReadLimits(string text, out double? lower, out double? upper)
        {
            ((NavigationBridge.LimitsReader)Module1.Invoke.Invoke(66)).Invoke(text, out lower, out upper);
        }

        /// <summary>
        /// DescribeSegment and FormatSegment take the same RouteSegment, but each uses its own
        /// delegate type and index, so the two can return different strings for one segment.
        /// </summary>
        public static string DescribeSegment(NavigationBridge.RouteSegment segment)
        {
            return ((NavigationBridge.SegmentDescriber)Module1.Invoke.Invoke(67)).Invoke(segment);
        }

        public static string FormatSegment(NavigationBridge.RouteSegment segment)
        {
            return ((NavigationBridge.SegmentFormatter)Module1.Invoke.Invoke(68)).Invoke(segment);
        }

        /// <summary>
        /// exact is passed first, ahead of ident and region, which matches the order the
        /// WaypointResolver delegate expects. The LegInfo it returns is the same shape the two
        /// parsers above produce.
        /// </summary>
        private static NavigationBridge.LegInfo ResolveWaypoint(bool exact, string ident, string region)
        {
            return ((NavigationBridge.WaypointResolver)Module1.Invoke.Invoke(69)).Invoke(exact, ident, region);
        }

    }
}
