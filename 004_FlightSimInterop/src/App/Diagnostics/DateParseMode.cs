/*
 * Date parse choice of none, DateTime or DateTimeOffset; None is zero, the default.
 */
namespace App.Diagnostics {
public enum DateParseMode {
None = 0,
DateTime = 1,
DateTimeOffset = 2,



}}
