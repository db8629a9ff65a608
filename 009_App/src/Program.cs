using System;
using ObdeTro;

internal static class Program
{
    /// <summary>
    /// Starts the panel window through the launcher.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        new ErrorReporter(new ApplicationSettings { ReportVersion = ProtocolData.release, ReportBuild = ProtocolData.build.ToString() }).CreateForm<PanelForm>("ZenreVio-Panel");
    }
}
