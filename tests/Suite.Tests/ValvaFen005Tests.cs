using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;
using SlimDX.DirectInput;
using ValvaFen;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The FDS and joystick drivers (005) as 002 creates them. The interfaceIT library (USB boards) is
    /// absent here, so the FDS driver runs with its Ethernet modules only.
    /// </summary>
    public class ValvaFen005Tests
    {
        /// <summary>
        /// Device stand-in: an FDS Ethernet module on loopback. It answers discovery on UDP 30303 with its name
        /// and MAC, and on TCP 10346 announces one single-radio sub-board, then keeps the lines the driver sends.
        /// </summary>
        private class EthernetModuleStandIn
        {
            public readonly BlockingCollection<string> Received = new BlockingCollection<string>();
            private readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 30303));
            private readonly TcpListener tcp = new TcpListener(IPAddress.Loopback, 10346);
            private StreamWriter writer;

            public EthernetModuleStandIn()
            {
                tcp.Start();
                new Thread(() =>
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    while (true)
                    {
                        udp.Receive(ref from);
                        byte[] reply = Encoding.ASCII.GetBytes("FDS-ETH\n00AABBCCDDEE\n");
                        udp.Send(reply, reply.Length, from);
                    }
                }) { IsBackground = true }.Start();
                new Thread(() =>
                {
                    TcpClient client = tcp.AcceptTcpClient();
                    var reader = new StreamReader(client.GetStream());
                    writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                    writer.WriteLine("BOARD=0:5001");
                    string line;
                    try
                    {
                        while ((line = reader.ReadLine()) != null)
                            if (line != "")
                                Received.Add(line);
                    }
                    catch (IOException) { } // the test run ends
                }) { IsBackground = true }.Start();
            }

            public void Send(string line) { writer.WriteLine(line); }
        }

        private static readonly Lazy<FDS> Fds = new Lazy<FDS>(() =>
        {
            Module = new EthernetModuleStandIn();
            // As 002's AssistantResolver.createImplementor makes it; the configurator itself stops at its hidden strings.
            var fds = new FDS(Hal.instance, Config("GLA"), true);
            Until(fds, () => fds.buildHardwareList().Any());
            return fds;
        });
        private static EthernetModuleStandIn Module;

        private static XElement Config(string radio)
        {
            return new XElement("fds", new XAttribute("discovery", "127.0.0.1"),
                new XElement("device", new XAttribute("id", "00AABBCCDDEE-00"), new XElement("radio", radio)));
        }

        /// <summary>Runs the driver's cycle until the condition holds (10 s at most).</summary>
        private static void Until(FDS fds, Func<bool> condition)
        {
            bool done = condition();
            for (int i = 0; i < 200 && !done; i++)
            {
                fds.process();
                Thread.Sleep(50);
                done = condition();
            }
            Assert.True(done);
        }

        private static string NextLine(FDS fds)
        {
            string line = null;
            Until(fds, () => Module.Received.TryTake(out line));
            return line;
        }

        private static GlobalEntityId Id(GlobalEntityEnum e) { return new GlobalEntityId((int)e); }

        [Fact]
        public void EthernetModule_IsDiscoveredOnLoopback_ReportsItsInputs_AndTakesTheOutputs()
        {
            FDS fds = Fds.Value;
            Assert.Equal(new[] { "Single radio on port 0 of 00AABBCCDDEE-00" }, fds.buildHardwareList().ToArray());

            fds.updateConfig(Config("GLA"));
            Module.Send("B0=EN:1:W");
            Module.Send("B0=EN:1:W");
            Module.Send("B0=SW:1:ON");
            Until(fds, () => fds.getGlobalInput(Id(GlobalEntityEnum.GLA_RADIO_TFR)) == 1);
            Assert.Equal(2, fds.getGlobalInput(Id(GlobalEntityEnum.GLA_INNER_ENCODER)));
            Assert.Equal(0, fds.getGlobalInput(Id(GlobalEntityEnum.GLA_INNER_ENCODER)));

            fds.setGlobalOutput(Id(GlobalEntityEnum.GLA_RADIO_ACTIVE), 11850d);
            Assert.Equal("B0:7SEGMENT:1:118.50", NextLine(fds));
        }

        [Fact]
        public void RadioSetup_FollowsTheXmlConfig_AndItsSetupModeShowsTheRadioNumber_TheStatusTreeTellsTheUsbLibraryIsMissing()
        {
            FDS fds = Fds.Value;
            System.Windows.Forms.TreeNode status = fds.identification();
            Assert.Equal(new[] { "Error initializing FDS driver", "Failed to initialize driver, please install FDS interfaceIT software" },
                new[] { status.Text, status.Nodes[0].Text });
            fds.updateConfig(Config("GLB"));
            Assert.Equal("<radio id=\"GLB\" serial=\"00AABBCCDDEE-00\" type=\"Generic\" />", fds.getAdvancedConfigData().Single());
            fds.setGlobalOutput(Id(GlobalEntityEnum.GLB_RADIO_STDBY), 12100d);
            Assert.Equal("B0:7SEGMENT:7:121.00", NextLine(fds));

            fds.setAdvancedConfigData(new[] { "<radio serial=\"00AABBCCDDEE-00\" config=\"true\" radioId=\"3\" />" });
            Assert.Equal("B0:7SEGMENT:1:RADIO", NextLine(fds));
            Assert.Equal("B0:7SEGMENT:7:    3", NextLine(fds));
            fds.setGlobalOutput(Id(GlobalEntityEnum.GLB_RADIO_STDBY), 12200d);
            fds.setAdvancedConfigData(new[] { "<radio serial=\"00AABBCCDDEE-00\" config=\"false\" radioId=\"3\" />" });
            fds.setGlobalOutput(Id(GlobalEntityEnum.GLB_RADIO_ACTIVE), 12300d);
            Assert.Equal("B0:7SEGMENT:1:123.00", NextLine(fds));
        }

        [Fact]
        public void Joystick_ButtonsAndAxesAreReportedAsInputs()
        {
            var stick = new AttachedJoystick();
            stick.Instance.InstanceName = "Test stick";
            stick.Axes.Add(new DeviceObjectInstance { Name = "X Axis", Usage = 48 });
            stick.Axes.Add(new DeviceObjectInstance { Name = "Slider", Usage = 54 });
            stick.State.Buttons = new bool[4];
            stick.State.Sliders = new int[1];
            var inputs = new List<string>();
            Hal.inputDelegate onInput = (a, on) => inputs.Add(a.family + " " + a.port + " " + on);
            Hal.analogInputDelegate onAnalog = (a, r, v) => inputs.Add(a.port + "/" + r.port + " " + v);
            DirectInput.Attach(stick);
            Hal.instance.inputEventHandler += onInput;
            Hal.instance.analogInputEventHandler += onAnalog;
            try
            {
                var driver = (DirectInputLayer)new ZenreVio.ConfigList { enabled = true }.createImplementor(0);
                HardwareEntry entry = driver.getHardwareEntries().Single();
                string serial = stick.Instance.InstanceGuid.ToString();
                Assert.Equal(new object[] { "Test stick", serial, 4, 2 }, new object[] { entry.type, entry.serialID, entry.inputs, entry.analog });
                Assert.Equal(new[] { "X Axis", "X Axis reverse", "Slider", "Slider reverse" },
                    entry.portOptions[IOElementType.ANALOG].Select(o => o.name).ToArray());

                driver.process();
                stick.State.Buttons[2] = true;
                driver.process();
                Assert.Equal(new[] { "directinput 2 1" }, inputs.ToArray());
                Assert.True(driver.getInput(new HardwareAddress("directinput", serial, 2)));

                stick.State.X = 65535;
                Assert.Equal(100, driver.getAnalogInput(new HardwareAddress("directinput", serial, 0), 0, 100));
                Assert.Equal(0, driver.getAnalogInput(new HardwareAddress("directinput", serial, 256), 0, 100));
                Assert.Equal(0, driver.getAnalogInput(new HardwareAddress("directinput", serial, 1), 0, 100));

                inputs.Clear();
                IOElement.inConfig = true;
                driver.process();
                Assert.Equal(new[] { "0/256 1", "1/257 0" }, inputs.ToArray());
            }
            finally
            {
                IOElement.inConfig = false;
                Hal.instance.inputEventHandler -= onInput;
                Hal.instance.analogInputEventHandler -= onAnalog;
                DirectInput.Detach(stick);
            }
        }
    }
}
