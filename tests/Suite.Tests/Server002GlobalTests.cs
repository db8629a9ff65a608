using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using AlteLin;
using CyvoTor;
using FlightSimInterop;
using Xunit;

namespace Suite.Tests
{
    /// <summary>The global-namespace version of the server (002 root files, AlteLin and the small folders).</summary>
    public class Server002GlobalTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The remote hardware host: a switch the hardware connector reports over the link reaches the
        /// server's hardware layer.
        /// </summary>
        [Fact]
        public void HardwareHostService_PassesRemoteInputsToTheHardwareLayer()
        {
            string url = "net.tcp://127.0.0.1:" + FreePort() + "/RemoteHardware";
            HardwareHostService.Bridge = Hal.instance;
            var got = new AutoResetEvent(false);
            string seen = null;
            Hal.inputDelegate onInput = (address, on) => { seen = address.serial + "=" + on; got.Set(); };
            Hal.instance.inputEventHandler += onInput;
            var host = new ServiceHost(typeof(HardwareHostService));
            host.AddServiceEndpoint(typeof(IRemoteHardwareHost), new NetTcpBinding(SecurityMode.None), url);
            host.Open();
            var connector = (RemoteHardwareForm)FormatterServices.GetUninitializedObject(typeof(RemoteHardwareForm));
            var factory = new DuplexChannelFactory<IRemoteHardwareHost>(connector, new NetTcpBinding(SecurityMode.None), new EndpointAddress(url));
            try
            {
                IRemoteHardwareHost link = factory.CreateChannel();
                Assert.True(link.subscribe());
                link.notifyInput(new HardwareAddress("TEST", "S1", 3), 1);
                Assert.True(got.WaitOne(5000));
                Assert.Equal("S1=1", seen);
            }
            finally
            {
                Hal.instance.inputEventHandler -= onInput;
                factory.Abort();
                host.Abort();
            }
        }
    }
}
