using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using BeldaLor;
using CyvoTor;
using FlightSimInterop;
using Xunit;
using ZenreVio;

namespace Suite.Tests
{
    /// <summary>
    /// ZenreVio-System's start. Its window's constructor stops at the licence check, so the tests
    /// past it begin behind the check: with the window as it stands there.
    /// </summary>
    public class ServerStart015Tests
    {
        /// <summary>
        /// ZenreVio-System's start (its main window, DiskSet) goes no further than the licence
        /// check: with no key it refuses, so no simulator link or service is opened.
        /// </summary>
        [Fact]
        public void Start_StopsAtTheLicenceCheck()
        {
            Assert.Throws<LicenseException>(() => new DiskSet());
            DiskSet.instance.Dispose();
        }

        private static DiskSet Behind()
        {
            var window = (DiskSet)FormatterServices.GetUninitializedObject(typeof(DiskSet));
            typeof(DiskSet).GetField("services", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, new List<ServiceHost>());
            return window;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The hardware connector (004) links to the remote hardware service the window opens, with
        /// its own connect, and a switch it reports reaches the server's hardware layer.
        /// </summary>
        [Fact]
        public void Services_HardwareConnectorReachesTheHardwareLayer()
        {
            int port = FreePort();
            DiskSet window = Behind();
            window.openServices("127.0.0.1", port);
            var got = new AutoResetEvent(false);
            string seen = null;
            Hal.inputDelegate onInput = (address, on) => { seen = address.serial + ":" + address.port + "=" + on; got.Set(); };
            Hal.instance.inputEventHandler += onInput;
            var connector = (RemoteHardwareForm)FormatterServices.GetUninitializedObject(typeof(RemoteHardwareForm));
            typeof(RemoteHardwareForm).GetField("session", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(connector, new SessionFactory { ServerAddress = "127.0.0.1", Port = port });
            try
            {
                var connect = new Thread(() => typeof(RemoteHardwareForm).GetMethod("Connect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(connector, null));
                connect.Start();
                connect.Join();
                Assert.True((bool)typeof(RemoteHardwareForm).GetField("isConnected", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(connector));
                connector.notifyInput(new HardwareAddress("TEST", "S1", 3), 1);
                Assert.True(got.WaitOne(5000));
                Assert.Equal("S1:3=1", seen);
            }
            finally
            {
                Hal.instance.inputEventHandler -= onInput;
                ((ICommunicationObject)typeof(RemoteHardwareForm).GetField("remoteHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(connector))?.Abort();
                foreach (ServiceHost host in window.services)
                    host.Abort();
            }
        }

        /// <summary>
        /// The hardware modules: each configurator the program holds is taken from the cockpit setup
        /// by its name, and the names of those built so far (the joystick one among them) are hidden
        /// strings, so they are logged and no driver starts.
        /// </summary>
        [Fact]
        public void Hardware_ConfiguratorsWithHiddenNamesAreLoggedAndStartNoDriver()
        {
            int logged = Log.entries.Count;
            DiskSet.loadHardware(new XElement("hardware"));
            Assert.Empty(Hal.instance.getActiveDrivers());
            Assert.Contains(Log.entries.Skip(logged), line => line.Contains("ConfigList"));
        }
    }
}
