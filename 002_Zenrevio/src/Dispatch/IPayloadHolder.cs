/*
 * Exposes a single read-only Payload typed as object.
 */
namespace Dispatch
{
	internal interface IPayloadHolder
	{
		object Payload { get; }
	}
}
