/*
 * Include is zero, so default values mean include.
 */
namespace Dispatch
{
	public enum IgnoreMode
	{
		Include,
		Ignore
	}
}
