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
        public ICDUClient Client;

        public bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures)
        {
            Protocol = protocol;
            Role = role;
            Client = OperationContext.Current.GetCallbackChannel<ICDUClient>();
            commercialFeatures = false;
            Subscribed.Set();
            return true;
        }
    }

    public class Cdu003Tests
    {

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
        // protocol version and the CDU number; the server's callbacks come back to the CDU's
        // callback client: closing a web CDU takes its page off the window.
        [Fact]
        public void ServerLink_SubscribesAtTheSettingsAddressAndTakesTheServersCallbacks()
        {
            int port = Programs.FreePort();
            var server = new CduServerSide();
            var host = new ServiceHost(server);
            host.AddServiceEndpoint(typeof(ICduServerSide), new NetTcpBinding(System.ServiceModel.SecurityMode.None), "net.tcp://127.0.0.1:" + port + "/CDU");
            host.Open();
            // The window's constructor stops at the hidden settings load, so the link runs on
            // a form whose constructor did not run; it must never be finalized.
            var form = (CduForm)FormatterServices.GetUninitializedObject(typeof(CduForm));
            GC.SuppressFinalize(form);
            var webCdu = (MenuPanel)FormatterServices.GetUninitializedObject(typeof(MenuPanel));
            var pages = new System.Collections.Generic.List<MenuPanel> { webCdu };
            var pagesByIndex = new System.Collections.Generic.Dictionary<int, MenuPanel> { { 7, webCdu } };
            SetField(form, "pages", pages);
            SetField(form, "pagesByIndex", pagesByIndex);
            SetField(form, "settings", new ConnectionSettings { HostAddress = "127.0.0.1", PortNumber = port, Sequence = 1 });
            SetField(form, "callbackClient", new CduCallbackClient(pages));
            typeof(CduForm).GetProperty("Display").SetValue(null, form);
            form.isRunning = true;
            var worker = new Thread(() => typeof(CduForm).GetMethod("RunWorker", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null)) { IsBackground = true };
            worker.Start();
            try
            {
                Assert.True(server.Subscribed.Wait(20000));
                Assert.Equal(ProtocolData.cduVersion, server.Protocol);
                Assert.Equal(1, server.Role);
                server.Client.removeWebCDU(7);
                for (int i = 0; i < 200 && pagesByIndex.Count > 0; i++)
                {
                    Thread.Sleep(50);
                }
                Assert.Empty(pagesByIndex);
                Assert.Empty(pages);
            }
            finally
            {
                // The link stops before the host closes.
                form.isRunning = false;
                worker.Join();
                if (form.cduGlobal != null)
                {
                    ((ICommunicationObject)form.cduGlobal).Abort();
                }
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

        // Job 3: the terminal server turns the page markup into its XML: size and colour tags
        // become text elements, unknown tags leave their text at the parent's level.
        [Fact]
        public void TerminalServer_TurnsPageMarkupIntoTextElements()
        {
            var session = FormatterServices.GetUninitializedObject(typeof(TerminalSession));
            var build = typeof(TerminalSession).GetMethod("BuildNodes", BindingFlags.Instance | BindingFlags.NonPublic);
            var nodes = ((System.Collections.Generic.IEnumerable<System.Xml.Linq.XNode>)build.Invoke(session, new object[] { new CduPage.PathNode("[l]ab[cy]c[/cy][/l][x]d[/x]") })).ToList();
            Assert.Equal("<text size=\"large\"><![CDATA[AB]]><text color=\"cyan\"><![CDATA[C]]></text></text>", nodes[0].ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
            Assert.Equal("<![CDATA[D]]>", nodes[1].ToString());
        }

        // The FSUIPC offsets (Dispatch.cs): a string as long as its slot or longer is written
        // within the slot, so the bytes after it stay as they were.
        [Fact]
        public void FsuipcOffset_StringLongerThanItsSlot_StaysWithinTheSlot()
        {
            var offset = new FsuipcOffset<string>(new App.Naming.FsuipcConnection(), "test", 0x3000, 6, false) { Value = "ABCDEFGH" };
            var buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(16);
            try
            {
                for (int i = 0; i < 16; i++)
                    System.Runtime.InteropServices.Marshal.WriteByte(buffer, i, 0xFF);
                offset.WriteTo(buffer);
                Assert.Equal("ABCDEF", System.Runtime.InteropServices.Marshal.PtrToStringAnsi(buffer, 6));
                Assert.Equal(0xFF, System.Runtime.InteropServices.Marshal.ReadByte(buffer, 6));
                Assert.Equal(0xFF, System.Runtime.InteropServices.Marshal.ReadByte(buffer, 8));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
