/*
 * Plays the autopilot disconnect sound: Trigger sets a flag and restarts a stopwatch, and the
 * alert's activation condition reports playing for as long as that stopwatch runs.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AircraftSystems
{
    internal class AutopilotDisconnectChime : AircraftSystem
    {
        private bool _triggered;
        private readonly AircraftSystem _powerSource;
        private readonly Stopwatch _timer = new Stopwatch();

        internal AutopilotDisconnectChime(string name, string fileName, AircraftSystem powerSource)
        {
            _powerSource = powerSource;
            new AudioAlert(name, fileName, true, new AudioAlert.ActivationCondition(IsPlaying), true, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Trigger()
        {
            _triggered = true;
            // Restart zeroes the elapsed time and starts the stopwatch, so a second trigger
            // restarts the timing from zero.
            _timer.Restart();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPlaying() => _timer.IsRunning;
    }
}
