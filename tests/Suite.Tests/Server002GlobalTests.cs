using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using AlteLin;
using App.Naming;
using BeldaLor;
using CyvoTor;
using FlightSimInterop;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The global-namespace version of the server (002 root files, AlteLin and the small folders).</summary>
    public class Server002GlobalTests
    {

        /// <summary>
        /// The audio service at /Audio: the audio client reads the clips the server's audio elements
        /// describe, and their sound in chunks; a part with no file comes back as null.
        /// </summary>
        [Fact]
        public void AudioService_ServesTheAudioElementsToTheAudioClient()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
            new AudioElement("Test chime", file, true, null, true, 1);
            string url = "net.tcp://127.0.0.1:" + Programs.FreePort() + "/Audio";
            var host = new ServiceHost(AudioService.Instance);
            host.AddServiceEndpoint(typeof(IAudioProvider), new NetTcpBinding(SecurityMode.None), url);
            // Opened off this thread: the element's label gave it a WinForms context, which the service would wait on.
            Task.Run(() => host.Open()).Wait();
            var client = (AudioMainForm)FormatterServices.GetUninitializedObject(typeof(AudioMainForm));
            var factory = new DuplexChannelFactory<IAudioProvider>(client, new NetTcpBinding(SecurityMode.None), new EndpointAddress(url));
            try
            {
                IAudioProvider link = factory.CreateChannel();
                AudioData clip = link.getAudioDescription().Single(a => a.name == "Test chime");
                Assert.True(clip.continuous);
                Assert.True(clip.defaultOn);
                Assert.Equal(new byte[] { 10, 11, 12 }, link.getAudioContent("Test chime", 1, 10, 3));
                Assert.Equal(10, link.getAudioContent("Test chime", 1, 90, 64).Length);
                Assert.Null(link.getAudioContent("Test chime", 0, 0, 64));
            }
            finally
            {
                factory.Abort();
                host.Abort();
                File.Delete(file);
            }
        }
    
        /// <summary>
        /// The intercom relay: a seat's packet goes on to the seats that announced themselves, not
        /// back to its sender.
        /// </summary>
        [Fact]
        public void IntercomServer_RelaysASeatsPacketToTheOtherSeats()
        {
            int port;
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            // Off the test thread: xunit waits for every async void started on it, and the relay loop never ends.
            System.Threading.Tasks.Task.Run(() => new IntercomServer(port)).Wait();
            using (var first = new UdpClient("127.0.0.1", port))
            using (var second = new UdpClient("127.0.0.1", port))
            {
                second.Send(new byte[] { 7, 0, 0, 0 }, 4);
                Thread.Sleep(200);
                byte[] packet = { 7, 0, 0, 0, 1, 2, 3 };
                first.Send(packet, packet.Length);
                IPEndPoint from = null;
                Assert.True(second.Client.Poll(5000000, SelectMode.SelectRead));
                Assert.Equal(packet, second.Receive(ref from));
                Assert.False(first.Client.Poll(300000, SelectMode.SelectRead));
            }
        }

        /// <summary>
        /// The cockpit setup: the active setup named in cockpitsetup.xml gives its stored values (a
        /// variant item by its label); an item the setup does not store takes its default.
        /// </summary>
        [Fact]
        public void CockpitProfile_ReadsTheActiveSetupOfCockpitsetupXml()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cockpitsetup" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "cockpitsetup.xml"),
                "<cockpitsetups activesetup='Sim 2'><cockpitsetup name='Sim 1'><Orientation>Track up</Orientation></cockpitsetup>" +
                "<cockpitsetup name='Sim 2'><Orientation>Heading up</Orientation><AOA>1</AOA></cockpitsetup></cockpitsetups>");
            new SetupItem2("Orientation:Map", "orientation", "Display", ObdeTro.CockpitSetupItemsEnum.Orientation, 0, "Track up", "Heading up");
            new SetupItem2("AOA Indicator", "aoa", "Display", ObdeTro.CockpitSetupItemsEnum.AOA, 0);
            new SetupItem2("Course lines", "courselines", "Display", ObdeTro.CockpitSetupItemsEnum.CourseLines, 1);
            string before = System.Environment.CurrentDirectory;
            System.Environment.CurrentDirectory = folder;
            try
            {
                CockpitProfile profile = CockpitProfile.CreateDefault();
                Assert.Equal(1, profile.GetItemValue(ObdeTro.CockpitSetupItemsEnum.Orientation));
                Assert.Equal(1, profile.GetItemValue(ObdeTro.CockpitSetupItemsEnum.AOA));
                Assert.Equal(1, profile.GetItemValue(ObdeTro.CockpitSetupItemsEnum.CourseLines));
            }
            finally
            {
                System.Environment.CurrentDirectory = before;
            }
        }

        /// <summary>
        /// The web server's socket frames (RFC 6455): a browser's masked text frame is unmasked; a
        /// server frame of 200 bytes carries its length in the two extra bytes and reads back whole.
        /// </summary>
        [Fact]
        public void WebSocketFrame_ReadsMaskedFramesAndWritesExtendedLengths()
        {
            byte[] hello = { 0x81, 0x85, 0x37, 0xfa, 0x21, 0x3d, 0x7f, 0x9f, 0x4d, 0x51, 0x58 };
            var frame = new WebSocketFrame(new BinaryReader(new MemoryStream(hello)));
            Assert.True(frame.IsText);
            Assert.Equal("Hello", frame.GetPayloadText());

            var stream = new MemoryStream();
            new WebSocketFrame(new string('x', 200)).Write(new BinaryWriter(stream));
            byte[] written = stream.ToArray();
            Assert.Equal(new byte[] { 0x81, 126, 0, 200 }, written.Take(4).ToArray());
            Assert.Equal(new string('x', 200), new WebSocketFrame(new BinaryReader(new MemoryStream(written))).GetPayloadText());
        }

        /// <summary>
        /// The element framework: a change the instructor makes on a switch or an encoder reaches the
        /// system that owns it (the switch reports old and new position; a detented encoder reports
        /// each click, and its return to the centre is no step).
        /// </summary>
        [Fact]
        public void Elements_PassTheirChangesToTheirSystems()
        {
            var changes = new System.Collections.Generic.List<int[]>();
            var wiper = new MultiStateSwitch("Test wiper", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.WiperLeft), ElementCategory.Overhead, "Park", "Int", "Low", "High");
            wiper.StateChanged += (oldState, newState) => changes.Add(new[] { oldState, newState });
            ((System.Windows.Forms.ComboBox)wiper.GetControl()).SelectedIndex = 2;
            Assert.Equal(new[] { 0, 2 }, changes.Single());
            Assert.Equal(2, wiper.GetId());

            var steps = new System.Collections.Generic.List<int>();
            var heading = new EncoderElement("Test heading encoder", ElementCategory.Mcp, delta => steps.Add(delta)) { Detented = true };
            var knob = (System.Windows.Forms.NumericUpDown)heading.GetControl();
            knob.Value = 1;
            knob.Value = 0;
            knob.Value = -1;
            Assert.Equal(new[] { 1, -1 }, steps);
        }

        /// <summary>
        /// A switch made with a state callback (a panel key's handler) calls it on every change,
        /// with the old and the new position.
        /// </summary>
        [Fact]
        public void MultiStateSwitch_CallsItsStateCallback()
        {
            var changes = new System.Collections.Generic.List<int[]>();
            var key = new MultiStateSwitch("Test transfer key", ElementCategory.Overhead, (oldState, newState) => changes.Add(new[] { oldState, newState }), "Off", "Pushed");
            ((System.Windows.Forms.ComboBox)key.GetControl()).SelectedIndex = 1;
            Assert.Equal(new[] { 0, 1 }, changes.Single());
        }

        /// <summary>
        /// A system that listens to a gate before the gate's control is made still hears the gate
        /// change.
        /// </summary>
        [Fact]
        public void Gate_KeepsListenersThatSubscribedBeforeItsControl()
        {
            var gate = new GateElement("Test exit gate", ElementCategory.Overhead, null, null);
            int heard = 0;
            gate.StateChanged += () => heard++;
            gate.GetControl();
            gate.Refresh();
            gate.Apply();
            Assert.Equal(1, heard);
        }

        /// <summary>
        /// An encoder that is not detented reports its travel in thousandths since the last reading.
        /// </summary>
        [Fact]
        public void Encoder_ReportsContinuousTravelInThousandths()
        {
            var steps = new System.Collections.Generic.List<int>();
            var knob = (System.Windows.Forms.NumericUpDown)new EncoderElement("Test altitude encoder", ElementCategory.Mcp, delta => steps.Add(delta)).GetControl();
            knob.DecimalPlaces = 2;
            knob.Value = 0.25m;
            knob.Value = 0.5m;
            Assert.Equal(new[] { 250, 250 }, steps);
        }

        /// <summary>
        /// The instructor's failure options (the web page's arming form): the listed failure keys are
        /// trimmed and looked up, keys that name no failure are dropped, the limits are read, and the
        /// set is announced; a set that names no failure is not announced.
        /// </summary>
        [Fact]
        public void FailureSet_ArmsTheListedFailures()
        {
            NetworkElement.ResetRegistry();
            var pump = new NetworkElement("Test pump failure", FailDomainEnum.Fuel);
            var bus = new NetworkElement("Test bus failure", FailDomainEnum.Electric);
            var announced = new System.Collections.Generic.List<FailureSet>();
            FailureSet.FailureHandler handler = set => announced.Add(set);
            FailureSet.FailureAdded += handler;
            try
            {
                var armed = new FailureSet(new System.Collections.Generic.Dictionary<string, string> { { "failures", bus.Key + ", " + pump.Key + ",,f99" }, { "ias", "250" }, { "alt", "" } });
                Assert.Equal(new[] { bus, pump }, armed.Failures);
                Assert.Equal(250, armed.IasLimit);
                Assert.Null(armed.AltLimit);
                new FailureSet(new System.Collections.Generic.Dictionary<string, string> { { "failures", "f99" }, { "alt", "10000" } });
                Assert.Equal(new[] { armed }, announced);
            }
            finally
            {
                FailureSet.FailureAdded -= handler;
            }
        }

        /// <summary>
        /// A blue lamp gets a gate "... bright" that opens only while the lamp is bright (other colours
        /// get none unless asked); the gate's control shows the query's answer and the gate's state.
        /// </summary>
        [Fact]
        public void IndicatorLamp_BlueLampGetsABrightGate()
        {
            new IndicatorLamp("Test blue lamp", (BeldaLor.GlobalEntityId)null, ElementCategory.Overhead, () => CyvoTor.IndicatorState.OFF, BeldaLor.IndicatorColor.BLUE);
            new IndicatorLamp("Test yellow lamp", (BeldaLor.GlobalEntityId)null, ElementCategory.Overhead, () => CyvoTor.IndicatorState.OFF, BeldaLor.IndicatorColor.YELLOW);
            var gates = DeviceElement.GetAll().OfType<GateElement>().Select(g => g.Name).ToList();
            Assert.Contains("Test blue lamp bright", gates);
            Assert.DoesNotContain("Test yellow lamp bright", gates);

            var gate = DeviceElement.GetAll().OfType<GateElement>().Single(g => g.Name == "Test blue lamp bright");
            var box = ((System.Windows.Forms.Control)gate.GetControl()).Controls.OfType<System.Windows.Forms.CheckBox>().Single();
            Assert.False(box.Enabled);
            Assert.Equal("CLOSED", box.Text);
            gate.Refresh();
            gate.Apply();
            Assert.True(gate.IsOn());
            Assert.Equal("OPEN", box.Text);
        }

        /// <summary>The audio cue editor: with no cues its cue fields and Remove are off; with cues they are on and show the current cue.</summary>
        [Fact]
        public void FadeSettingsForm_EditsTheCuesWhenThereAreAny()
        {
            AudioCue.AllInstances.Clear();
            using (var empty = new FadeSettingsForm())
                Assert.False(((System.Windows.Forms.GroupBox)typeof(FadeSettingsForm).GetField("cueGroupBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(empty)).Enabled);
            AudioCue.AllInstances.Add(new AudioCue { File = "chime.wav", Name = "Chime" });
            try
            {
                using (var form = new FadeSettingsForm())
                {
                    form.Show();
                    Assert.True(((System.Windows.Forms.GroupBox)typeof(FadeSettingsForm).GetField("cueGroupBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Enabled);
                    Assert.Equal("chime.wav", ((System.Windows.Forms.TextBox)typeof(FadeSettingsForm).GetField("fileTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text);
                }
            }
            finally
            {
                AudioCue.AllInstances.Clear();
            }
        }

        /// <summary>The audio cues: a cue added in the editor with a file but no name is saved and reads back.</summary>
        [Fact]
        public void AudioCue_SavesACueWithoutAName()
        {
            AudioCue.AllInstances.Clear();
            AudioCue.AllInstances.Add(new AudioCue { File = "chime.wav" });
            try
            {
                AudioCue.LoadFromXml(AudioCue.CreateXml());
                Assert.Equal("chime.wav", AudioCue.AllInstances.Single().File);
            }
            finally
            {
                AudioCue.AllInstances.Clear();
            }
        }

        /// <summary>
        /// The web server's socket frames: text is UTF-8 both ways, and a pong (no payload) is
        /// written as its two header bytes.
        /// </summary>
        [Fact]
        public void WebSocketFrame_CarriesUtf8TextAndWritesControlFrames()
        {
            var stream = new MemoryStream();
            new WebSocketFrame("Z\u00fcrich 12\u00b0").Write(new BinaryWriter(stream));
            Assert.Equal(System.Text.Encoding.UTF8.GetBytes("Z\u00fcrich 12\u00b0"), stream.ToArray().Skip(2).ToArray());
            Assert.Equal("Z\u00fcrich 12\u00b0", new WebSocketFrame(new BinaryReader(new MemoryStream(stream.ToArray()))).GetPayloadText());

            stream = new MemoryStream();
            WebSocketFrame.CreateDefault().CreatePong().Write(new BinaryWriter(stream));
            Assert.Equal(new byte[] { 0x8A, 0 }, stream.ToArray());
        }

        /// <summary>The company routes: the shipped companyroutes.xml (beside the program) gives its route by name and route string.</summary>
        [Fact]
        public void Route_LoadsTheCompanyRoutesOfTheShippedFile()
        {
            string before = System.Environment.CurrentDirectory;
            System.Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Route).Assembly.Location);
            try
            {
                Route route = Route.LoadAll().Single();
                Assert.Equal("EXAMPLE1", route.Name);
                Assert.Equal("EDDF DCT EDDM", route.Label);
            }
            finally
            {
                System.Environment.CurrentDirectory = before;
            }
        }

        /// <summary>The airports: the shipped Database/airports.xml (beside the program) gives each airport by its ICAO code, with name and position.</summary>
        [Fact]
        public void Airport_ListsTheAirportsOfTheShippedFile()
        {
            string before = Airport.DataPath;
            Airport.SetDataPath(Path.Combine(Path.GetDirectoryName(typeof(Airport).Assembly.Location), "Database", "airports.xml"));
            Airport.ClearAirportCache();
            try
            {
                Airport airport = Airport.GetAllAirports().Single(a => a.Icao == "EDDF");
                Assert.Equal("Frankfurt Main", airport.Name);
                Assert.Equal(50.0333, airport.Latitude, 4);
            }
            finally
            {
                Airport.SetDataPath(before);
                Airport.ClearAirportCache();
            }
        }

        /// <summary>The shipped airports file reads the same on a machine whose locale writes a decimal comma.</summary>
        [Fact]
        public void Airport_ReadsTheShippedFileUnderACommaLocale()
        {
            string before = Airport.DataPath;
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Airport.SetDataPath(Path.Combine(Path.GetDirectoryName(typeof(Airport).Assembly.Location), "Database", "airports.xml"));
            Airport.ClearAirportCache();
            try
            {
                Airport airport = Airport.GetAllAirports().Single(a => a.Icao == "EDDF");
                Assert.Equal(50.0333, airport.Latitude, 4);
                Assert.Equal(8.5706, airport.Longitude, 4);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Airport.SetDataPath(before);
                Airport.ClearAirportCache();
            }
        }

        /// <summary>An airport listed without lat has no position: reading it throws.</summary>
        [Fact]
        public void Airport_WithoutLatHasNoPosition()
        {
            string path = Path.GetTempFileName(), before = Airport.DataPath;
            File.WriteAllText(path, "<airports><airport icao='ZZNP'><name>No position</name></airport></airports>");
            Airport.SetDataPath(path);
            Airport.ClearAirportCache();
            try
            {
                Airport airport = Airport.GetAllAirports().Single(a => a.Icao == "ZZNP");
                Assert.Throws<System.InvalidOperationException>(() => airport.Latitude);
            }
            finally
            {
                Airport.SetDataPath(before);
                Airport.ClearAirportCache();
            }
        }
    }
}
