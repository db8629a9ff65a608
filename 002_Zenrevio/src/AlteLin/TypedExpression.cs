/*
 * Adapts a reader delegate returning T into a BoundExpression. Both constructors pass the length
 * or selector to the base and record typeof(T) as ValueType, and Evaluate returns the reader's
 * result as object, boxing value types.
 */
using System;

namespace AlteLin
{
    internal class TypedExpression<T> : BoundExpression
    {
        private readonly Func<IntPtr, Cursor, T> reader;

        public TypedExpression(Func<IntPtr, Cursor, T> valueReader, int length) : base(length)
        {
            reader = valueReader;
            ValueType = typeof(T);
        }

        public TypedExpression(Func<IntPtr, Cursor, T> valueReader, Func<object, int> lengthSelector) : base(lengthSelector)
        {
            reader = valueReader;
            ValueType = typeof(T);
        }

        public override object Evaluate(IntPtr address, Cursor cursor)
        {
            return reader(address, cursor);
        }
    }
}
