/*
 * Starts a package update against a host and port as soon as it is constructed. Before that, it
 * removes any leftover update archive and updater executable from the working directory. It also
 * provides an elapsed-event handler that clears the waiting flag.
 */
using BeldaLor;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

internal partial class PackageUpdater : IUpdaterCallback {
    private IUpdater updater;
    private PackageEnum package;
    private Task updateTask;
    private bool waiting;
    private bool finished;
    private string host;
    private int port;
    private byte[] updaterData;
    private byte[] packageData;
    private App.Naming.NameHolder timeStamp;

    public PackageUpdater(PackageEnum package, string host, int port, App.Naming.NameHolder timeStamp) {
        this.host = host;
        this.port = port;
        this.package = package;
        this.timeStamp = timeStamp;
        // Deletion failures are swallowed, so a locked or undeletable file does not stop the
        // update task from being started.
        try {
            if (File.Exists("update.zip"))
                File.Delete("update.zip");
            if (File.Exists("updater.exe"))
                File.Delete("updater.exe");
        } catch {
        }
        updateTask = Task.Run(new Func<Task>(RunUpdate));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnWaitElapsed(object sender, EventArgs e) {
        waiting = false;
    }
}
