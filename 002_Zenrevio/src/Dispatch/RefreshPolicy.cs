/*
 * Two refresh choices; Always is the zero default.
 */
namespace Dispatch
{
	internal enum RefreshPolicy
	{
		Always,
		OnChanged
	}
}
