/*
 * Gives the untyped base value a generic view, so callers read and write it as T and each accessor
 * casts to or from object.
 */
namespace App.Views
{
    internal class TypedValue<T> : TypedValue
    {
        public TypedValue(string name, ValueOptions options)
          : base(name, options)
        {
        }

        public TypedValue(string name, int size, ValueOptions options)
          : base(name, size, options, true)
        {
        }

        public new T Value
        {
            get
            {
                // The cast throws if the stored object is not a T.
                return (T)base.Value;
            }
            set
            {
                base.Value = (object)value;
            }
        }
    }
}
