using System.Diagnostics;

namespace FlightDataBridge
{
    /// <summary>Helpers of the nav logic: angle arithmetic, and the computer shutdown that the server can ask for.</summary>
    internal static class AngleMath
    {
        /// <summary>a - b in degrees, brought into -180..180 (a track of 185 against course 10 reciprocal gives -5).</summary>
        internal static double Difference(double a, double b)
        {
            double d = (a - b) % 360.0;
            if (d > 180.0)
                d -= 360.0;
            else if (d < -180.0)
                d += 360.0;
            return d;
        }

        /// <summary>Shuts the computer down (the server's shutdown callback, when the settings allow it).</summary>
        internal static void Shutdown()
        {
            Process.Start("shutdown", "/s /t 0");
        }
    }

    /// <summary>State of the nav logic that only hidden members use.</summary>
    internal class LegTracker
    {
        internal readonly McpPanelCallback Flight;

        internal LegTracker(McpPanelCallback flight)
        {
            Flight = flight;
        }
    }

    internal class ControlLaw
    {
        internal readonly McpPanelCallback Flight;

        internal ControlLaw(McpPanelCallback flight)
        {
            Flight = flight;
        }
    }

    internal class Accumulator
    {
    }
}
