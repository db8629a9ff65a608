/*
 * Keeps a duplex WCF connection to an update server, registers this package and a name with it,
 * and installs what the server pushes back. The constructor deletes files left by an earlier run,
 * then starts a background loop that never exits. Every two seconds the loop reconnects if needed
 * and checks a flag. The update callback only stores the two byte arrays and sets that flag. The
 * loop then writes them to the working directory and launches the updater, and a channel fault
 * clears the connected flag so the next pass reconnects.
 */
using BeldaLor;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;

namespace App.Naming
{
    internal class UpdateReceiver : IUpdaterCallback
    {

        /// <summary>
        /// Gives a display string for each listed package and null for any other value.
        /// </summary>
        public static string PackageDisplayName(PackageEnum package)
        {
            switch (package)
            {
                case PackageEnum.GalbeRiaAudio:
                    return "RalteTec";
                case PackageEnum.ValraTro:
                    return "ZenreVio CDU";
                case PackageEnum.EldaVo:
                    return "ZenreVio Display";
                case PackageEnum.SolriRia:
                    return "ZenreVio MCP";
                case PackageEnum.BrasaTor:
                    return "ZenreVio Panel";
                case PackageEnum.Zenrevio:
                    return "ZenreVio System";
                case PackageEnum.GalbeRiaHardwareConnector:
                    return "ZenreVio Hardware Connector";
                case PackageEnum.GalbeRia320:
                    return "GalbeRiaA320 System";
                case PackageEnum.GalbeRia320CDU:
                    return "GalbeRiaA320 MCDU";
                case PackageEnum.GalbeRia320Display:
                    return "GalbeRiaA320 Display";
                case PackageEnum.GalbeRia320Audio:
                    return "GalbeRiaA320 Audio";
                case PackageEnum.GalbeRia320HardwareConnector:
                    return "GalbeRiaA320 Hardware Connector";
                default:
                    return null;
            }
        }

        private IUpdater _updater;
        private PackageEnum _package;
        private Task _loopTask;
        /// <summary>
        /// Set only after register returns and cleared by OnChannelFaulted, so a failed connect
        /// attempt leaves it false and is retried on the next pass.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// Written by the callback and read by the loop with no lock. The loop clears it before
        /// writing files, so each push is handled once and a failed write or launch waits for a new
        /// push.
        /// </summary>
        private bool _updateReady;
        private string _host;
        private int _port;
        private byte[] _updaterBytes;
        private byte[] _packageBytes;
        private NameHolder _nameHolder;

        public UpdateReceiver(PackageEnum package, string host, int port, NameHolder nameHolder)
        {
            _host = host;
            _port = port;
            _package = package;
            _nameHolder = nameHolder;
            // Any failure deleting the old files is ignored, so the loop always starts.
            try
            {
                if (File.Exists("update.zip"))
                {
                    File.Delete("update.zip");
                }

                if (File.Exists("updater.exe"))
                {
                    File.Delete("updater.exe");
                }
            }
            catch
            {
               
            }

            _loopTask = Task.Run(async () =>
            {
                // Each pass waits 2000 ms, including straight after a connect attempt, so a pushed
                // update is acted on within about two seconds.
                while (true)
                {
                    if (_connected == false)
                    {
                        await ConnectAsync(_host, _port).ConfigureAwait(false);
                    }
                    await Task.Delay(2000).ConfigureAwait(false);
                    if (_updateReady)
                    {
                        Log("update ready");
                        _updateReady = false;
                        try
                        {
                            File.WriteAllBytes("updater.exe", _updaterBytes);
                            File.WriteAllBytes("update.zip", _packageBytes);
                            Log("launching updater");
                            // The updater gets this process's id as its only argument and runs
                            // from the current directory, where both files were just written.
                            Process.Start(new ProcessStartInfo("updater.exe", Process.GetCurrentProcess().Id.ToString())
                            { WorkingDirectory = Environment.CurrentDirectory, UseShellExecute = true });
                        }
                        catch (Exception ex)
                        {
                            Log(ex.ToString());
                            continue;
                        }
                    }
                }
            });
        }

        void Log(string message)
        {
            File.AppendAllText("updatelog.txt", message + Environment.NewLine);
        }

        /// <summary>
        /// Any exception while opening the factory, opening the channel or registering is
        /// swallowed, so the caller sees no error and _connected stays false.
        /// </summary>
        private async Task ConnectAsync(string host, int port)
        {
            try
            {
                var uri = "net.tcp://" + host + ":" + port + "/Updater";
                // Uses no transport security, an unlimited receive timeout so an idle channel is
                // not dropped, and quotas raised to int.MaxValue so a whole executable and archive
                // fit in one message.
                var two = new NetTcpBinding(SecurityMode.None) { ReceiveTimeout = TimeSpan.MaxValue, ReaderQuotas = { MaxArrayLength = int.MaxValue, MaxBytesPerRead = int.MaxValue }, MaxReceivedMessageSize = int.MaxValue };
                var factory = new DuplexChannelFactory<IUpdater>(this, two, new EndpointAddress(uri));
                // Lifts the serializer's object-graph limit on every contract operation that uses
                // the data contract serializer, matching the raised message quotas.
                foreach (var i in factory.Endpoint.Contract.Operations)
                {
                    var dataContractBehavior = i.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }
                await CommunicationObjectExtensions.OpenAsync(factory);
                _updater = factory.CreateChannel();
                await CommunicationObjectExtensions.OpenAsync((ICommunicationObject)_updater);
                ((ICommunicationObject)_updater).Faulted += OnChannelFaulted;
                _updater.register(_package, _nameHolder.Name);
                _connected = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Called by the server over the duplex channel. It only stores the bytes, leaving file
        /// writes and the launch to the loop thread.
        /// </summary>
        public void update(byte[] updater, byte[] package)
        {
            _updaterBytes = updater;
            _packageBytes = package;
            _updateReady = true;
        }
        private void OnChannelFaulted(object sender, EventArgs e)
        {
            _connected = false;
        }
    }
}
