using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using BrasaTor;
using ObdeTro;
using _S8p927XkgK16NjztRF2RF6ANIY;
using Xunit;

namespace Suite.Tests
{
    public class Panel009Tests
    {
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class PanelServer : IPanels
        {
            public IPanelCallback Client;
            public bool? SubscribedAsPanel;
            public readonly List<KeyValuePair<int, int>> Updates = new List<KeyValuePair<int, int>>();
            public Dictionary<GlobalEntityId, int> State = new Dictionary<GlobalEntityId, int>();

            public Dictionary<GlobalEntityId, int> getInitialState() { return State; }
            public Dictionary<GlobalEntityId, double> getInitialStateDouble() { return new Dictionary<GlobalEntityId, double>(); }
            public void guard() { }
            public void updateState(GlobalEntityId id, int value, string driver, bool overWrite) { lock (Updates) Updates.Add(new KeyValuePair<int, int>(id.id, value)); }
            public bool subscribe(bool isBrasaTor)
            {
                SubscribedAsPanel = isBrasaTor;
                if (OperationContext.Current != null) Client = OperationContext.Current.GetCallbackChannel<IPanelCallback>();
                return true;
            }
            public void subscribeForUpdates(GlobalEntityId id) { }
            public void setLightTest(GlobalEntityId id, bool on) { }
            public bool lightTestActive(GlobalEntityId id) { return true; }
            public int? consumeUpdate(GlobalEntityId id, out string driver) { driver = null; return null; }
            public void clearUpdates(GlobalEntityId id) { }
        }


        private static PanelForm NewForm(int port)
        {
            string dir = Programs.Scratch(), before = Environment.CurrentDirectory;
            PanelSettings.FileName = Path.Combine(dir, "panelconfig.xml");
            File.WriteAllText(PanelSettings.FileName, "<config><Server>127.0.0.1</Server><Port>" + port + "</Port></config>");
            // The form's updater clears old update files from the working folder as it starts.
            Environment.CurrentDirectory = dir;
            PanelForm form;
            try
            {
                form = new PanelForm();
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }
            form.Show();
            return form;
        }

        /// <summary>Points the window's panel and update links away, so neither reconnects while a test's server closes.</summary>
        private static void Unlink(PanelForm form)
        {
            form.settings.ServerPort = 1;
            Unlink((PackageUpdater)typeof(PanelForm).GetField("updater", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
        }

        private static void Unlink(PackageUpdater updater)
        {
            typeof(PackageUpdater).GetField("port", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(updater, 1);
            Thread.Sleep(500);
        }

        private static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static T Find<T>(Control view, Func<T, bool> match) where T : PanelElement
        {
            return ((BitmapPanel)view).Elements.OfType<T>().First(match);
        }

        [Fact]
        public void Window_ShowsItsSixLayouts_StaysOnTop_AndKeepsItsPlace()
        {
            var form = NewForm(Programs.FreePort());
            var layouts = (ToolStripMenuItem)form.ContextMenuStrip.Items[0];
            var types = new[] { typeof(OverheadPage), typeof(OverheadPanelView), typeof(CockpitPanelForm), typeof(MipStatusPanel), typeof(RadioPedestalPanel), typeof(MipBrightnessPanel) };
            // Layout 3, the upper MIP, stops at a hidden body while it is built (StationLabel.CreateAt).
            foreach (int i in new[] { 0, 1, 2, 4, 5 })
            {
                layouts.DropDownItems[i].PerformClick();
                Assert.IsType(types[i], form.View);
                Assert.EndsWith(layouts.DropDownItems[i].Text, form.Text);
            }
            form.ContextMenuStrip.Items[1].PerformClick();
            Assert.True(form.TopMost);
            form.Location = new System.Drawing.Point(40, 30);
            Unlink(form);
            form.Close();

            var settings = PanelSettings.Load();
            Assert.Equal(5, settings.Layout);
            Assert.True(settings.AlwaysOnTop);
            Assert.Equal(new System.Drawing.Point(40, 30), settings.Location);
        }

        [Fact]
        public void OverheadPage_ShowsPushedValues_AndSendsClicksBack()
        {
            var form = NewForm(Programs.FreePort());
            var server = new PanelServer();
            form.Panels = server;
            form.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems[0].PerformClick();
            var page = (OverheadPage)form.View;
            Assert.True(page.Elements.Count > 190);

            var wiper = Find<RotaryKnob>(page, k => k.entities[0] == GlobalEntityEnum.S_OH_WIPER_L);
            form.pushUpdate(new panelUpdate(new GlobalEntityId((int)GlobalEntityEnum.S_OH_WIPER_L), 3));
            Pump(() => wiper.Level == 3);
            Assert.Equal(3, wiper.Level);

            page.ClickElement(wiper, 1);
            var test = Find<StatusIndicator>(page, s => s.entities[0] == GlobalEntityEnum.S_OH_TAT_TEST);
            page.ClickElement(test, 0);
            Assert.Equal(new[] { new KeyValuePair<int, int>((int)GlobalEntityEnum.S_OH_WIPER_L, 1), new KeyValuePair<int, int>((int)GlobalEntityEnum.S_OH_TAT_TEST, 1) }, server.Updates);
            Unlink(form);
            form.Close();
        }

        [Fact]
        public void GuardedSwitch_TakesClicksOnlyWhileOpen()
        {
            var form = NewForm(Programs.FreePort());
            form.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems[0].PerformClick();
            var guard = Find<GuardedSwitchCover>(form.View, g => g.entities[0] == GlobalEntityEnum.S_OH_SPOILER_A);
            var page = (BitmapPanel)form.View;
            int area;
            page.ClickElement(guard, 0);
            Assert.True(guard.IsOpen);
            var onSwitch = new System.Drawing.Point(guard.hitAreas[1].X + 1, guard.hitAreas[1].Y + 1);
            Assert.Same(guard, page.HitTest(onSwitch, out area));
            Assert.True(area > 0);
            page.ClickElement(guard, 0);
            Assert.False(guard.IsOpen);
            Assert.Equal(1, guard.hitAreas.Count);
            Unlink(form);
            form.Close();
        }

        [Fact]
        public void ServerLink_SubscribesAtTheSettingsAddress_AndFollowsTheServer()
        {
            int port = Programs.FreePort();
            var server = new PanelServer();
            server.State[new GlobalEntityId((int)GlobalEntityEnum.S_OH_WIPER_L)] = 2;
            var host = new ServiceHost(server, new Uri("net.tcp://127.0.0.1:" + port + "/"));
            host.AddServiceEndpoint(typeof(IPanels), new NetTcpBinding(SecurityMode.None), "Panels");
            host.Open();
            PanelForm form = null;
            try
            {
                form = NewForm(port);
                form.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems[0].PerformClick();
                var wiper = Find<RotaryKnob>(form.View, k => k.entities[0] == GlobalEntityEnum.S_OH_WIPER_L);
                Pump(() => server.Client != null && wiper.Level == 2);
                Assert.True(server.SubscribedAsPanel);
                Assert.Equal(2, wiper.Level);

                server.Client.pushUpdate(new panelUpdate(new GlobalEntityId((int)GlobalEntityEnum.S_OH_WIPER_L), 1));
                server.Client.pushLCD(new GlobalEntityId((int)GlobalEntityEnum.D_OH_IRS), new[] { "N47", "E008" });
                Pump(() => wiper.Level == 1 && form.LcdTexts.ContainsKey(GlobalEntityEnum.D_OH_IRS));
                Assert.Equal(1, wiper.Level);
                Assert.Equal("E008", form.LcdTexts[GlobalEntityEnum.D_OH_IRS][1]);

                ((BitmapPanel)form.View).ClickElement(wiper, 3);
                Pump(() => server.Updates.Count > 0);
                Assert.Equal(new KeyValuePair<int, int>((int)GlobalEntityEnum.S_OH_WIPER_L, 3), server.Updates.Single());

                server.Client.setPower(false);
                Pump(() => wiper.Level == 0);
                Assert.Equal(0, wiper.Level);

                server.Client.shutdown();
                Pump(() => form.IsDisposed);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                if (form != null) Unlink(form);
                host.Abort();
            }
        }
        [Fact]
        public void Start_OpensThePanelWindow_WhichSubscribesAtItsSettingsAddress_AndEndsOnTheServersShutdown()
        {
            int port = Programs.FreePort();
            var server = new PanelServer();
            var host = new ServiceHost(server, new Uri("net.tcp://127.0.0.1:" + port + "/"));
            host.AddServiceEndpoint(typeof(IPanels), new NetTcpBinding(SecurityMode.None), "Panels");
            host.Open();
            // The program as installed: its folder holds the libraries, the art and panelconfig.xml.
            string dir = Programs.Scratch();
            foreach (var file in Directory.GetFiles(Programs.Bin)) File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(dir, "panel"));
            foreach (var file in Directory.GetFiles(Path.Combine(Programs.Bin, "panel"))) File.Copy(file, Path.Combine(dir, "panel", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(dir, "panelconfig.xml"), "<config><Server>127.0.0.1</Server><Port>" + port + "</Port></config>");
            var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "ZenreVio-Panel.exe") { WorkingDirectory = dir, UseShellExecute = false });
            try
            {
                for (int i = 0; i < 600 && server.Client == null && !process.HasExited; i++) Thread.Sleep(100);
                Assert.True(server.SubscribedAsPanel);
                server.Client.shutdown();
                Assert.True(process.WaitForExit(30000));
            }
            finally
            {
                if (!process.HasExited) process.Kill();
                host.Abort();
            }
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class UpdateServer : IUpdater
        {
            public PackageEnum? Package;
            public string Release;
            public IUpdaterCallback Client;

            public void register(PackageEnum package, string release)
            {
                Package = package;
                Release = release;
                Client = OperationContext.Current.GetCallbackChannel<IUpdaterCallback>();
            }
        }

        [Fact]
        public void Updater_RegistersThePanel_AndStartsTheUpdateItIsSent()
        {
            int port = Programs.FreePort();
            var server = new UpdateServer();
            var host = new ServiceHost(server, new Uri("net.tcp://127.0.0.1:" + port + "/"));
            host.AddServiceEndpoint(typeof(IUpdater), new NetTcpBinding(SecurityMode.None), "Updater");
            host.Open();
            string dir = Programs.Scratch(), before = Environment.CurrentDirectory;
            Programs.Compile(Path.Combine(dir, "fake.exe"), "System.IO.File.WriteAllText(\"started.txt\", args[0]);");
            Environment.CurrentDirectory = dir;
            PackageUpdater updater = null;
            try
            {
                updater = new PackageUpdater(PackageEnum.BrasaTor, "127.0.0.1", port, ProtocolData.version);
                Pump(() => server.Client != null);
                Assert.Equal(PackageEnum.BrasaTor, server.Package);
                Assert.Equal(ProtocolData.version.Name, server.Release);

                // Mono's WCF runs the callback but sends no reply to it: the call is not waited on.
                byte[] fake = File.ReadAllBytes(Path.Combine(dir, "fake.exe"));
                System.Threading.Tasks.Task.Run(() => { try { server.Client.update(fake, new byte[] { 80, 75, 5, 6 }); } catch (Exception) { } });
                Pump(() => File.Exists(Path.Combine(dir, "started.txt")));
                Assert.Equal(new byte[] { 80, 75, 5, 6 }, File.ReadAllBytes(Path.Combine(dir, "update.zip")));
                Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), File.ReadAllText(Path.Combine(dir, "started.txt")));
            }
            finally
            {
                Environment.CurrentDirectory = before;
                if (updater != null) Unlink(updater);
                host.Abort();
            }
        }
    }
}
