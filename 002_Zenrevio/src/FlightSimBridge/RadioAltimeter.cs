/*
 * Builds a radio altimeter instrument with two channels, each bound to one of the aircraft's first
 * two radio altimeter inputs.
 */
namespace FlightSimBridge {
  internal class RadioAltimeter
           : InstrumentBase {
    public AltimeterChannel[] Channels;
    public RadioAltimeter(
               AircraftModel d)
        : base("Radio Altimeter") {
      // Only the first channel gets the true flag; having fewer than two inputs makes construction
      // throw.
      Channels = new AltimeterChannel
        [] {
        new AltimeterChannel(d,
            d.Sensors.RadioAltimeterInputs[0], true),
        new AltimeterChannel(d,
            d.Sensors.RadioAltimeterInputs[1], false)
      };
    }
  }
}
