/*
 * Gives a Record a typed Value that casts to and from the base class's object Value, so both views
 * share one stored value.
 */
using System.Runtime.CompilerServices;

namespace Annotations
{
	internal class Record<T> : Record
	{
		public new T Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A stored object that is not a T makes this cast throw.
				return (T)((Record)this).Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				((Record)this).Value = (object)value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Record(string name, FieldDescriptor descriptor)
			: base(name, descriptor)
		{
		}

		public Record(string name, int size, FieldDescriptor descriptor)
			: base(name, size, descriptor, true)
		{
		}
	}
}
