using System;

namespace FlightDataBridge
{
    /// <summary>
    /// IFlightControl on the SimConnect link: the status event is the listener pair, GetAltitude and
    /// GetVerticalSpeed are the class's own. The other readings are not in the source under names that can be
    /// matched, so they stop with NotSupportedException.
    /// </summary>
    internal partial class SimulatorConnection
    {
        /// <summary>Set by a data reply (OnRecvData).</summary>
        private bool _dataReceived;

        event MainForm.NotifyCallback IFlightControl.StatusChanged { add => AddPacketListener(value); remove => RemovePacketListener(value); }
        bool IFlightControl.IsValid => throw NotInSource("IsValid");
        bool IFlightControl.IsAvailable() => throw NotInSource("IsAvailable");
        double IFlightControl.GetTrack() => throw NotInSource("GetTrack");
        double IFlightControl.GetTurnRate() => throw NotInSource("GetTurnRate");
        double IFlightControl.GetMagneticVariation() => throw NotInSource("GetMagneticVariation");
        float[] IFlightControl.GetDefaultSizes() => throw NotInSource("GetDefaultSizes");

        private static NotSupportedException NotInSource(string member) => new NotSupportedException("SimulatorConnection: IFlightControl." + member + " is not in the source");
    }
}
