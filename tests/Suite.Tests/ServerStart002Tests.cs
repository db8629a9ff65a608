using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using App.Naming;
using BeldaLor;
using Log = BeldaLor.Log;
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
    public class ServerStart002Tests
    {
        /// <summary>
        /// ZenreVio-System's start (its main window, DiskSet) goes no further than the licence
        /// check: with no key it refuses, so no simulator link or service is opened, and the splash
        /// it showed closes. The window as it stands there shows the program's log.
        /// </summary>
        [Fact]
        public void Start_StopsAtTheLicenceCheck_AndTheWindowShowsTheLog()
        {
            Environment.CurrentDirectory = Programs.Bin;
            Assert.Throws<LicenseException>(() => new DiskSet());
            DiskSet window = DiskSet.instance;
            try
            {
                Assert.Empty(Application.OpenForms.OfType<ProjectHelper>());
                window.Show();
                DiskSet.loadHardware(new XElement("hardware"));
                var end = DateTime.Now.AddSeconds(10);
                while (!window.logBox.Items.Cast<string>().Any(line => line.Contains("ERROR ConfigList")) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Contains(window.logBox.Items.Cast<string>(), line => line.Contains("ERROR ConfigList"));
            }
            finally
            {
                window.Dispose();
            }
        }

        private static DiskSet Behind()
        {
            // The service starts its intercom relay, an endless async loop: made off the test thread, which xunit would wait on.
            System.Threading.Tasks.Task.Run(() => AudioService.Instance).Wait();
            var window = (DiskSet)FormatterServices.GetUninitializedObject(typeof(DiskSet));
            typeof(DiskSet).GetField("services", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, new List<ServiceHost>());
            return window;
        }

        /// <summary>
        /// The hardware connector (004) links to the remote hardware service the window opens, with
        /// its own connect, and a switch it reports reaches the server's hardware layer.
        /// </summary>
        [Fact]
        public void Services_HardwareConnectorReachesTheHardwareLayer()
        {
            int port = Programs.FreePort();
            DiskSet window = Behind();
            window.openServices("127.0.0.1", port);
            Assert.Equal("net.tcp://127.0.0.1:" + port + "/RemoteHardware", window.services[0].Description.Endpoints.Single().Address.Uri.ToString());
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
        /// The audio program (006) links to the audio service the window opens on its fixed port
        /// 8082, and its list shows the sound the server's audio element describes.
        /// </summary>
        [Fact]
        public void Services_AudioProgramListsTheServersSounds()
        {
            Environment.CurrentDirectory = Programs.Scratch();
            File.WriteAllBytes("chime.wav", new byte[100]);
            new AudioElement("Server chime", Path.GetFullPath("chime.wav"), true, null, true, 1);
            DiskSet window = Behind();
            int port = Programs.FreePort();
            // Under mono a port takes one host only, so the audio service is opened as openServices
            // opens each of them.
            typeof(DiskSet).GetMethod("host", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window, new object[] { AudioService.Instance, typeof(IAudioProvider), new Uri("net.tcp://127.0.0.1:" + port + "/"), "Audio" });
            Assert.Single(window.services);
            var form = new AudioMainForm();
            // Other classes' servers stood on the fixed port 8082 before: the window is pointed at this one's port.
            ((App.Naming.Settings)typeof(AudioMainForm).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Port = port;
            form.Show();
            try
            {
                var grid = (DataGridView)typeof(AudioMainForm).GetField("dataGridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var end = DateTime.Now.AddSeconds(30);
                while (!(form.ServerConnected && grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["NameColumn"].Value == "Server chime")) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(form.ServerConnected);
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["NameColumn"].Value == "Server chime");
            }
            finally
            {
                var guard = (Thread)typeof(AudioMainForm).GetField("guardThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                form.Close();
                var stop = DateTime.Now.AddSeconds(90);
                while (guard.IsAlive && DateTime.Now < stop)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                foreach (ServiceHost host in window.services)
                    host.Abort();
            }
        }

        /// <summary>
        /// The hardware modules: each configurator the program holds is taken from the cockpit setup
        /// by its name, and the names of those built so far (the joystick and FDS ones among them) are
        /// hidden strings, so they are logged and no driver starts.
        /// </summary>
        [Fact]
        public void Hardware_ConfiguratorsWithHiddenNamesAreLoggedAndStartNoDriver()
        {
            int logged = Log.entries.Count;
            DiskSet.loadHardware(new XElement("hardware"));
            Assert.Empty(Hal.instance.getActiveDrivers());
            Assert.Contains(Log.entries.Skip(logged), line => line.Contains("ConfigList"));
            Assert.Contains(Log.entries.Skip(logged), line => line.Contains("AssistantResolver"));
        }
    }
}
