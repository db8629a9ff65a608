using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CyvoTor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The server's FMS route pages: the HOLD page entries and the duplicate-ident selection.</summary>
    public class Fms002Tests
    {
        /// <summary>
        /// The HOLD page takes "course/turn" (only L or R), "EFC " as the outbound course whose reciprocal is
        /// flown inbound, and a leg time or a leg distance, each clearing the other and its auto flag.
        /// </summary>
        [Fact]
        public void HoldPage_TakesCourseTurnAndLegEntries()
        {
            var route = new ZenreVio.OptionsCollection(null, 1);
            route.ProcessDirectory.Add(Leg.fromLatLon(47.0, 8.0));
            route.ProcessDirectory.Add(Leg.fromLatLon(47.5, 8.5).toHolding(220));

            Assert.Equal("Invalid Input", route.CleanDockingPane("HOLD", "270/X", 0));
            Assert.Null(route.CleanDockingPane("HOLD", "270/L", 0));
            Leg hold = route.BuildStub(0, out bool _);
            Assert.Equal(270.0, hold.holding.inboundCourse);
            Assert.Equal(270f, hold.magneticCourse);
            Assert.False(hold.holding.isRightTurn);
            Assert.False(hold.holding.autoInbound);
            Assert.True(hold.holding.hasMod);

            Assert.Equal("Invalid Input", route.CleanDockingPane("EFC ", "east", 0));
            Assert.Null(route.CleanDockingPane("EFC ", "90", 0));
            Assert.Equal(270.0, route.BuildStub(0, out bool _).holding.inboundCourse);

            Assert.Null(route.CleanDockingPane("LEG", "2", 0));
            Assert.Equal(2f, hold.holding.legTime);
            Assert.False(hold.holding.autoLegTime);
            Assert.Null(route.CleanDockingPane("DIST", "6", 0));
            Assert.Equal(6.0, hold.holding.distance);
            Assert.Null(hold.holding.legTime);
        }

        /// <summary>
        /// An ident that several database waypoints share opens a selection page: the nearest first, each
        /// selected by its database id.
        /// </summary>
        [Fact]
        public void DuplicateIdent_ListsTheNearestFirstByDatabaseId()
        {
            var far = new Waypoint("ALPHA", 12, 40.0, 2.0, null, Waypoint.wpTypeEnum.wptGeneric);
            var near = new Waypoint("ALPHA", 11, 47.1, 8.1, null, Waypoint.wpTypeEnum.wptGeneric);

            string page = new ZenreVio.OptionsCollection(null, 1).ChangeStore("LEGS", "PLACE", "ALPHA", new[] { far, near }, 47.0, 8.0);

            Assert.StartsWith("No Waypoint: LEGS PLACE ALPHA", page);
            Assert.Contains("\na11/o", page);
            Assert.True(page.IndexOf("\na11/o") < page.IndexOf("\na12/o"));
        }

        /// <summary>
        /// The speed target in descent (DomainContext.CloneToolbox) follows the descent schedule: the default
        /// descent restriction of 240 kt below 10000 ft wins over the managed 280 kt on a leg at 5000 ft.
        /// </summary>
        [Fact]
        public void SpeedTarget_DescentTakesTheDescentRestriction()
        {
            // The climb schedule reads the take-off speeds through the aircraft: a speed reference
            // selector at AUTO, no speeds entered.
            var aircraft = (ZenreVio.PathTree)FormatterServices.GetUninitializedObject(typeof(ZenreVio.PathTree));
            var misc = (ZenreVio.ToolbarSet)FormatterServices.GetUninitializedObject(typeof(ZenreVio.ToolbarSet));
            misc.spdRefSwitch = (ZenreVio.IconEditor)FormatterServices.GetUninitializedObject(typeof(ZenreVio.IconEditor));
            typeof(ZenreVio.IconEditor).GetField("selector", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(misc.spdRefSwitch, new Switch("spd ref", null, BeldaLor.Domain.MIP, "AUTO", "V1"));
            typeof(ZenreVio.PathTree).GetProperty("misc").SetValue(aircraft, misc);
            var fms = (ZenreVio.DomainContext)FormatterServices.GetUninitializedObject(typeof(ZenreVio.DomainContext));
            typeof(ZenreVio.DomainContext).GetProperty("flightPhase").SetValue(fms, ObdeTro.FlightPhaseEnum.PHASE_DESCENT);
            fms.desMode = (ZenreVio.DomainContext.climbModeEnum)280;
            fms.defaultSpeedRestrictionDes = new[] { 240, 10000 };
            var plan = new ZenreVio.OptionsCollection.PluginEditor();
            plan.namesInitialized.Add(Leg.fromLatLon(47.0, 8.0));
            plan.namesInitialized.Add(Leg.fromLatLon(47.5, 8.5));
            plan.namesInitialized[1]._actAlt = 5000;
            var instance = typeof(BaseAircraft).GetField("_aircraft", BindingFlags.Static | BindingFlags.NonPublic);
            object before = instance.GetValue(null);
            instance.SetValue(null, aircraft);
            try
            {
                Assert.Equal(240, fms.CloneToolbox(1, plan)[0]);
            }
            finally
            {
                instance.SetValue(null, before);
            }
        }

        /// <summary>
        /// A Fahrenheit temperature deviation on PERF INIT (DomainContext.NavigateMethod) is checked as the
        /// deviation it stores: +18 F at a standard -4 C is 6 C, inside a 0..20 C limit.
        /// </summary>
        [Fact]
        public void PerfInit_FahrenheitDeviationIsCheckedAsADeviation()
        {
            var fms = (ZenreVio.DomainContext)FormatterServices.GetUninitializedObject(typeof(ZenreVio.DomainContext));
            var perfInit = new ZenreVio.MenuItemTree[2];
            perfInit[1].dataAvailable = 10000;
            typeof(ZenreVio.DomainContext).GetField("perfInit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fms, perfInit);
            var limits = typeof(ZenreVio.PackageDictionary).GetField("uriInitialized", BindingFlags.Static | BindingFlags.NonPublic);
            object before = limits.GetValue(null);
            limits.SetValue(null, new[] { new[] { 0.0 }, new[] { 20.0 } });
            try
            {
                Assert.True(fms.NavigateMethod(18));
                Assert.Equal(10, perfInit[1].parentNames);
            }
            finally
            {
                limits.SetValue(null, before);
            }
        }

        /// <summary>
        /// The CDU's UTC clock texts (FunctionService) show the whole time of the aircraft's clock: hour,
        /// minute and second ("UTC 14.32.45"), and hour, minute and tenths with month and day ("UTC 1432.7  3/7").
        /// </summary>
        [Fact]
        public void UtcClock_ShowsHourMinuteAndSecond()
        {
            // Setup item Time at 0: the aircraft's clock is the local wall clock.
            var options = FormatterServices.GetUninitializedObject(typeof(ZenreVio.OptionsOptions));
            typeof(ZenreVio.OptionsOptions).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(options, ZenreVio.SetupProfile.BatchBuildStub("no such profile"));
            var optionsInstance = typeof(ZenreVio.OptionsOptions).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
            var instance = typeof(BaseAircraft).GetField("_aircraft", BindingFlags.Static | BindingFlags.NonPublic);
            object optionsBefore = optionsInstance.GetValue(null), before = instance.GetValue(null);
            optionsInstance.SetValue(null, options);
            instance.SetValue(null, FormatterServices.GetUninitializedObject(typeof(ZenreVio.PathTree)));
            try
            {
                var cdu = (ZenreVio.FunctionService)FormatterServices.GetUninitializedObject(typeof(ZenreVio.FunctionService));
                System.DateTime start = System.DateTime.Now;
                string clock = cdu.NavigateWindow(), clockAndDate = cdu.IncreaseDirectory();
                System.DateTime end = System.DateTime.Now;
                Assert.Contains(clock, new[] { start, end }.Select(t => string.Format("UTC {0:00}.{1:00}.{2:00}", t.Hour, t.Minute, t.Second)));
                Assert.Contains(clockAndDate, new[] { start, end }.Select(t => string.Format("UTC {0:00}{1:00}.{2}  {3}/{4}", t.Hour, t.Minute, t.Second / 6, t.Month, t.Day)));
            }
            finally
            {
                optionsInstance.SetValue(null, optionsBefore);
                instance.SetValue(null, before);
            }
        }
    }
}
