/*
 * Wraps a GalveVio.Weather.Observation and forwards parsing and formatting calls to it. Every
 * constructor leaves Observation non-null. The parameterless one and a null argument both get a
 * new empty Observation, while the string overload builds one from a report and a strict flag.
 */
using System.IO.Compression;
namespace Core
{
    public class WeatherObservation
    {
        public GalveVio.Weather.Observation Observation;
        public WeatherObservation()
        {
            Observation = new GalveVio.Weather.Observation();
        }
        public WeatherObservation(GalveVio.Weather.Observation observation)
        {
            Observation = observation ?? new GalveVio.Weather.Observation();
        }
        public WeatherObservation(string report, bool strict)
        {
            Observation = new GalveVio.Weather.Observation(report, strict);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string FormatCode(string report) => Observation.ParseReport(report);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string FormatText(GalveVio.Weather.FormatMode options) => Observation.Format(options);
    }
}
