using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using BeldaLor;

internal partial class PackageUpdater
{
    /// <summary>
    /// Keeps this program registered with the server's updater service; when the server sends an
    /// update, writes updater.exe and update.zip and starts the updater with this process's id.
    /// </summary>
    private async Task RunUpdate()
    {
        while (true)
        {
            if (!waiting)
            {
                Register();
            }
            await Task.Delay(2000).ConfigureAwait(false);
            if (finished)
            {
                finished = false;
                try
                {
                    File.WriteAllBytes("updater.exe", updaterData);
                    File.WriteAllBytes("update.zip", packageData);
                    Process.Start(new ProcessStartInfo("updater.exe", Process.GetCurrentProcess().Id.ToString()) { WorkingDirectory = Environment.CurrentDirectory, UseShellExecute = true });
                }
                catch
                {
                }
            }
        }
    }

    private void Register()
    {
        try
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None) { ReceiveTimeout = TimeSpan.MaxValue, MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            DuplexChannelFactory<IUpdater> factory = new DuplexChannelFactory<IUpdater>(this, binding, new EndpointAddress("net.tcp://" + host + ":" + port + "/Updater"));
            foreach (OperationDescription operation in factory.Endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior behavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (behavior != null)
                {
                    behavior.MaxItemsInObjectGraph = int.MaxValue;
                }
            }
            updater = factory.CreateChannel();
            ((ICommunicationObject)updater).Faulted += OnWaitElapsed;
            updater.register(package, timeStamp.Name);
            waiting = true;
        }
        catch
        {
        }
    }

    public void update(byte[] updater, byte[] package)
    {
        updaterData = updater;
        packageData = package;
        finished = true;
    }
}
