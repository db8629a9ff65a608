/*
 * T0 is covariant, and T1 must be a struct implementing IValueSource<T0> that GetValue returns by
 * value.
 */
namespace Dispatch
{
	internal interface IValueProvider<out T0, T1> where T1 : struct, IValueSource<T0>
	{
		T1 GetValue();
	}
}
