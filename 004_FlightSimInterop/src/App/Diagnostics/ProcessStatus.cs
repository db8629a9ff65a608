/*
 * Process states: Inop at zero, StandBy at one and ComInProg at two.
 */
namespace App.Diagnostics {
internal enum ProcessStatus {
Inop = 0,
StandBy = 1,
ComInProg = 2,



}}
