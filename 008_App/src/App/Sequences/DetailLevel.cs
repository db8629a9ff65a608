/*
 * Two levels; Simple is zero and so the default value.
 */
namespace App.Sequences;
internal enum DetailLevel
{
	Simple,
	Full
}
