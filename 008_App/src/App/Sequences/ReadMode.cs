/*
 * Three modes; Default is zero and so the value of an unset field.
 */
namespace App.Sequences;
internal enum ReadMode
{
	Default,
	ReadAhead,
	Ignore
}
