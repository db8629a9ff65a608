/*
 * Outcome of an operation, where COMPLETED is 0 and the default and FAILED is 1.
 */
namespace Annotations
{
	internal enum CompletionStatus
	{
		COMPLETED,
		FAILED
	}
}
