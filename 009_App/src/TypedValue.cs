/*
 * Wraps the base value holder in a Value property typed as T0, which casts on read and passes
 * writes straight to the base.
 */
using System.Runtime.CompilerServices;

internal class TypedValue<T0> : TypedValue
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public TypedValue(string name, ValueContext context)
		: base(name, context)
	{
	}

	public TypedValue(string name, int id, ValueContext context)
		: base(name, id, context, true)
	{
	}

	public T0 Value
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The cast throws at run time if the stored value is not a T0.
			return (T0)base.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			base.Value = value;
		}
	}
}
