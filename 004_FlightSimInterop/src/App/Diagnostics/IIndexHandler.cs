/*
 * Contract for selecting an item by its integer index.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace App.Diagnostics {
internal interface IIndexHandler {
void SelectIndex(int index); }}
