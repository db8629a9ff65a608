using System;
using System.Collections.Generic;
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
using BeldaLor;
using CyvoTor;
using FlightSimInterop;
using ObdeTro;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The hardware connector (004). Its window's constructor stops at the hidden logger before its
    /// licence check, so the tests begin behind both: with the window's state as the constructor
    /// leaves it after the check (session, driver table, entity groups).
    /// </summary>
    public class HardwareConnector004Tests
    {
        /// <summary>A driver on a stand-in device: its switch, axis and encoder are set by the test.</summary>
        private class TestDriver : INormalHardwareImplementor, IGlobalHardwareImplementor, IIndicatorFinder, IRemoteHardwareDriver
        {
            public readonly HardwareAddress Switch = new HardwareAddress("TEST", "S1", 3, null, null, null);
            public readonly Dictionary<HardwareAddress, object> Outputs = new Dictionary<HardwareAddress, object>();
            public readonly Dictionary<GlobalEntityEnum, object> GlobalOutputs = new Dictionary<GlobalEntityEnum, object>();
            public readonly Dictionary<GlobalEntityEnum, int?> GlobalInputs = new Dictionary<GlobalEntityEnum, int?>();
            public bool SwitchOn, Closed;
            public XElement Config;
            public string[] Advanced = { "a=1" };

            public TreeNode identification() { return new TreeNode("Test driver"); }
            public IEnumerable<string> buildHardwareList() { return new[] { "Test board S1" }; }
            public bool hardwareReady() { return true; }
            public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities) { }
            public void setDimMode(bool mode) { }
            public void setPowerEnable(HardwareAddress address, bool power, bool backLight) { }
            public void setLightTest(bool test) { }
            public void close() { Closed = true; }
            public void fastProcess() { }
            public void process() { }
            public IEnumerable<HardwareEntry> getHardwareEntries() { return new[] { new HardwareEntry("Test board", "TEST", "S1", 8, 8, false, false, false, 0, 0) }; }
            public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping) { }
            public bool? getInput(HardwareAddress address) { return address.serial == Switch.serial && address.port == Switch.port ? SwitchOn : (bool?)null; }
            public int? getAnalogInput(HardwareAddress address, int min, int max) { return null; }
            public int? getAnalogInput(HardwareAddress address) { return null; }
            public int? getEncoder(HardwareAddress address) { return null; }
            public void setOutput(HardwareAddress address, LCDContent value) { Outputs[address] = value; }
            public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color) { Outputs[address] = state + "/" + color; }
            public void setOutput(HardwareAddress address, bool value) { Outputs[address] = value; }
            public void setOutput(HardwareAddress address, double value) { Outputs[address] = value; }
            public int? getGlobalInput(GlobalEntityId globalEntity) { return GlobalInputs.TryGetValue((GlobalEntityEnum)globalEntity.GetId(), out int? v) ? v : null; }
            public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state) { GlobalOutputs[(GlobalEntityEnum)globalEntity.GetId()] = state; }
            public void setGlobalGate(GlobalEntityId globalEntity, bool value) { GlobalOutputs[(GlobalEntityEnum)globalEntity.GetId()] = value; }
            public void setGlobalGauge(GlobalEntityId entity, double value) { GlobalOutputs[(GlobalEntityEnum)entity.GetId()] = value; }
            public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight) { }
            public void setGlobalOutput(GlobalEntityId globalEntity, double value) { GlobalOutputs[(GlobalEntityEnum)globalEntity.GetId()] = value; }
            public IEnumerable<HardwareAddress> getAllIndicator() { return new[] { Switch }; }
            public string driver { get { return "TEST"; } }
            public void updateConfig(XElement element) { Config = element; }
            public string[] getAdvancedConfigData() { return Advanced; }
            public void setAdvancedConfigData(string[] data) { Advanced = data; }
        }

        /// <summary>The server side of the link, on loopback: records what the connector sends.</summary>
        [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false, InstanceContextMode = InstanceContextMode.Single)]
        private class TestHost : IRemoteHardwareHost
        {
            public IRemoteHardwareClient Client;
            public Dictionary<string, XElement[]> Configs;
            public HardwareEntry[] Entries;
            public HardwareAddress[] Ask = new HardwareAddress[0];
            public bool?[] State;
            public readonly List<string> Calls = new List<string>();
            public readonly ManualResetEvent Got = new ManualResetEvent(false);

            public bool subscribe()
            {
                Client = OperationContext.Current.GetCallbackChannel<IRemoteHardwareClient>();
                Client.enableDrivers(Configs);
                Entries = Client.getHardwareEntries().ToArray();
                State = Client.requestState(Ask);
                return true;
            }
            public void notifyHardwareChanged() { }
            public void notifyInput(HardwareAddress address, int on) { lock (Calls) Calls.Add("input " + address.serial + ":" + address.port + "=" + on); Got.Set(); }
            public void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value) { }
            public void updateAnalogAxes(HardwareAddress[] hardwareAddress, double[] values) { }
            public void updateGlobal(List<RemoteHardwareUpdate> updates) { lock (Calls) Calls.AddRange(updates.Select(u => "update " + u.driver + " " + u.Id.GetId() + "=" + u.newValue)); Got.Set(); }
            public bool isAllowed() { return true; }
        }

        private static void Set(object o, string field, object value)
        {
            typeof(RemoteHardwareForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        private static object Call(object o, string method, params object[] args)
        {
            try { return typeof(RemoteHardwareForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>The window as its constructor leaves it after the licence check.</summary>
        private static RemoteHardwareForm Behind(SessionFactory session, TestDriver driver)
        {
            var form = (RemoteHardwareForm)FormatterServices.GetUninitializedObject(typeof(RemoteHardwareForm));
            Set(form, "session", session);
            Set(form, "drivers", new Dictionary<string, IHardwareImplementor> { { "TEST", driver } });
            Set(form, "entityValues", new Dictionary<GlobalEntityEnum, int?>());
            Set(form, "axisValues", new Dictionary<string, double>());
            foreach (var group in new[] { "One", "Two", "Three" })
            {
                var matches = typeof(RemoteHardwareForm).GetMethod("MatchesGroup" + group, BindingFlags.Static | BindingFlags.NonPublic);
                Set(form, "group" + group + "Entities", Enum.GetValues(typeof(GlobalEntityEnum)).Cast<GlobalEntityEnum>()
                    .Where(e => (bool)matches.Invoke(null, new object[] { e })).Select(e => new GlobalEntityId((int)e)).ToList());
            }
            return form;
        }

        [Fact]
        public void SessionLoadsServerAddressAndStartMinimised()
        {
            string dir = Programs.Scratch();
            string file = Path.Combine(dir, SessionFactory.FileName);
            File.WriteAllText(file, "<config><server name=\"127.0.0.1\"/><port value=\"18090\"/><startMinimized value=\"true\"/></config>");
            SessionFactory session = SessionFactory.Load(file);
            Assert.True(session.StartMinimized);
            Assert.Equal("net.tcp://127.0.0.1:18090/RemoteHardware", session.HostUrl);

            SessionFactory defaults = SessionFactory.Load(Path.Combine(dir, "missing.xml"));
            Assert.False(defaults.StartMinimized);
            Assert.Equal("net.tcp://127.0.0.1:8082/RemoteHardware", defaults.HostUrl);
        }

        [Fact]
        public void DriverListAndOutputsGoToTheDriverOfTheAddress()
        {
            var driver = new TestDriver { SwitchOn = true };
            RemoteHardwareForm form = Behind(new SessionFactory(), driver);

            Assert.Equal(new[] { "Test board S1" }, form.buildHardwareList());
            Assert.Equal("S1", form.getHardwareEntriesByFamily("TEST").Single().serialID);
            Assert.Empty(form.getHardwareEntriesByFamily("FDS"));
            Assert.Equal(new bool?[] { true, null }, form.requestState(new[] { driver.Switch, new HardwareAddress("TEST", "S9", 1, null, null, null) }));
            Assert.Same(driver.Switch, form.getAllIndicator().Single());

            var report = new OutputReport();
            report.indicators[driver.Switch] = new[] { (int)IndicatorState.BLINKING, (int)IndicatorColor.GREEN };
            report.globalGates[new GlobalEntityId((int)GlobalEntityEnum.B_STICKSHAKER)] = true;
            form.reportOutput(report);
            Assert.Equal(IndicatorState.BLINKING + "/" + IndicatorColor.GREEN, driver.Outputs[driver.Switch]);
            Assert.Equal(true, driver.GlobalOutputs[GlobalEntityEnum.B_STICKSHAKER]);

            var config = new XElement("fds");
            form.updateConfig("TEST", config);
            form.setAdvancedConfig("TEST", new[] { "b=2" });
            Assert.Same(config, driver.Config);
            Assert.Equal(new[] { "b=2" }, form.getAdvancedConfigData("TEST"));
        }

        [Fact]
        public void GlobalInputsAreReportedWhenChangedAndEncoderStepsEachTime()
        {
            var driver = new TestDriver();
            RemoteHardwareForm form = Behind(new SessionFactory(), driver);
            driver.GlobalInputs[GlobalEntityEnum.S_OH_YAW_DAMPER] = 1;
            driver.GlobalInputs[GlobalEntityEnum.A_SPEEDBRAKE] = 40;

            var first = (List<RemoteHardwareUpdate>)Call(form, "CollectGlobalInputs");
            Assert.Equal(2, first.Count);
            Assert.All(first, u => Assert.Equal("TEST", u.driver));

            driver.GlobalInputs[GlobalEntityEnum.A_SPEEDBRAKE] = 41;
            var encoder = Enum.GetValues(typeof(GlobalEntityEnum)).Cast<GlobalEntityEnum>().First(e => e.ToString().StartsWith("E_"));
            driver.GlobalInputs[encoder] = 2;
            var second = (List<RemoteHardwareUpdate>)Call(form, "CollectGlobalInputs");
            Assert.Equal(new[] { (int)GlobalEntityEnum.A_SPEEDBRAKE, (int)encoder }, second.Select(u => u.Id.GetId()).OrderBy(i => i));
            var third = (List<RemoteHardwareUpdate>)Call(form, "CollectGlobalInputs");
            Assert.Equal((int)encoder, third.Single().Id.GetId());
        }

        [Fact]
        public void PollingLoopLinksToTheServerTakesItsCallbacksAndReportsInputs()
        {
            int port = Programs.FreePort();
            var session = new SessionFactory { ServerAddress = "127.0.0.1", Port = port };
            var driver = new TestDriver { SwitchOn = true };
            var host = new TestHost { Configs = new Dictionary<string, XElement[]> { { "TEST", new[] { new XElement("test") } } }, Ask = new[] { driver.Switch } };
            var service = new ServiceHost(host);
            service.AddServiceEndpoint(typeof(IRemoteHardwareHost), new NetTcpBinding(SecurityMode.None), session.HostUrl);
            service.Open();
            driver.GlobalInputs[GlobalEntityEnum.S_OH_YAW_DAMPER] = 1;
            RemoteHardwareForm form = Behind(session, driver);
            var polling = new Thread(() => Call(form, "PollingLoop"));
            try
            {
                polling.Start();
                Assert.True(host.Got.WaitOne(10000));
                Assert.Equal("S1", host.Entries.Single().serialID);
                Assert.Equal(new bool?[] { true }, host.State);
                Assert.Equal("update TEST " + (int)GlobalEntityEnum.S_OH_YAW_DAMPER + "=1", host.Calls.Single());
                Assert.Same(driver, ((Dictionary<string, IHardwareImplementor>)typeof(RemoteHardwareForm)
                    .GetField("drivers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form))["TEST"]);

                host.Got.Reset();
                form.notifyInput(driver.Switch, 1);
                Assert.True(host.Got.WaitOne(5000));
                Assert.Equal("input S1:3=1", host.Calls.Last());
            }
            finally
            {
                Call(form, "OnWindowClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                polling.Join(10000);
                service.Abort();
            }
        }

        [Fact]
        public void ServerConfigStartsTheFdsDriverWhichStopsAtTheAbsentBoardLibrary()
        {
            var driver = new TestDriver();
            RemoteHardwareForm form = Behind(new SessionFactory(), driver);
            form.enableDrivers(new Dictionary<string, XElement[]> { { ValvaFen.FDS.family, new[] { new XElement("fds", new XAttribute("discovery", "127.0.0.1")) } } });
            Call(form, "StartDrivers");

            Assert.True(driver.Closed);
            var drivers = (Dictionary<string, IHardwareImplementor>)typeof(RemoteHardwareForm)
                .GetField("drivers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            var fds = Assert.IsType<ValvaFen.FDS>(drivers.Single().Value);
            Assert.Contains("interfaceIT", fds.identification().Nodes[0].Text);
            Call(form, "ProcessDrivers");
        }

        [Fact]
        public void ClosingTheWindowClosesTheDrivers()
        {
            var driver = new TestDriver();
            RemoteHardwareForm form = Behind(new SessionFactory(), driver);
            Call(form, "OnWindowClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.True(driver.Closed);
            Assert.Empty(form.buildHardwareList());
        }
    }
}
