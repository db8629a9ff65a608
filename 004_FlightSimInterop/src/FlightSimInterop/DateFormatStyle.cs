/*
 * Public option choosing the ISO or the Microsoft date text style.
 */
namespace FlightSimInterop {
  public enum DateFormatStyle : int {
    IsoDateFormat = 0,
    MicrosoftDateFormat = 1,
  }
}
