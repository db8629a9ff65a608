using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using FlightDataBridge;
using Microsoft.FlightSimulator.SimConnect;
using Xunit;

namespace Suite.Tests
{
    public class Mcp008Tests
    {
        /// <summary>Job 1: the window's start reads config.xml through ControlPanel.Load, whose settings object stops at a hidden body.</summary>
        [Fact]
        public void Settings_LoadStopsAtTheHiddenAxisEntryOfTheSettingsObject()
        {
            var e = Assert.Throws<NotSupportedException>(() => ControlPanel.Load());
            Assert.Equal("hidden member 396", e.Message);
        }

        /// <summary>Job 2: a calibration point of an axis read from its XML element.</summary>
        [Fact]
        public void Calibration_PointTakesPinsLabelAndOptionalMarginButNeverHidden()
        {
            var point = new FlightInstrument.PortLink(XElement.Parse("<detent input='120' output='4' label='Flaps 5' hidden='true'/>"));
            Assert.Equal(120, point.InputPin);
            Assert.Equal(4, point.OutputPin);
            Assert.Equal("Flaps 5", point.Label);
            Assert.Equal(0, point.Margin);
            Assert.False(point.Hidden);
            Assert.Equal(25, new FlightInstrument.PortLink(XElement.Parse("<detent input='1' output='2' label='Up' margin='25'/>")).Margin);
            Assert.Throws<NullReferenceException>(() => new FlightInstrument.PortLink(XElement.Parse("<detent input='1' output='2'/>")));
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct Altitude
        {
            [SimVarInfo("PLANE ALTITUDE", "feet")]
            public double Feet;
        }

        /// <summary>Job 4, SimConnect: events by name and typed data go out and come back through the client's id tables.</summary>
        [Fact]
        public void SimConnect_ClientRoutesEventsAndTypedDataByTheirIds()
        {
            var client = new SimClient<SimConnect>(new SimConnect("SolriRia", IntPtr.Zero, 0, null, 0));
            uint received = 0;
            client.SubscribeByName("AP_MASTER", data => received = data);
            client.Send(0, "AP_MASTER", 7);
            Assert.Equal(7u, received);

            client.SendTypedObject(SIMCONNECT_SIMOBJECT_TYPE.USER, new Altitude { Feet = 1200 });
            double feet = 0;
            client.RegisterTypedReceiver<Altitude>(SIMCONNECT_SIMOBJECT_TYPE.USER, SIMCONNECT_PERIOD.ONCE, a => feet = a.Feet);
            Assert.Equal(1200, feet);
        }

        /// <summary>Job 4, X-Plane: datarefs are registered with the plugin on loopback and its values are read back.</summary>
        [Fact]
        public void XPlane_DataSourceReadsTheValueThePluginSendsForItsDataref()
        {
            // The connection thread fails its first try: let it sleep before the
            // data source adds its datarefs, and only then open the plugin's port.
            ObdeTro.XPlaneConnect.setHost("127.0.0.1");
            new ObdeTro.XDataRef<float>("sim/time/total_running_time_sec");
            Thread.Sleep(100);
            var source = new XPlaneDataSource();
            var listener = new TcpListener(IPAddress.Loopback, 32761);
            for (int i = 0; ; i++)
            {
                try { listener.Start(); break; }
                catch (SocketException) when (i < 150) { Thread.Sleep(200); }
            }
            try
            {
                // Another test run on this machine may hold the plugin's port or have a client on it: serve each client
                // that comes until this one has the value.
                double value = 0;
                for (int attempt = 0; attempt < 10 && value == 0; attempt++)
                {
                    using (var plugin = listener.AcceptTcpClient())
                    {
                        plugin.ReceiveTimeout = 10000;
                        var reader = new BinaryReader(plugin.GetStream());
                        var writer = new BinaryWriter(plugin.GetStream());
                        while (true)
                        {
                            byte command = reader.ReadByte();
                            byte[] data = reader.ReadBytes(reader.ReadUInt16());
                            if (command != 2 || Encoding.ASCII.GetString(data, 6, data[5]) != "sim/flightmodel/position/magnetic_variation")
                                continue;
                            writer.Write((byte)1);
                            writer.Write((ushort)8);
                            writer.Write(BitConverter.ToUInt32(data, 0));
                            writer.Write(-3.5f);
                            break;
                        }
                        for (int i = 0; i < 20 && (value = source.GetMagneticVariation()) == 0; i++)
                            Thread.Sleep(50);
                    }
                }
                Assert.Equal(-3.5, value);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
