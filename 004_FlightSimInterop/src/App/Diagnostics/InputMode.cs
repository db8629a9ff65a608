/*
 * Input modes stored in one byte: serial, analog or pulse width.
 */
namespace App.Diagnostics {
internal enum InputMode : byte {
INPUT_MODE_SERIAL = 0,
INPUT_MODE_ANALOG = 1,
INPUT_MODE_PULSE_WIDTH = 2,



}}
