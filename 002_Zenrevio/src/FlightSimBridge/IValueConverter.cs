/*
 * Converts either a double or a DateTime into a ConvertedValue.
 */
namespace FlightSimBridge;

internal interface IValueConverter {
  ConvertedValue Convert(double value);
  ConvertedValue Convert(System.DateTime value);
}
