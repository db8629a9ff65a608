/*
 * Three key kinds: String (0), Symbol (1) and DefaultValue (2).
 */
namespace App.Sequences;
internal enum ResourceKeyKind
{
	String,
	Symbol,
	DefaultValue
}
