/*
 * JSON output layout; None is zero, the default, and Indented is one.
 */
namespace App.Diagnostics {
public enum JsonFormatting {
None = 0,
Indented = 1,



}}
