/*
 * Wraps the base holder so its value reads and writes as T, casting on each get and passing each
 * set straight through.
 */
using System.Runtime.CompilerServices;
namespace AircraftSystems
{
	internal class TypedValueHolder<T> : TypedValueHolder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TypedValueHolder(string name, ValueDescriptor descriptor) : base(name, descriptor)
		{
		}

		public TypedValueHolder(string name, int index, ValueDescriptor descriptor) : base(name, index, descriptor, true)
		{
		}

		public new T TypedValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The cast fails at run time if the stored value is not a T.
				return (T)base.TypedValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.TypedValue = value;
			}
		}
	}
}
