/*
 * Reports whether a given integer index is valid for the implementer.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace App.Diagnostics {
internal interface IIndexValidator {
bool IsIndexValid(int index); }}
