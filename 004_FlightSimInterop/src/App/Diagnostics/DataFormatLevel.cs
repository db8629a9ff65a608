/*
 * Data format levels from Pure at zero through two extended levels.
 */
namespace App.Diagnostics {
internal enum DataFormatLevel {
Pure = 0,
FSExtended = 1,
GalbeRiaExtended = 2,


}}
