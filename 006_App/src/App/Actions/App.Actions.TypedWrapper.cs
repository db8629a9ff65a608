/*
 * Exposes the base wrapper's untyped value as T0, casting on reads and passing writes through
 * unchanged.
 */
namespace App.Actions
{
	internal class TypedWrapper<T0> : TypedWrapper
	{
		public TypedWrapper(string name, WrapperOptions options) : base(name, options)
		{
		}

		public TypedWrapper(string name, int index, WrapperOptions options) : base(name, index, options, true)
		{
		}

		public new T0 Value
		{
			get
			{
				// Throws if the stored object is not a T0.
				return (T0)base.Value;
			}
			set
			{
				base.Value = value;
			}
		}
	}
}
