using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using App.Naming;
using BeldaLor;
using Intercom.Core;
using NAudio.Wave;
using Xunit;

namespace Suite.Tests
{
    /// <summary>ZenreVio-Audio (006): one test a job, through the program's own classes.</summary>
    [Collection("006 audio client")]
    public class Audio006Tests
    {
        /// <summary>The audio server the client links to, on this machine's loopback at the settings' port.</summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class AudioServer : IAudioProvider, IUpdater
        {
            public readonly List<List<IntercomDescription>> Subscriptions = new List<List<IntercomDescription>>();
            public readonly Dictionary<string, byte[]> Starts = new Dictionary<string, byte[]>(), Loops = new Dictionary<string, byte[]>(), Stops = new Dictionary<string, byte[]>();
            public int LoopCalls;
            public IAudioReceiver Client;
            public IUpdaterCallback UpdateClient;
            public PackageEnum? Registered;

            public void guard() { }

            public void ApplyAudioState(string name, bool type, bool subscribed) { }

            public List<int> subscribe(List<IntercomDescription> endpoints)
            {
                Subscriptions.Add(endpoints);
                Client = OperationContext.Current.GetCallbackChannel<IAudioReceiver>();
                return endpoints.Select((e, i) => 100 + i).ToList();
            }

            public AudioData getAudio(string name) => new AudioData(name, true, false, false) { fadeRate = 5 };

            public AudioData[] getAudioDescription() => Loops.Keys.Select(n => new AudioData(n, true, false, n.StartsWith("Engine"))).ToArray();

            public byte[] getAudioContent(string name, int type, int offset, int count)
            {
                if (!(type == 0 ? Starts : type == 1 ? Loops : Stops).TryGetValue(name, out var data)) return null;
                if (type == 1) Interlocked.Increment(ref LoopCalls);
                return data.Skip(offset).Take(count).ToArray();
            }

            public void register(PackageEnum package, string release)
            {
                Registered = package;
                UpdateClient = OperationContext.Current.GetCallbackChannel<IUpdaterCallback>();
            }

            public ServiceHost Host(string path, Type contract, int port = 8082)
            {
                var host = new ServiceHost(this, new Uri("net.tcp://127.0.0.1:" + port + "/"));
                host.AddServiceEndpoint(contract, new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, path);
                host.Open();
                return host;
            }
        }

        private static string InScratch()
        {
            // The program has one window a process: the clip players of windows that earlier tests closed are dropped
            // (their grid rows are gone, and the new window's guard loop would update them).
            lock (ManagedAudioPlayer.ActiveChannels) ManagedAudioPlayer.ActiveChannels.Clear();
            var dir = Programs.Scratch();
            Environment.CurrentDirectory = dir;
            return dir;
        }

        private static void Pump(Func<bool> done, int timeoutMs = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Closes the window and lets its guard thread (a foreground thread) finish its last call into it; its update
        /// link is pointed away first, so no client reconnects while the test's server closes.
        /// </summary>
        private static void Close(AudioMainForm form)
        {
            Unlink(Field<UpdateReceiver>(form, "updateReceiver"));
            var guard = Field<Thread>(form, "guardThread");
            form.Close();
            Pump(() => !guard.IsAlive, 90000);
        }

        private static void Unlink(UpdateReceiver receiver)
        {
            receiver.GetType().GetField("_port", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(receiver, 1);
            Thread.Sleep(500);
        }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        private static void Handler(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(o, args);

        private static byte[] Wave(int bytes)
        {
            var ms = new MemoryStream();
            using (var w = new WaveFileWriter(new IgnoreDispose(ms), new WaveFormat(22050, 16, 1)))
                w.Write(Enumerable.Range(0, bytes).Select(i => (byte)i).ToArray(), 0, bytes);
            return ms.ToArray();
        }

        private class IgnoreDispose : Stream
        {
            private readonly Stream inner;
            public IgnoreDispose(Stream inner) { this.inner = inner; }
            public override bool CanRead => inner.CanRead;
            public override bool CanSeek => inner.CanSeek;
            public override bool CanWrite => inner.CanWrite;
            public override long Length => inner.Length;
            public override long Position { get => inner.Position; set => inner.Position = value; }
            public override void Flush() => inner.Flush();
            public override int Read(byte[] buffer, int offset, int count) => inner.Read(buffer, offset, count);
            public override long Seek(long offset, SeekOrigin origin) => inner.Seek(offset, origin);
            public override void SetLength(long value) => inner.SetLength(value);
            public override void Write(byte[] buffer, int offset, int count) => inner.Write(buffer, offset, count);
        }

        [Fact]
        public void Job1_Grid_ListsSeatsIntercomDevicesAndServerClips_AndSavesTheEnabledChoiceAndVolume()
        {
            InScratch();
            var server = new AudioServer();
            server.Loops["Engine Grid"] = Wave(1000);
            server.Loops["Chime Grid"] = Wave(1000);
            using (var host = server.Host("Audio", typeof(IAudioProvider)))
            {
                var form = new AudioMainForm();
                form.Show();
                try
                {
                    var grid = Field<DataGridView>(form, "dataGridView");
                    Pump(() => grid.Rows.Count == 3 + 11 + 2);
                    var names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["NameColumn"].Value).ToList();
                    Assert.Equal(new[] { "Captain NAV", "F/O NAV", "Observer NAV", "Captain Boom" }, names.Take(4));
                    Assert.Equal(new[] { "Chime Grid", "Engine Grid" }, names.Skip(14));
                    // The server's defaultOn clip starts enabled; the other is switched on with its checkbox.
                    Assert.Equal(true, grid.Rows[15].Cells["Enabled"].Value);
                    Handler(form, "dataGridView_CellClick", grid, new DataGridViewCellEventArgs(0, 14));
                    Assert.Equal(true, grid.Rows[14].Cells["Enabled"].Value);
                    // Its volume is typed into the grid.
                    grid.Rows[14].Cells[3].Value = "40";
                    Handler(form, "dataGridView_CellEndEdit", grid, new DataGridViewCellEventArgs(3, 14));
                    Assert.Equal(40, ManagedAudioPlayer.FindByName("Chime Grid").Volume);
                    var saved = XDocument.Load("config.xml").Descendants("audio").Single(a => (string)a.Attribute("name") == "Chime Grid");
                    Assert.Equal("true", (string)saved.Attribute("enabled"));
                    Assert.Equal("40", (string)saved.Attribute("volume"));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void Job2_ConfigXml_IsReadIntoTheDialogAndWrittenBack_KeepingTheOldFile()
        {
            InScratch();
            // The window (whose rows Save writes) starts before the file names another server, so it links to loopback only.
            using (var host = new AudioServer().Host("Audio", typeof(IAudioProvider)))
            {
            var form = new AudioMainForm();
            try
            {
                File.WriteAllText("config.xml", "<config><server name=\"127.0.0.2\"/><startMinimized value=\"false\"/>"
                    + "<audio name=\"Wind\" enabled=\"false\" volume=\"40\"/><intercomPlayback source=\"Cabin\" type=\"Speaker\"/></config>");
                var settings = Settings.Load();
                Assert.Equal("127.0.0.2", settings.ServerAddress);
                Assert.Equal(40, settings.GetVolume("Wind"));
                Assert.False(settings.IsEnabled("Wind"));
                Assert.Equal(100, settings.GetVolume("unknown"));

                var dialog = new ConfigForm(settings);
                Assert.Equal("127.0.0.2", dialog.hostnameTextBox.Text);
                Assert.Same(settings.IntercomPlaybacks[0], dialog.PlaybackRows[0]);
                dialog.hostnameTextBox.Text = "127.0.0.1";
                dialog.startMinimizedCheck.Checked = true;
                settings.LoadFromForm(dialog);
                settings.Save();
            }
            finally
            {
                Close(form);
            }
            }

            var reread = Settings.Load();
            Assert.Equal("127.0.0.1", reread.ServerAddress);
            Assert.True(reread.StartMinimized);
            Assert.Equal(IntercomPlaybackType.Speaker, reread.IntercomPlaybacks.Single().Type);
            Assert.Equal("Cabin", reread.IntercomPlaybacks.Single().Source);
            Assert.Contains("127.0.0.2", File.ReadAllText("config-old.xml"));
        }

        [Fact]
        public void Job3_ServerLink_SubscribesFetchesClipsInChunksAndObeysTheCallbacks()
        {
            InScratch();
            // The shutdown command the window starts is found first in its working folder: a script there notes its arguments.
            File.WriteAllText("config.xml", "<config><allowShutdown value=\"true\"/></config>");
            File.WriteAllText("shutdown", "#!/bin/sh\necho \"$@\" > shutdown.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x shutdown").WaitForExit();
            var server = new AudioServer();
            var clip = Wave(70000);
            server.Loops["Engine Link"] = clip;
            using (var host = server.Host("Audio", typeof(IAudioProvider)))
            {
                var form = new AudioMainForm();
                form.Show();
                try
                {
                    Pump(() => form.ServerConnected && ManagedAudioPlayer.FindByName("Engine Link")?.Source?.LoopData != null);
                    var player = ManagedAudioPlayer.FindByName("Engine Link");
                    Assert.Equal(clip, player.Source.LoopData);
                    Assert.Equal(5, player.Source.fadeRate);
                    Assert.Single(server.Subscriptions);
                    // The loop part came in two requests: 64 KiB and the rest.
                    Assert.Equal(2, server.LoopCalls);

                    server.Client.setMasterVolume(true, 0.5);
                    server.Client.setMute(true);
                    Pump(() => form.captainRows[0].MasterVolume == 0.5 && player.Volume == 0);
                    server.Client.setMute(false);
                    Pump(() => player.Volume == 100);
                    server.Client.setRadio(new BeaconDescriptor { channel = 7, radio = RadioIDEnum.NAV1 });
                    server.Client.shutdown();
                    Pump(() => File.Exists("shutdown.txt") && File.ReadAllText("shutdown.txt").Trim() == "/s /t 0");
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void Job3_ServerLink_RadioCallsStartTheSeatsIdentsAndIntercomClientsJoinAndLeave_AndALostLinkIsLinkedAgain()
        {
            InScratch();
            var server = new AudioServer();
            using (var host = server.Host("Audio", typeof(IAudioProvider)))
            {
                var form = new AudioMainForm();
                form.Show();
                try
                {
                    Pump(() => form.ServerConnected && server.Client != null);
                    // The F/O seat plays into an output the test reads: this machine has no DirectSound device.
                    form.captainRows[1] = new CaptainIntercomRow(1, "F/O NAV", new Settings(), new ReadingOutput());
                    server.Client.setRadio(new BeaconDescriptor { channel = 1, radio = RadioIDEnum.Marker, ident = "M", enabled = true, volume = 80, filterType = FilterTypeEnum.Data },
                        new BeaconDescriptor { channel = 1, radio = RadioIDEnum.NAV1, ident = "ED", enabled = true, volume = 50, reception = 60, filterType = FilterTypeEnum.Allcall },
                        new BeaconDescriptor { channel = 3, radio = RadioIDEnum.NAV2, ident = "XX", enabled = true });
                    var players = Field<Dictionary<RadioIDEnum, DataChannelBase>>(form.captainRows[1], "players");
                    Pump(() => players.Count == 2);
                    Assert.IsType<MarkerBeaconPatternProvider>(players[RadioIDEnum.Marker]);
                    Assert.IsType<MorsePatternProvider>(players[RadioIDEnum.NAV1]);
                    Assert.Equal("ed", players[RadioIDEnum.NAV1].SourceName);
                    Assert.Equal(80, players[RadioIDEnum.Marker].Volume);
                    Assert.True(players[RadioIDEnum.Marker].IsActive);
                    Assert.Empty(Field<Dictionary<RadioIDEnum, DataChannelBase>>(form.captainRows[0], "players"));
                    // Static and ident gains: the reception (priority) lowers the static and raises the ident; the Data
                    // filter quiets the static to a fifth, Allcall the ident.
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    (double, double) Gains(DataChannelBase p) => (Math.Round(((BufferedAudioChannel)typeof(AudioPlayerBase).GetField("DisplayChannel", flags).GetValue(p)).Volume, 3),
                        Math.Round(((DataStreamPlayer)typeof(DataChannelBase).GetField("writer", flags).GetValue(p)).Volume, 3));
                    Pump(() => Gains(players[RadioIDEnum.Marker]) == (0.16, 0.0) && Gains(players[RadioIDEnum.NAV1]) == (0.325, 0.06));

                    var devices = Field<System.Collections.Concurrent.ConcurrentDictionary<int, AudioPlayer>>(Field<IntercomStreamHub>(form, "intercomHub"), "_intercomToUdpTransceivers");
                    // Joins and leaves are called on the window as its callback dispatcher does: under mono the
                    // server's callback proxy throws on these operations, inherited from IIntercomClient.
                    form.NotifyNewClients(new List<IntercomDescription>
                    {
                        new IntercomDescription(41, 1, 48000, new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.Boom)),
                        new IntercomDescription(42, 1, 16000, new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.Mask)),
                    });
                    Pump(() => devices.Count == 2);
                    Assert.Equal(IntercomPosition.Observer, devices[42].Device.Position);
                    form.NotifyRemoveClients(new List<int> { 41 });
                    Pump(() => devices.Count == 1);
                    Assert.Equal(16000, devices[42].SampleRate);

                    // The link drops: the next guard call fails, and the loop links again (under mono the dead channel takes
                    // a minute to close) and subscribes anew.
                    var subscribed = server.Subscriptions.Count;
                    Field<ICommunicationObject>(form, "communicationObject").Abort();
                    Pump(() => server.Subscriptions.Count == subscribed + 1, 90000);
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>An output for the chain that plays nothing: the test reads what the chain gives it.</summary>
        private class ReadingOutput : ChannelConfig, IWavePlayer
        {
            public IWaveProvider Source;
            public void Init(IWaveProvider waveProvider) => Source = waveProvider;
            public IWavePlayer CreateReader() => this;
            public void Play() => PlaybackState = PlaybackState.Playing;
            public void Stop() => PlaybackState = PlaybackState.Stopped;
            public void Pause() => PlaybackState = PlaybackState.Paused;
            public float Volume { get; set; }
            public PlaybackState PlaybackState { get; private set; }
            public WaveFormat OutputWaveFormat => Source.WaveFormat;
            public event EventHandler<StoppedEventArgs> PlaybackStopped { add { } remove { } }
            public void Dispose() { }
        }

        private static byte[] Tone(short value, int samples)
        {
            var ms = new MemoryStream();
            using (var w = new WaveFileWriter(new IgnoreDispose(ms), new WaveFormat(22050, 16, 1)))
                for (int i = 0; i < samples; i++) w.WriteSample(value / 32768f);
            return ms.ToArray();
        }

        private static List<int> Levels(IWaveProvider source, int samples)
        {
            var buffer = new byte[samples * 2];
            int read = source.Read(buffer, 0, buffer.Length);
            var levels = new List<int>();
            for (int i = 0; i + 1 < read; i += 2) levels.Add((int)Math.Round(BitConverter.ToInt16(buffer, i) / 1000.0));
            return levels;
        }

        [Fact]
        public void Job4_Playback_ServerStartsTheClip_ItPlaysStartThenLoopsUntilReleasedThenTheStopPart()
        {
            InScratch();
            var server = new AudioServer();
            server.Starts["Engine Play"] = Tone(1000, 50);
            server.Loops["Engine Play"] = Tone(2000, 100);
            server.Stops["Engine Play"] = Tone(3000, 30);
            using (var host = server.Host("Audio", typeof(IAudioProvider)))
            {
                var form = new AudioMainForm();
                // The clips play into an output the test reads (set before the grid is made): this machine has no DirectSound device.
                var output = new ReadingOutput();
                typeof(AudioMainForm).GetField("audioOutput", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, output);
                form.Show();
                try
                {
                    Pump(() => form.ServerConnected && server.Client != null && ManagedAudioPlayer.FindByName("Engine Play")?.Source?.StopData != null);
                    var status = Field<DataGridView>(form, "dataGridView").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["NameColumn"].Value == "Engine Play").Cells["Status"];
                    server.Client.notifyAudio("Engine Play", true, false);
                    Pump(() => output.PlaybackState == PlaybackState.Playing);
                    Assert.Equal(Enumerable.Repeat(1, 50).Concat(Enumerable.Repeat(2, 250)), Levels(output.Source, 300));
                    Pump(() => (string)status.Value == "Enabled, Loaded, Playing");

                    // Released: the loop ends where it is and the stop part plays (the status shows the fade).
                    server.Client.notifyAudio("Engine Play", false, false);
                    Pump(() => (string)status.Value == "Enabled, Loaded, Playing, Fade");
                    Assert.Equal(Enumerable.Repeat(3, 30), Levels(output.Source, 100));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void Job4_NavaidTones_MorseIdentAndMarkerPatterns()
        {
            var output = new ReadingOutput();
            AudioMainForm.StaticSoundStream = typeof(AudioMainForm).Assembly.GetManifestResourceStream("RalteTec.static.wav");
            var row = new CaptainIntercomRow(0, "Captain NAV", new Settings(), output);
            var morse = new MorsePatternProvider(output, row);
            var marker = new MarkerBeaconPatternProvider(output, row);
            // E is a dot, D a dash and two dots: tones and gaps alternate, 360 ms between letters, 5 s after.
            Assert.Equal(new[] { 120, 360, 360, 120, 120, 120, 120, 5000 }, morse.GetIds("ED"));
            Assert.Equal(1020, morse.GetCount("ED"));
            Assert.Equal(new[] { 100, 150, 300, 150 }, marker.GetIds("m"));
            Assert.Equal(1300, marker.GetCount("m"));
            Assert.Equal(0, marker.GetCount("x"));
        }

        private static byte[] Receive(UdpClient client)
        {
            var received = client.ReceiveAsync();
            Assert.True(received.Wait(10000));
            return received.Result.Buffer;
        }

        private static void Set(object o, string name, object value) =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);

        [Fact]
        public void Job5_Intercom_CapturedSoundGoesResampledAndEncodedToTheRelayAndTheOtherSeatIsHeardAtThePanelVolume()
        {
            InScratch();
            // The captain's seat is this client's; the F/O boom is heard at 80 % of the captain's interphone volume.
            File.WriteAllText("config.xml", "<config><audio name=\"Captain NAV\" enabled=\"true\"/><audio name=\"F/O Boom\" enabled=\"true\" volume=\"80\"/></config>");
            var server = new AudioServer();
            using (var host = server.Host("Audio", typeof(IAudioProvider)))
            using (var relay = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var form = new AudioMainForm();
                form.Show();
                try
                {
                    Pump(() => form.ServerConnected && server.Client != null);
                    server.Client.setIntercom(new IntercomStateDescriptor { channel = 0, intEnabled = true, intVol = 50 });
                    server.Client.setIntercom(new IntercomStateDescriptor { channel = 1, IntercomOn = true });
                    // The window's intercom callbacks are called as its dispatcher does (mono's callback proxy throws on
                    // the operations inherited from IIntercomClient), the handshake off the window thread.
                    form.NotifyNewClients(new List<IntercomDescription> { new IntercomDescription(42, 1, 48000, new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.Boom)) });
                    System.Threading.Tasks.Task.Run(() => form.BeginHandshake(7, ((IPEndPoint)relay.Client.LocalEndPoint).Port)).Wait();
                    Assert.Equal(BitConverter.GetBytes(7), Receive(relay));

                    // A 44.1 kHz microphone hands over 60 ms of sound (capturing is a device: the recorder is given the
                    // state its Initialize derives from the device's format).
                    var recorder = (AudioRecorder)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AudioRecorder));
                    Set(recorder, "needsConversion", true);
                    Set(recorder, "resampler", new Resampler(1, 44100, 48000, 10));
                    Set(recorder, "encoder", new OpusEncoder(48000, 1, OpusApplication.VoIP) { Bitrate = 32000 });
                    Set(recorder, "frameSize", 1920);
                    Set(recorder, "frameBuffer", new byte[1920]);
                    Set(recorder, "encodedBuffer", new byte[OpusEncoder.MaxPacketSize]);
                    recorder.Sink = Field<IntercomStreamHub>(form, "intercomHub");
                    recorder.SinkIndex = 7;
                    var tone = Enumerable.Range(0, 2646).SelectMany(i => BitConverter.GetBytes((short)(Math.Sin(i * 2 * Math.PI * 440 / 44100) * 10000))).ToArray();
                    Handler(recorder, "OnDataAvailable", null, new WaveInEventArgs(tone, tone.Length));
                    var frame = relay.ReceiveAsync();
                    Assert.True(frame.Wait(10000));
                    Assert.Equal(BitConverter.GetBytes(7), frame.Result.Buffer.Take(4));
                    Assert.True(frame.Result.Buffer.Length > 5);

                    // The relay hands the packet on as the F/O boom's: it is decoded and played at 80 % of 50.
                    var back = BitConverter.GetBytes(42).Concat(frame.Result.Buffer.Skip(4)).ToArray();
                    relay.Send(back, back.Length, frame.Result.RemoteEndPoint);
                    var player = Field<System.Collections.Concurrent.ConcurrentDictionary<int, AudioPlayer>>(Field<IntercomStreamHub>(form, "intercomHub"), "_intercomToUdpTransceivers")[42];
                    Pump(() => player.Volume == 40 && Field<byte[]>(player, "buffer").Any(b => b != 0));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void Job5_Intercom_ClosingTheHubLetsGoOfItsRelaySocket()
        {
            using (var relay = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var hub = new IntercomStreamHub(null, new List<AudioSource>());
                hub.StartAsync("127.0.0.1", ((IPEndPoint)relay.Client.LocalEndPoint).Port, 7).Wait();
                var handshake = relay.ReceiveAsync();
                Assert.True(handshake.Wait(10000));
                // Closed as a restart of the intercom (new settings) closes it: its socket is let go, the port is free again.
                hub.Close();
                using (var probe = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp) { ExclusiveAddressUse = true })
                    probe.Bind(new IPEndPoint(IPAddress.Any, handshake.Result.RemoteEndPoint.Port));
            }
        }

        [Fact]
        public void Job6_Update_RegistersWritesUpdaterAndPackageAndStartsTheUpdater()
        {
            var dir = InScratch();
            var updaterSource = Path.Combine(Programs.Scratch(), "updater.exe");
            Programs.Compile(updaterSource, "System.IO.File.WriteAllText(\"ran.txt\", args[0]);");
            var server = new AudioServer();
            int port = Programs.FreePort();
            using (var host = server.Host("Updater", typeof(IUpdater), port))
            {
                var receiver = new UpdateReceiver(PackageEnum.GalbeRiaAudio, "127.0.0.1", port, ObdeTro.ProtocolData.version);
                Pump(() => server.UpdateClient != null);
                Assert.Equal(PackageEnum.GalbeRiaAudio, server.Registered);
                // update is request-reply; mono's net.tcp loses the callback's reply, so the call is not waited on.
                var updater = File.ReadAllBytes(updaterSource);
                System.Threading.Tasks.Task.Run(() => server.UpdateClient.update(updater, new byte[] { 80, 75, 5, 6 }));
                Pump(() => File.Exists(Path.Combine(dir, "ran.txt")));
                Unlink(receiver);
            }

            Assert.Equal(new byte[] { 80, 75, 5, 6 }, File.ReadAllBytes(Path.Combine(dir, "update.zip")));
            Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), File.ReadAllText(Path.Combine(dir, "ran.txt")));
            Assert.Contains("RalteTec", Field<Label>(new AboutForm(PackageEnum.GalbeRiaAudio, ObdeTro.ProtocolData.version), "content").Text);
        }

        /// <summary>The SDK service: its first data ref registration fails, the later ones are taken.</summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class SdkServer : GalveVio.ISDK
        {
            public int Registrations;

            public bool RegisterDataRef(string name, int channel, int interval)
            {
                if (Interlocked.Increment(ref Registrations) == 1) throw new FaultException("not ready");
                return true;
            }

            public void Subscribe() { }
            public void Subscribe(int version) { }
            public object ReadDataRef(string name) => throw new NotSupportedException();
            public bool WriteDataRef(int channel, object value) => throw new NotSupportedException();
            public GalveVio.DataRefDescription[] getAllDescriptions() => throw new NotSupportedException();
            public int createArmedFailure(string[] failure, GalveVio.FailureCondition failureCondition) => throw new NotSupportedException();
            public void resetArmedFailure(int p) { }
            public bool createTCASConflict(int distance, int verticalSeparation, int bearing) => throw new NotSupportedException();
            public bool createWindshear(bool earlyDetection, int passingAltitude) => throw new NotSupportedException();
            public bool setUnusualAttitude(float pitch, float roll) => throw new NotSupportedException();
            public void clearWindshear() { }
            public bool windshearArmed() => throw new NotSupportedException();
            public void setSDKPriorityMode(bool priority) { }
            public void subscribeWeather(string requestId, string station, bool periodic) { }
            public void unsubscribeWeather(string requestId) { }
            public void setWeather(GalveVio.Weather.Observation observation) { }
            public void setWeatherTheme(string weatherTheme) { }
            public void setWeatherDynamicUpdateRate(uint rate) { }
            public void createAiTraffic(GalveVio.RepositionData repositionData, string aircraftTitle = null) { }
            public void removeAiTraffic(uint id) { }
            public void removeAllCreatedAiTraffic() { }
            public GalveVio.LicensingInfo GetLicensingInfo() => throw new NotSupportedException();
        }

        [Fact]
        public void SdkLink_ADataRefWhoseRegistrationFailsOnANewChannelKeepsTheLinkDownUntilTheGuardRegistersItAgain()
        {
            var server = new SdkServer();
            var host = new ServiceHost(server, new Uri("net.tcp://127.0.0.1:8082/"));
            host.AddServiceEndpoint(typeof(GalveVio.ISDK), new NetTcpBinding(SecurityMode.None), "SDK");
            host.Open();
            var link = new SdkConnection();
            try
            {
                var dataRef = new App.Naming.DataRef("aircraft.altitude", link);
                Assert.Throws<SdkConnectionException>(() => link.Connect());
                Pump(() => link.IsConnected, 10000);
                Assert.Equal(2, server.Registrations);
                Assert.Equal(App.Naming.DataRefState.Subscribed, dataRef.State);
            }
            finally
            {
                link.Dispose();
                host.Abort();
            }
        }

        [Fact]
        public void SdkLink_AWriteThatCannotReachTheServiceFails()
        {
            var link = new SdkConnection();
            try
            {
                var dataRef = new App.Naming.DataRef("aircraft.altitude", link);
                Assert.Throws<SdkUnavailableException>(() => dataRef.Value = 1000.0);
            }
            finally
            {
                link.Dispose();
            }
        }

        [Fact]
        public void Job6_Watchdog_LogsWhenTheWindowThreadStalls()
        {
            bool Logged()
            {
                try { return File.ReadAllText("watchdog.txt").Contains("Detected delay of 50ms"); }
                catch (IOException) { return false; }
            }
            InScratch();
            using (var window = new Form())
            {
                window.Show();
                var watchdog = new Watchdog(50, 50);
                // The window's thread stays stalled until the watchdog has logged it (or 20 s pass).
                var end = DateTime.Now.AddSeconds(20);
                while (!Logged() && DateTime.Now < end)
                    Thread.Sleep(100);
                watchdog.Stop();
                Assert.True(Logged());
            }
        }
    }
}
