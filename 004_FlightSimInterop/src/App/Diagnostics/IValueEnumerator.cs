/*
 * Minimal enumerator: MoveNext advances, and Current reads the value it reached.
 */
using System.Windows.Forms;


namespace App.Diagnostics {
internal interface IValueEnumerator<T> {
T Current{ get; } bool MoveNext(); }}
