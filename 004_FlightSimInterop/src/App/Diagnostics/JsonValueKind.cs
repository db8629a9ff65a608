/*
 * Kinds of JSON container, object, array or constructor; None is zero.
 */
namespace App.Diagnostics {
internal enum JsonValueKind {
None = 0,
Object = 1,
Array = 2,
Constructor = 3,


}}
