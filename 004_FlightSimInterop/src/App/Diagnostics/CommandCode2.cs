/*
 * Numbers device commands in order from 0 to 16; GetStatus is 0, the default value, and every code
 * fits in one byte.
 */
namespace App.Diagnostics {
internal enum CommandCode2 {

GetStatus = 0,
SetupPulseEngine = 1,
GetAxisParameters = 2,
SetAxisParameters = 3,
SetPosition = 4,
SetState = 5,
Move = 6,
ExternalOutputsGet = 7,
ExternalOutputsSet = 8,
FillBuffer = 9,
ClearBuffer = 10,
RebootEngine = 11,
StartHoming = 12,
StopHoming = 13,
StartProbing = 14,
StopProbing = 15,
ConfigureThreading = 16,

}}
