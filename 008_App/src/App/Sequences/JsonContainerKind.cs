/*
 * Four container kinds; None is zero and so the default value.
 */
namespace App.Sequences;
internal enum JsonContainerKind
{
	None,
	Object,
	Array,
	Constructor
}
