/*
 * Exposes one operation, TryActivate, which reports its outcome as a bool.
 */
namespace Annotations
{
	internal interface IActivatable
	{
		bool TryActivate();
	}
}
