/*
 * Node contract exposing two linked nodes, Left and Right, of this interface.
 */
namespace App.Sequences;
internal interface IChainable
{
	IChainable Left { get; }

	IChainable Right { get; }
}
