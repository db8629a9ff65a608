/*
 * Covariant form whose Left and Right hide the untyped ones with IChainable<T> results.
 */
namespace App.Sequences;
internal interface IChainable<out T> : IChainable
{
	new IChainable<T> Left { get; }

	new IChainable<T> Right { get; }
}
