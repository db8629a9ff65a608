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
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The remote hardware host: a switch the hardware connector reports over the link reaches the
        /// server's hardware layer.
        /// </summary>
        [Fact]
        public void HardwareHostService_PassesRemoteInputsToTheHardwareLayer()
        {
            string url = "net.tcp://127.0.0.1:" + FreePort() + "/RemoteHardware";
            HardwareHostService.Bridge = Hal.instance;
            var got = new AutoResetEvent(false);
            string seen = null;
            Hal.inputDelegate onInput = (address, on) => { seen = address.serial + "=" + on; got.Set(); };
            Hal.instance.inputEventHandler += onInput;
            var host = new ServiceHost(typeof(HardwareHostService));
            host.AddServiceEndpoint(typeof(IRemoteHardwareHost), new NetTcpBinding(SecurityMode.None), url);
            host.Open();
            var connector = (RemoteHardwareForm)FormatterServices.GetUninitializedObject(typeof(RemoteHardwareForm));
            var factory = new DuplexChannelFactory<IRemoteHardwareHost>(connector, new NetTcpBinding(SecurityMode.None), new EndpointAddress(url));
            try
            {
                IRemoteHardwareHost link = factory.CreateChannel();
                Assert.True(link.subscribe());
                link.notifyInput(new HardwareAddress("TEST", "S1", 3), 1);
                Assert.True(got.WaitOne(5000));
                Assert.Equal("S1=1", seen);
            }
            finally
            {
                Hal.instance.inputEventHandler -= onInput;
                factory.Abort();
                host.Abort();
            }
        }
    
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
            string url = "net.tcp://127.0.0.1:" + FreePort() + "/Audio";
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
        /// The METAR downloader: a tick fetches the cycle files of the last hour and this one (a
        /// loopback server stands in for the weather service) and keeps each station's report.
        /// </summary>
        [Fact]
        public void MetarDownloader_KeepsTheReportsOfTheCycleFiles()
        {
            var server = new HttpListener();
            string prefix = "http://127.0.0.1:" + FreePort() + "/";
            server.Prefixes.Add(prefix);
            server.Start();
            var asked = new System.Collections.Concurrent.ConcurrentBag<string>();
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    try { context = server.GetContext(); } catch (HttpListenerException) { return; }
                    asked.Add(context.Request.Url.AbsolutePath);
                    byte[] body = System.Text.Encoding.ASCII.GetBytes("2026/12/14 05:20\nEDDF 140520Z 24008KT 9999 FEW030 04/01 Q1012\n\n");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            try
            {
                var metar = new MetarDownloader();
                typeof(MetarDownloader).GetField("_metarUrl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(metar, prefix + "{ZZ}Z.TXT");
                System.DateTime now = System.DateTime.UtcNow;
                metar.Tick();
                for (int i = 0; i < 100 && !metar.IsDownloaded; i++)
                    Thread.Sleep(100);
                Assert.True(metar.IsDownloaded);
                var reports = (System.Collections.Generic.Dictionary<string, string>)typeof(MetarDownloader).GetField("_metars", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(metar);
                Assert.Equal("EDDF 140520Z 24008KT 9999 FEW030 04/01 Q1012", reports["EDDF"]);
                Assert.Single(reports);
                Assert.Contains("/" + now.Hour.ToString("00") + "Z.TXT", asked);
                Assert.Contains("/" + now.AddHours(-1).Hour.ToString("00") + "Z.TXT", asked);
            }
            finally
            {
                server.Stop();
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
    }
}
