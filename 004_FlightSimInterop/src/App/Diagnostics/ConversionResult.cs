/*
 * Outcome of a conversion; None is zero, the default before any result is set.
 */
namespace App.Diagnostics {
internal enum ConversionResult {
None = 0,
Success = 1,
Overflow = 2,
Invalid = 3,



}}
