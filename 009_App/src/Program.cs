using System;
using System.Windows.Forms;
using ObdeTro;

internal static class Program
{
    /// <summary>
    /// Sets the launcher's culture and crash handling, then runs the panel window. The launcher's own
    /// CreateForm stops at its hidden logger (Logger.Instance) before any window opens.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        new ErrorReporter(new ApplicationSettings { ReportVersion = ProtocolData.release, ReportBuild = ProtocolData.build.ToString() }).PrepareStartup("ZenreVio-Panel");
        Application.Run(new PanelForm());
    }
}
