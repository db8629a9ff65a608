/*
 * AddOnly is 0 and AddOrUpdate is 1.
 */
namespace Interop
{
	internal enum UpsertMode
	{
		AddOnly,
		AddOrUpdate
	}
}
