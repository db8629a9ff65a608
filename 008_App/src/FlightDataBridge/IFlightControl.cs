namespace FlightDataBridge
{
    /// <summary>
    /// The simulator link that MainForm.Notifier holds (DispatchBridge for FSUIPC, SimulatorConnection for
    /// SimConnect, XPlaneDataSource for X-Plane): the readings the autopilot logic asks of it, and a status event.
    /// </summary>
    public interface IFlightControl
    {
        event MainForm.NotifyCallback StatusChanged;

        bool IsValid { get; }

        bool IsAvailable();

        double GetAltitude();

        double GetVerticalSpeed();

        double GetTrack();

        double GetTurnRate();

        double GetMagneticVariation();

        float[] GetDefaultSizes();
    }
}
