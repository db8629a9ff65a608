/*
 * Two choices, Ignore (0, the default) and Load (1).
 */
namespace App.Sequences;
internal enum LoadAction
{
	Ignore,
	Load
}
