/*
 * Wraps the non-generic holder so its object-typed Value reads as T through a cast and is stored
 * as an object on write.
 */
using System.Runtime.CompilerServices;

namespace App.Serialization
{
  internal class TypedValueHolder<T> : TypedValueHolder
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TypedValueHolder(string name, ValueOptions options)
      : base(name, options)
    {
    }

    public TypedValueHolder(string name, int position, ValueOptions options)
      : base(name, position, options, true)
    {
    }

    public new T Value
    {
      // The cast throws if the stored object is not a T, or if it is null while T is a value type.
      [MethodImpl(MethodImplOptions.NoInlining)] get => (T)base.Value;
      [MethodImpl(MethodImplOptions.NoInlining)] set => base.Value = (object)value;
    }
  }
}
