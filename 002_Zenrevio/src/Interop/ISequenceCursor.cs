/*
 * Forward-only cursor that exposes Current and advances with MoveNext.
 */
namespace Interop
{
	internal interface ISequenceCursor<T>
	{
		T Current { get; }

		bool MoveNext();
	}
}
