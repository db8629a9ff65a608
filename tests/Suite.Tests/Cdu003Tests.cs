using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Dispatch;
using ObdeTro;
using Xunit;

namespace Suite.Tests
{
    /// <summary>Test side of the server's CDU service: only the operation the CDU's link calls first.</summary>
    [ServiceContract(Name = "ICDUGlobal", SessionMode = SessionMode.Required, CallbackContract = typeof(ICDUClient))]
    public interface ICduServerSide
    {
        [OperationContract]
        bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CduServerSide : ICduServerSide
    {
        public readonly ManualResetEventSlim Subscribed = new ManualResetEventSlim();
        public int Protocol, Role;

        public bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures)
        {
            Protocol = protocol;
            Role = role;
            commercialFeatures = false;
            Subscribed.Set();
            return true;
        }
    }

    /// <summary>Test side of the server's update service: the registration the CDU sends at start.</summary>
    [ServiceContract(Name = "IUpdater", SessionMode = SessionMode.Required, CallbackContract = typeof(IUpdaterSideCallback))]
    public interface IUpdaterSide
    {
        [OperationContract]
        void register(string package, string release);
    }

    public interface IUpdaterSideCallback
    {
        [OperationContract]
        void update(byte[] updater, byte[] package);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class UpdaterSide : IUpdaterSide
    {
        public readonly ManualResetEventSlim Registered = new ManualResetEventSlim();
        public string Package, Release;

        public void register(string package, string release)
        {
            Package = package;
            Release = release;
            Registered.Set();
        }
    }

    public class Cdu003Tests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        private static void SetField(object o, string name, object value) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);

        // Job 1: the window builds its context menu and loads its fonts, then stops where the
        // settings are loaded: ConnectionSettings.CreateDefault is hidden.
        [Fact]
        public void CduWindow_BuildsMenuAndFonts_ThenStopsAtHiddenSettingsLoad()
        {
            var e = Assert.Throws<NotSupportedException>(() => new CduForm());
            Assert.Equal("hidden member 292", e.Message);
            using (CduForm form = CduForm.Display)
            {
                Assert.Equal(new[] { "Settings...", "Redraw", "Show FPS", "", "Exit" }, form.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                Assert.NotEmpty(form.fontCollection.Families);
            }
        }

        // Job 2: the server link subscribes at the address and port of the settings, with the CDU
        // protocol version and the CDU number.
        [Fact]
        public void ServerLink_SubscribesToTheCduServiceAtTheSettingsAddress()
        {
            int port = FreePort();
            var server = new CduServerSide();
            var host = new ServiceHost(server);
            host.AddServiceEndpoint(typeof(ICduServerSide), new NetTcpBinding(System.ServiceModel.SecurityMode.None), "net.tcp://127.0.0.1:" + port + "/CDU");
            host.Open();
            try
            {
                // The window's constructor stops at the hidden settings load, so the link runs on
                // a form whose constructor did not run; it must never be finalized.
                var form = (CduForm)FormatterServices.GetUninitializedObject(typeof(CduForm));
                GC.SuppressFinalize(form);
                SetField(form, "settings", new ConnectionSettings { HostAddress = "127.0.0.1", PortNumber = port, Sequence = 1 });
                SetField(form, "callbackClient", new CduCallbackClient(new System.Collections.Generic.List<MenuPanel>()));
                form.isRunning = true;
                var worker = new Thread(() => typeof(CduForm).GetMethod("RunWorker", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null)) { IsBackground = true };
                worker.Start();
                Assert.True(server.Subscribed.Wait(20000));
                form.isRunning = false;
                Assert.Equal(ProtocolData.cduVersion, server.Protocol);
                Assert.Equal(1, server.Role);
                Assert.NotNull(form.cduGlobal);
            }
            finally
            {
                host.Close();
            }
        }

        // Job 3: the terminal server and the second TCP link read the CDU's [tag] page markup.
        [Fact]
        public void PageMarkup_ParsesNestedTagsAndRejectsAWrongClosingTag()
        {
            var node = new CduPage.PathNode("ab[l]cd[g]e[/g][/l]f");
            Assert.Equal("AB", node.Prefix);
            var large = node.Children[0];
            Assert.Equal("L", large.Name);
            Assert.Equal("CD", large.Prefix);
            Assert.Equal("G", large.Children[0].Name);
            Assert.Equal("E", large.Children[0].Prefix);
            Assert.Equal("F", node.Children[1].Prefix);
            Assert.Equal(6, node.Length);
            Assert.Equal("Parse error", Assert.Throws<Exception>(() => new CduPage.PathNode("[l]x[/g]")).Message);
        }

        // Job 4: the update registration the window makes with the server's address from the
        // settings (CduForm builds it with PackageEnum.ValraTro and the release).
        [Fact]
        public void UpdateRegistration_RegistersTheCduPackageAndRelease()
        {
            int port = FreePort();
            var server = new UpdaterSide();
            var host = new ServiceHost(server);
            host.AddServiceEndpoint(typeof(IUpdaterSide), new NetTcpBinding(System.ServiceModel.SecurityMode.None), "net.tcp://127.0.0.1:" + port + "/Updater");
            host.Open();
            string cwd = Environment.CurrentDirectory;
            // The client clears update.zip and updater.exe from the working folder first.
            Environment.CurrentDirectory = Programs.Scratch();
            try
            {
                new App.Naming.UpdateReceiver(BeldaLor.PackageEnum.ValraTro, "127.0.0.1", port, ProtocolData.version);
                Assert.True(server.Registered.Wait(20000));
                Assert.Equal("ValraTro", server.Package);
                Assert.Equal(ProtocolData.release, server.Release);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                host.Close();
            }
        }
    }
}
