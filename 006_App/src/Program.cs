using System;
using System.Linq;
using App.Naming;

namespace App
{
    /// <summary>
    /// Start of the audio and intercom client: the container gives the startup task registered for IEventSink,
    /// which runs the main window in the message loop.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            ContainerFactory.CreateContainer().Resolve<IEventSink>().Run<AudioMainForm>(args.FirstOrDefault());
        }
    }
}
