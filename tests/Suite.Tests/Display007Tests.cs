using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;
using Gauges;
using ObdeTro;
using Xunit;

namespace Suite.Tests
{
    /// <summary>ZenreVio-Display (007): the display window, the displays, the server link, crash log and updater.</summary>
    [Collection("DisplayForm")]
    public class Display007Tests
    {
        /// <summary>
        /// The display program as it starts: in a scratch folder holding its config.xml, with the
        /// server's display services on 127.0.0.1:8082 (DisplaySettings' port). One for the class,
        /// as the window's timers run for the life of the process.
        /// </summary>
        public sealed class Program : IDisposable
        {
            public readonly Server Server = new Server();
            public readonly DisplayForm Form;
            private readonly ServiceHost host;

            public Program()
            {
                Environment.CurrentDirectory = Programs.Scratch();
                File.WriteAllText("config.xml", "<config><server name='127.0.0.1'/><containers>" +
                    "<container name='Brake pressure'><x>0</x><y>0</y><width>200</width><height>200</height><enabled>true</enabled></container>" +
                    "<container name='Chrono 1'><x>10</x><y>220</y><width>200</width><height>200</height><enabled>true</enabled></container>" +
                    "</containers></config>");
                host = new ServiceHost(Server, new Uri("net.tcp://127.0.0.1:8082"));
                var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 512000 };
                host.AddServiceEndpoint(typeof(IAircraftDataSource), binding, "getAircraftDataSource");
                host.AddServiceEndpoint(typeof(IPanels), binding, "Panels");
                host.AddServiceEndpoint(typeof(IUpdater), binding, "Updater");
                host.Open();
                DisplayContainer.Containers.Clear();
                Form = new DisplayForm();
                Form.Show();
                Application.DoEvents();
            }

            public void Dispose()
            {
                // The window lives on with the test process: its link is pointed away before the
                // server goes, so its data loop stops polling.
                Form.Hide();
                Form.settings.Port = 1;
                Form.client.Configure(Form.settings);
                Thread.Sleep(500);
                host.Abort();
            }
        }

        [CollectionDefinition("DisplayForm")]
        public sealed class DisplayProgram : ICollectionFixture<Program> { }

        private readonly DisplayForm form;
        private readonly Server server;

        public Display007Tests(Program program)
        {
            form = program.Form;
            server = program.Server;
        }

        private static bool WaitFor(Func<bool> condition, int ms = 20000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
                if (condition()) return true;
            }
            return false;
        }

        /// <summary>A data frame: every array the given keys name, of 40 elements, with the values given (strings empty).</summary>
        internal static ObdeTro.RemoteData Frame(Dictionary<string, double[]> doubles, Dictionary<string, bool[]> bools = null, string[] strings = null, Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> words = null)
        {
            var d = doubles.ToDictionary(p => p.Key, p => { var a = new double[40]; p.Value.CopyTo(a, 0); return a; });
            var b = (bools ?? new Dictionary<string, bool[]>()).ToDictionary(p => p.Key, p => { var a = new bool[40]; p.Value.CopyTo(a, 0); return a; });
            var t = (strings ?? new string[0]).ToDictionary(k => k, k => Enumerable.Repeat("", 40).ToArray());
            return new ObdeTro.RemoteData(new int[20], d, b, t, new NavModeEnum[10], new[] { new EFIS(), new EFIS() }, words ?? new Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]>());
        }

        [Fact]
        public void DisplayWindow_AddsMovesAndRemovesDisplays_KeepsTheLayoutInConfigXml_AndGoesFullscreen()
        {
            var chrono = DisplayContainer.Containers.Single(c => c.Name == "Chrono 1");
            var pfd = DisplayContainer.Containers.Single(c => c.Name == "Captain PFD");
            Assert.Equal(new Rectangle(10, 220, 200, 200), chrono.Panel.Bounds);
            Assert.Null(pfd.Panel);

            pfd.OnMenuItemClick(pfd.MenuItem, EventArgs.Empty);
            Assert.True(pfd.MenuItem.Checked);
            Assert.True(DisplayForm.EditMode);
            pfd.Panel.Bounds = new Rectangle(300, 40, 250, 260);
            chrono.OnMenuItemClick(chrono.MenuItem, EventArgs.Empty);
            Assert.Null(chrono.Panel);
            form.SetEditMode(false);

            var saved = XDocument.Load("config.xml").Descendants("container").ToDictionary(e => (string)e.Attribute("name"));
            Assert.Equal(new[] { "300", "40", "250", "260", "true" }, new[] { "x", "y", "width", "height", "enabled" }.Select(n => saved["Captain PFD"].Element(n).Value));
            Assert.Equal("false", saved["Chrono 1"].Element("enabled").Value);
            Assert.Equal("10", saved["Chrono 1"].Element("x").Value);
            Assert.Equal("true", saved["Brake pressure"].Element("enabled").Value);

            form.FullscreenOption.Checked = true;
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            Assert.True(form.TopMost);
            form.FullscreenOption.Checked = false;
            Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
            Assert.Equal("false", XDocument.Load("config.xml").Root.Element("fullscreen").Attribute("value").Value);
        }

        [Fact]
        public void Displays_DrawFromTheDataTheyAreFed()
        {
            var panel = new CaptainSpeedPanel { Size = new Size(200, 200) };
            form.Controls.Add(panel);
            Func<double, Bitmap> draw = ias =>
            {
                panel.ApplyRemoteData(Frame(new Dictionary<string, double[]> { { "iasData", new[] { ias } }, { "mcp", new[] { 210.0 } }, { "speed", new double[4] }, { "maxSpeed", new[] { 340.0, 320 } } }), null, null, null);
                panel.PullInterpolatedValues();
                var bitmap = new Bitmap(200, 200);
                panel.View.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));
                return bitmap;
            };
            var slow = draw(120);
            Assert.Equal(120, panel.View.CurrentValue);
            var fast = draw(600);
            Assert.Equal(500, panel.View.CurrentValue);
            int differing = 0;
            for (int x = 0; x < 200; x++)
                for (int y = 0; y < 200; y++)
                    if (slow.GetPixel(x, y) != fast.GetPixel(x, y)) differing++;
            Assert.True(differing > 50, "the needle moved " + differing + " pixels");
            form.Controls.Remove(panel);
        }

        [Fact]
        public void Rmi_RaisesItsFlagsFromTheNavAndIrsStatus()
        {
            var rmi = new RadioMagneticIndicator { Size = new Size(200, 200) };
            form.Controls.Add(rmi);
            Func<bool, Bitmap> draw = aligned =>
            {
                rmi.ApplyRemoteData(Frame(new Dictionary<string, double[]> { { "heading", new[] { 30.0 } }, { "irsState", new[] { aligned ? 4.0 : 0 } }, { "nav1data", new[] { 0, 0, 270.0 } }, { "nav2data", new double[4] } },
                    new Dictionary<string, bool[]> { { "rmiSwitches", new[] { true, true } }, { "nav1status", new[] { true } }, { "nav2status", new bool[3] } }), null, null, null);
                rmi.PullInterpolatedValues();
                var bitmap = new Bitmap(200, 200);
                rmi.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 200));
                return bitmap;
            };
            draw(true);
            Assert.False(rmi.HeadingFlagShown);
            Assert.False(rmi.Nav1FlagShown);
            Assert.True(rmi.Nav2FlagShown);
            // With the IRS not aligned the heading flag shows (its art is a blank placeholder, so it is not looked for in the picture).
            draw(false);
            Assert.True(rmi.HeadingFlagShown);
            form.Controls.Remove(rmi);
        }

        [Fact]
        public void NavigationDisplay_DrawsTheRouteAndTrafficTheServerLinkHandsIt()
        {
            var leg = RouteItem.ItemTypeEnum.StraightPathTo;
            server.Route = new RouteData { runways = new MapRunway[0], actRoute = new[] { new RouteItem(leg, 47.45, -122.3), new RouteItem(leg, 47.6, -122.0), new RouteItem(leg, 47.3, -121.8) } };
            server.Traffic = new TCASData(TCASRAEnum.None, new TCASAircraft[0], new TCASAircraft[0], new[] { new TCASAircraft(47.48f, -122.24f, 5200, 500, 270, 250, 3) }, new TCASAircraft[0], false, false, false, false);
            var container = OpenCaptainNd();
            var nd = ((EfisPanel)container.Panel).NavDisplay;
            Func<Bitmap> draw = () => Draw(container);
            Assert.True(WaitFor(() => nd.Route != null && form.client.GetMapData(47.45, -122.3) != null), "route and map data came over the link");
            var fed = draw();
            server.Route = new RouteData { runways = new MapRunway[0], actRoute = new RouteItem[0] };
            server.Traffic = null;
            Assert.True(WaitFor(() => nd.Route.actRoute.Length == 0));
            var bare = draw();
            container.OnMenuItemClick(container.MenuItem, EventArgs.Empty);
            server.Route = null;
            Func<Color, bool> amber = c => c.ToArgb() == Palette.orange.ToArgb(), magenta = c => c.R > 120 && c.B > 120 && c.G < 80;
            Assert.True(Count(fed, amber) > Count(bare, amber) + 10, "the amber traffic target");
            Assert.True(Count(fed, magenta) > Count(bare, magenta) + 10, "the active route");
        }

        [Fact]
        public void NavigationDisplay_DrawsTheTerrainOfTheDemTheLinkFetchesForItsRange()
        {
            server.Route = new RouteData { runways = new MapRunway[0], actRoute = new RouteItem[0] };
            server.Terrain = true;
            var container = OpenCaptainNd();
            Func<Bitmap> draw = () => Draw(container);
            // Range 40 (the EFIS zoom) asks for three times the range, every second cell, doubled while detailed terrain is off.
            Assert.True(WaitFor(() => { lock (server.Calls) return server.Calls.Contains("dem 120 4"); }), string.Join(", ", server.Calls.Distinct()));
            var bare = draw();
            server.Dem = new DemData { data = Enumerable.Repeat((short)1500, 120 * 120).ToArray(), width = 120, height = 120, centerLat = 47.45, centerLon = -122.3, factor = 4 };
            double lat, lon;
            Assert.True(WaitFor(() => TerrainRenderer.Instance.TryGetCenter(40, true, out lat, out lon)));
            var fed = draw();
            container.OnMenuItemClick(container.MenuItem, EventArgs.Empty);
            server.Route = null;
            server.Terrain = false;
            server.Dem = null;
            Func<Color, bool> red = c => c.ToArgb() == Palette.red.ToArgb();
            // Ground 1500 m above the aircraft shows in the red of the highest band.
            Assert.True(Count(fed, red) > Count(bare, red) + 500, Count(fed, red) + " red pixels");
        }

        [Fact]
        public void NavigationDisplay_WithTheWaypointsShown_DrawsTheFixesAround()
        {
            server.Route = new RouteData { runways = new MapRunway[0], actRoute = new RouteItem[0] };
            var container = OpenCaptainNd();
            var nd = ((EfisPanel)container.Panel).NavDisplay;
            Assert.True(WaitFor(() => nd.Route != null && form.client.GetMapData(47.45, -122.3) != null), "route and map data came over the link");
            var bare = Draw(container);
            server.Waypoints = true;
            Assert.True(WaitFor(() => nd.Efis.mapOptions[2]));
            var shown = Draw(container);
            container.OnMenuItemClick(container.MenuItem, EventArgs.Empty);
            server.Route = null;
            server.Waypoints = false;
            Func<Color, bool> cyan = c => c.R < 80 && c.G > 120 && c.B > 120;
            Assert.True(Count(shown, cyan) > Count(bare, cyan) + 10, "the fix FIXA");
        }

        /// <summary>Shows the captain's ND alone at 300 x 300 (the PFD takes a frame with nav1status for a full data set, which the ND's frame is not).</summary>
        private DisplayContainer OpenCaptainNd()
        {
            var pfd = DisplayContainer.Containers.Single(c => c.Name == "Captain PFD");
            if (pfd.Panel != null)
                pfd.OnMenuItemClick(pfd.MenuItem, EventArgs.Empty);
            var container = DisplayContainer.Containers.Single(c => c.Name == "Captain ND");
            container.OnMenuItemClick(container.MenuItem, EventArgs.Empty);
            form.SetEditMode(false);
            container.Panel.Bounds = new Rectangle(0, 0, 300, 300);
            return container;
        }

        private static Bitmap Draw(DisplayContainer container)
        {
            WaitFor(() => false, 2500); // the smoothed position and heading settle
            var bitmap = new Bitmap(300, 300);
            ((EfisPanel)container.Panel).NavDisplay.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 300));
            return bitmap;
        }

        private static int Count(Bitmap bitmap, Func<Color, bool> colour)
        {
            int n = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (colour(bitmap.GetPixel(x, y))) n++;
            return n;
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        public sealed class Server : IAircraftDataSource, IPanels, IUpdater
        {
            public readonly List<string> Calls = new List<string>();
            public double Pressure = 1500;
            /// <summary>What every map layer gets: the window loads it once, for its first ND.</summary>
            public MapItem[] Map = { new MapItem(MapItem.MapItemType.VORDME, "SEA", 47.43, -122.31), new MapItem(MapItem.MapItemType.FIX, "FIXA", 47.5, -122.25) };
            public RouteData Route;
            public TCASData Traffic;
            public bool Terrain, Waypoints;
            public DemData Dem;
            public MapItem[] getMapData(MapDataEnum type, int offset) { return offset == 0 ? Map : new MapItem[0]; }
            public RouteData getRouteData() { return Route; }
            public Dictionary<CockpitSetupItemsEnum, int> getConfig(out int hash) { hash = 1; return new Dictionary<CockpitSetupItemsEnum, int>(); }
            public ObdeTro.RemoteData getPrimaryData(bool main, bool engine)
            {
                if (Route == null)
                    return Frame(new Dictionary<string, double[]> { { "brakePressure", new[] { Pressure } } });
                // With a route, what the captain's ND reads besides: position, an aligned IRS and its heading word, the traffic.
                var nan = new[] { double.NaN, double.NaN, double.NaN, double.NaN };
                var frame = Frame(new Dictionary<string, double[]> { { "brakePressure", new[] { Pressure } }, { "pos", new[] { 47.45, -122.3 } }, { "true pos", new[] { 47.45, -122.3 } },
                    { "heading", new[] { 120.0, 120 } }, { "heading1", new[] { 120.0 } }, { "irsState", new[] { 7.0, 7 } }, { "navSources", new double[0] }, { "mcp", new double[0] }, { "app1data", new double[0] },
                    { "speed", new[] { 250.0, 260, 250 } }, { "gps", nan }, { "irs", nan } },
                    new Dictionary<string, bool[]> { { "nav1status", new bool[0] }, { "nav2status", new bool[0] } }, new[] { "navid", "appSourceTypes", "approachStrings" },
                    new Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> { { Zentenor429.DataLabelsEnum.IR_HEADING, new[] { new Zentenor429.DataStruct(120, Zentenor429.DataFlags.NO), new Zentenor429.DataStruct(120, Zentenor429.DataFlags.NO) } } });
                frame.tcasData = Traffic;
                frame.getEfis()[0].mapOptions[6] = Terrain;
                frame.getEfis()[0].mapOptions[2] = Waypoints;
                return frame;
            }
            public bool subscribe(int protocol) { return true; }
            public DemData getDem(double lat, double lon, int nm, int factor) { lock (Calls) Calls.Add("dem " + nm + " " + factor); return Dem; }
            public BeldaLor.VerticalProfile getVerticalProfile(double lat, double lon, int nm) { return null; }
            public CloudReport getWeather() { return null; }
            public IndicatorDescriptor[] getIndicatorDescriptors() { return new IndicatorDescriptor[0]; }
            public Dictionary<GlobalEntityId, int> getInitialState() { return new Dictionary<GlobalEntityId, int> { { GlobalEntityId.fromId(422), 5 } }; }
            public Dictionary<GlobalEntityId, double> getInitialStateDouble() { return new Dictionary<GlobalEntityId, double>(); }
            public void guard() { }
            public void updateState(GlobalEntityId id, int value, string driver, bool overWrite) { lock (Calls) Calls.Add("update " + id.GetId() + "=" + value + " " + driver); }
            public bool subscribe(bool isBrasaTor) { return true; }
            public void subscribeForUpdates(GlobalEntityId id) { lock (Calls) Calls.Add("subscribe " + id.GetId()); }
            public void setLightTest(GlobalEntityId id, bool on) { }
            public bool lightTestActive(GlobalEntityId id) { return true; }
            public int? consumeUpdate(GlobalEntityId id, out string driver) { driver = null; return null; }
            public void clearUpdates(GlobalEntityId id) { }
            public void register(PackageEnum package, string release) { lock (Calls) Calls.Add("register " + package + " " + release); }
        }

        [Fact]
        public void ServerLink_FeedsTheDisplaysAndSendsCockpitInputs_AtTheSettingsAddress()
        {
            Assert.True(WaitFor(() => form.client.IsConnected), "connected to net.tcp://127.0.0.1:8082/getAircraftDataSource");
            var brake = (BrakePressureGauge)DisplayContainer.Containers.Single(c => c.Name == "Brake pressure").Panel;
            Assert.True(WaitFor(() => brake.BrakePressure == 1500), "primary data polled and fed");

            var lever = GlobalEntityId.fromId(422);
            Assert.True(WaitFor(() => form.client.GetPanelState(lever) == 5), "panel link gave the initial state");
            form.client.UpdatePanelState(lever, 1);
            Assert.True(WaitFor(() => { lock (server.Calls) return server.Calls.Contains("update 422=1 EldaVo"); }), string.Join(", ", server.Calls));
        }

        [Fact]
        public void CrashLog_RecordsExceptionsWithTheirInnerOnes_AndTheDisplayRegistersForUpdates()
        {
            Assert.True(WaitFor(() => { lock (server.Calls) return server.Calls.Contains("register " + PackageEnum.EldaVo + " " + ProtocolData.version.Name); }), string.Join(", ", server.Calls));

            Startup.LogException("getPrimaryData", new InvalidOperationException("outer", new TimeoutException("inner")));
            var log = File.ReadAllText("crashlog.txt");
            Assert.Contains("Source: getPrimaryData\nouter", log);
            Assert.Contains("Source: inner getPrimaryData\ninner", log);
        }

        [Fact]
        public void AoaDial_PointsAtTheTickOfItsValue()
        {
            var dial = new DialGauge(new PrimaryFlightDisplay(true)) { Size = new Size(120, 120), Value = 2 };
            var bitmap = new Bitmap(120, 120);
            dial.DrawToBitmap(bitmap, new Rectangle(0, 0, 120, 120));
            // Six ticks, 0 to 5, run clockwise from 225 degrees, 45 apart: 2 is up and to the right (315), here 30 px out from the centre.
            Assert.True(bitmap.GetPixel(81, 39).GetBrightness() > 0.9, "the pointer at tick 2");
        }

        [Fact]
        public void BrakeTemps_ShowEveryBrakeThatChanged()
        {
            var gauge = new BrakeTempGauge(new FlightControlsPanel()) { Size = new Size(400, 120) };
            gauge.CreateControl(); // the setter repaints through BeginInvoke
            gauge.BrakeTemps = new[] { 6.0, 6.0, 1.0, 1.0 };
            var bitmap = new Bitmap(400, 120);
            gauge.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 120));
            Func<int, int, int> orange = (left, right) => Enumerable.Range(left, right - left).Sum(x => Enumerable.Range(0, 120).Count(y => bitmap.GetPixel(x, y).ToArgb() == Palette.orange.ToArgb()));
            // Both left brakes are hot (5 or above), so both fill their bars orange.
            Assert.True(orange(0, 85) > 20, "brake 1");
            Assert.True(orange(85, 200) > 20, "brake 2");
        }

        [Fact]
        public void NavigationDisplay_TrafficStatus_ReportsTheUndrawnNoBearingIntruder_WithItsAltitudeAboveAsPlus()
        {
            var map = new MapRenderer(new EfisPanel(true, false).NavDisplay);
            var drawn = new TCASAircraft(1, 0, 5000, 0, 0, 250, 1.0f);
            var noBearing = new TCASAircraft(0, 0, 5500, 0, 0, 250, 3.0f, true);
            map.SetTcasData(new TCASData(TCASRAEnum.None, new TCASAircraft[0], new TCASAircraft[0], new TCASAircraft[0], new[] { drawn, noBearing }, false, false, false, false));
            using (var bitmap = new Bitmap(100, 100))
            using (var g = Graphics.FromImage(bitmap))
                Assert.Equal("RA 3.0 05", map.GetTcasTexts(g, 5000)[1]);
        }

        [Fact]
        public void RotaryKnob_DraggedToTheFirstStop_SendsIt()
        {
            var lever = GlobalEntityId.fromId(422);
            Assert.True(WaitFor(() => form.client.GetPanelState(lever) == 5), "the switch rests at position 5");
            var knob = new RotaryKnob2(50, 50, new Size(100, 100), (GlobalEntityEnum)422, 0, 30, 60, 90, 120, 150);
            knob.ResetPosition();
            // Five stops up, at 50 pixels a stop.
            knob.HandleInput(new CockpitPanelBase.PointerArgs { DeltaY = -250 });
            Assert.True(WaitFor(() => { lock (server.Calls) return server.Calls.Contains("update 422=0 EldaVo"); }, 5000), string.Join(", ", server.Calls));
        }

        [Fact]
        public void RotaryKnob_Green_DrawsItsIndicatorLineOverTheFixedKnob()
        {
            // A green knob, as the cockpit panel's three unbound ones: its face stays put and a gray line points at the value (here straight up).
            var knob = new Gauges.RotaryKnob(70, 70, 0f, 0f, 500, true, new Size(140, 140));
            using (var bitmap = new Bitmap(140, 140))
            {
                using (var g = Graphics.FromImage(bitmap))
                    knob.Paint(g);
                Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(70, 50).ToArgb());
            }
        }

        [Fact]
        public void ToggleSwitch_Lit_DrawsTheLitOverlay()
        {
            // Neither entity has a value yet, so the switch counts as lit.
            var toggle = new ToggleSwitch("A/P P/RST", GlobalEntityEnum.PFD_AP_PULLTAB_TRIG, GlobalEntityEnum.PFD_AP_DATA, GlobalEntityEnum.PFD_AP_TEXT, 0, 0, new Size(100, 100));
            var lit = (Bitmap)typeof(ToggleSwitch).GetField("backgroundImageLit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            using (var g = Graphics.FromImage(lit))
                g.Clear(Color.Lime);
            try
            {
                using (var bitmap = new Bitmap(100, 100))
                {
                    using (var g = Graphics.FromImage(bitmap))
                        toggle.Paint(g);
                    Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(48, 48).ToArgb());
                }
            }
            finally
            {
                using (var g = Graphics.FromImage(lit))
                    g.Clear(Color.Transparent);
            }
        }

        [Fact]
        public void CaptainPfd_InFlare_TakesTheDirectorBarsAway()
        {
            var pfd = new PrimaryFlightDisplay(true);
            pfd.CreateControl(); // the frame's minimums reach the UI thread through BeginInvoke
            // A full data set (nav1status) with the captain's director on, roll mode LNAV and pitch mode FLARE.
            var frame = Frame(new[] { "flapSpeed", "nav1data", "nav2data", "speed", "mcp", "maxSpeed", "alt", "irsState", "fd", "app1data", "scaleTypeCapt", "vspeeds" }.ToDictionary(k => k, k => new double[0]),
                new[] { "nav1status", "flightmodes", "aas", "warnings", "min", "DEU", "ILSCourseMismatch", "instrSwitch", "features" }.ToDictionary(k => k, k => new[] { k == "flightmodes" }),
                new[] { "afds", "approachStrings", "spdRefText" });
            frame.getNavModes()[1] = NavModeEnum.LNAV;
            frame.getNavModes()[2] = NavModeEnum.FLARE;
            pfd.ApplyRemoteData(frame, null, null, null);
            pfd.PullInterpolatedValues();
            Application.DoEvents();
            Assert.False(pfd.attitudeIndicator.ShowLocalizer);
            Assert.False(pfd.attitudeIndicator.ShowTrackBug);
        }

        [Fact]
        public void HeadingPanel_WithoutNavStatus_ShowsNoDme()
        {
            var panel = new HeadingPanel(true);
            panel.ApplyRemoteData(Frame(new Dictionary<string, double[]> { { "nav1data", new double[5] }, { "nav2data", new double[5] } }), null, null, null);
            panel.PullInterpolatedValues();
            Assert.Null(panel.View.Dme1Distance);
            Assert.Null(panel.View.Dme2Distance);
        }
    }
}
