using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using BeldaLor;
using ObdeTro;
using Xunit;
using ZenreVio;

namespace Suite.Tests
{
    /// <summary>
    /// The services ZenreVio-System's window hosts behind its licence check, called
    /// by a client over loopback as the window opens each of them. Under mono a port takes one
    /// host only, so each test opens its service alone, as openServices opens each.
    /// </summary>
    public class Services002Tests
    {
        private static DiskSet Behind()
        {
            var window = (DiskSet)FormatterServices.GetUninitializedObject(typeof(DiskSet));
            typeof(DiskSet).GetField("services", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, new List<ServiceHost>());
            return window;
        }

        private static void Host(DiskSet window, object service, Type contract, int port, string path)
        {
            typeof(DiskSet).GetMethod("host", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(Type), typeof(Uri), typeof(string) }, null)
                .Invoke(window, new object[] { service, contract, new Uri("net.tcp://127.0.0.1:" + port + "/"), path });
        }

        private static NetTcpBinding Binding()
        {
            return new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = { MaxArrayLength = int.MaxValue } };
        }

        /// <summary>
        /// The displays ask the aircraft data service for the map's airports: it lists the known
        /// airports, leaving out those whose longest runway is 1700 or shorter (an airport with
        /// no runway known stays in), and for its navaid layers the navaids.
        /// </summary>
        [Fact]
        public void AircraftData_MapListsTheAirportsWithALongEnoughRunwayAndTheNavaids()
        {
            var big = new CyvoTor.Airport { icao = "XLNG", lat = 50.0, lon = 8.0 };
            big.runways.Add(new CyvoTor.Airport.Runway { id = "25", length = 3000 });
            big.register();
            var small = new CyvoTor.Airport { icao = "XSHT", lat = 50.1, lon = 8.1 };
            small.runways.Add(new CyvoTor.Airport.Runway { id = "07", length = 900 });
            small.register();
            var unknown = new CyvoTor.Airport { icao = "XNRW", lat = 50.2, lon = 8.2 };
            unknown.register();
            var navaids = (List<CyvoTor.Navaid>)typeof(CyvoTor.DataBase).GetField("navaids", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CyvoTor.DataBase.instance);
            navaids.Add(new CyvoTor.Navaid { ident = "XVR", mapItemType = MapItem.MapItemType.VOR });
            navaids.Add(new CyvoTor.Navaid { ident = "XHI", mapItemType = MapItem.MapItemType.VOR, highOnly = true });

            DiskSet window = Behind();
            int port = Programs.FreePort();
            Host(window, new AspectService(), typeof(IAircraftDataSource), port, "getAircraftDataSource");
            var factory = new ChannelFactory<IAircraftDataSource>(Binding(), new EndpointAddress("net.tcp://127.0.0.1:" + port + "/getAircraftDataSource"));
            try
            {
                Assert.Single(window.services);
                IAircraftDataSource channel = factory.CreateChannel();
                string[] labels = channel.getMapData(MapDataEnum.Airports, 0).Select(item => item.label).ToArray();
                Assert.Contains("XLNG", labels);
                Assert.Contains("XNRW", labels);
                Assert.DoesNotContain("XSHT", labels);
                // Its navaids: all that have a map symbol, and the high ones alone for the high layer.
                Assert.Equal(new[] { "XVR", "XHI" }, channel.getMapData(MapDataEnum.Navaids, 0).Select(item => item.label));
                Assert.Equal(new[] { "XHI" }, channel.getMapData(MapDataEnum.HighNavaids, 0).Select(item => item.label));
            }
            finally
            {
                factory.Abort();
                foreach (ServiceHost host in window.services)
                    host.Abort();
                navaids.Clear();
            }
        }

        private sealed class UpdateClient : IUpdaterCallback
        {
            public byte[] updater, package;
            public readonly ManualResetEvent got = new ManualResetEvent(false);

            public void update(byte[] updater, byte[] package)
            {
                this.updater = updater;
                this.package = package;
                got.Set();
            }
        }

        private static byte[] Zip(params KeyValuePair<string, byte[]>[] entries)
        {
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                    foreach (var entry in entries)
                        using (Stream s = zip.CreateEntry(entry.Key).Open())
                            s.Write(entry.Value, 0, entry.Value.Length);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A client program registers with the update service under an older release than the
        /// server's: the service hands it the updater and its package's file out of the
        /// release.zip beside the server.
        /// </summary>
        [Fact]
        public void Updater_AnOlderClientGetsTheUpdaterAndItsPackage()
        {
            Environment.CurrentDirectory = Programs.Scratch();
            byte[] updater = { 1, 2, 3 }, package = { 4, 5, 6, 7 };
            File.WriteAllBytes("release.zip", Zip(
                new KeyValuePair<string, byte[]>("release.zip", Zip(new KeyValuePair<string, byte[]>("RallaTixr.exe", updater))),
                new KeyValuePair<string, byte[]>("ZenreVio_Full.dll", package)));

            DiskSet window = Behind();
            StubOptions.DetachPciture(window);
            int port = Programs.FreePort();
            Host(window, StubOptions.CloseDisk, typeof(IUpdater), port, "Updater");
            var client = new UpdateClient();
            var factory = new DuplexChannelFactory<IUpdater>(new InstanceContext(client), Binding(), new EndpointAddress("net.tcp://127.0.0.1:" + port + "/Updater"));
            try
            {
                IUpdater channel = factory.CreateChannel();
                channel.register(PackageEnum.E737_400CFMi, ProtocolData.majorRelease + "." + (ProtocolData.minorRelease - 1));
                Assert.True(client.got.WaitOne(10000));
                Assert.Equal(updater, client.updater);
                Assert.Equal(package, client.package);
            }
            finally
            {
                factory.Abort();
                foreach (ServiceHost host in window.services)
                    host.Abort();
            }
        }
    }
}
