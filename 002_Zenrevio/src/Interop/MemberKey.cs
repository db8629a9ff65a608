/*
 * Member kinds, with Unknown = 0 as the default value.
 */
namespace Interop
{
	internal enum MemberKey
	{
		Unknown,
		Object,
		Client
	}
}
