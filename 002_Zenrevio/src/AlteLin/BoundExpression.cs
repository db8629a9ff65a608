/*
 * Reads values from native memory and writes them back. Each BoundExpression carries a result
 * Type, an Evaluate that reads from an address and a Cursor, and either a fixed length or a length
 * selector. The generic Create overloads wrap a reader delegate in a TypedExpression<T>. The other
 * factories, readers, and length and type lookups each cast the result of Module1.Invoke to one of
 * the nested delegate types and call it. WriteTo copies a string, byte array or struct to a
 * destination and returns the length from Select.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlteLin
{
    /// <summary>
    /// Base for expressions whose Evaluate yields a value as object; subclasses such as
    /// TypedExpression&lt;T&gt; supply Evaluate and assign ValueType.
    /// </summary>
    internal abstract class BoundExpression
    {
        /// <summary>
        /// Set only by the selector constructor, so it stays null when an instance is built with a
        /// fixed length.
        /// </summary>
        private readonly Func<object, int> lengthSelector;
        /// <summary>
        /// Set only by the int constructor, so it stays 0 for selector-built instances; WriteTo
        /// treats -1 specially for strings.
        /// </summary>
        private int fixedLength;
        private Type valueType;
        /// <summary>
        /// The setter is protected, so only subclasses assign the type; TypedExpression&lt;T&gt;
        /// does so right after the base constructor runs.
        /// </summary>
        public Type ValueType { [MethodImpl(MethodImplOptions.NoInlining)] get { return valueType; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { valueType = value; } }

        /// <summary>
        /// In TypedExpression&lt;T&gt; both arguments go straight to the stored reader delegate.
        /// </summary>
        public abstract object Evaluate(IntPtr address, Cursor cursor);

        protected BoundExpression(int length)
        {
            fixedLength = length;
        }

        protected BoundExpression(Func<object, int> selector)
        {
            lengthSelector = selector;
        }

        /// <summary>
        /// Hands this instance and the value to the resolved BoundSelector. WriteTo relies on it
        /// both to size a string write and for its return value.
        /// </summary>
        public int Select(object value)
        {
            return ((BoundSelector)(object)Module1.Invoke(11604))(this, value);
        }

        /// <summary>
        /// Wraps reader in a TypedExpression&lt;T&gt; whose ValueType is typeof(T) and whose length
        /// is the fixed value passed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundExpression Create<T>(Func<IntPtr, Cursor, T> reader, int length)
        {
            return new TypedExpression<T>(reader, length);
        }

        /// <summary>
        /// Same as the fixed-length overload, except the length is computed per value by selector,
        /// which suits data whose size varies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BoundExpression Create<T>(Func<IntPtr, Cursor, T> reader, Func<object, int> selector)
        {
            return new TypedExpression<T>(reader, selector);
        }

        /// <summary>
        /// These public factories each resolve a delegate of the matching nested type and pass
        /// their arguments through unchanged; that delegate decides how the expression is built.
        /// </summary>
        public static BoundExpression Create(int length)
        {
            return ((IntFactory)(object)Module1.Invoke(11605))(length);
        }

        public static BoundExpression Create(ElementDataType dataType)
        {
            return ((SourceFactory)(object)Module1.Invoke(11606))(dataType);
        }

        public static BoundExpression Create(int length, SimulatorVersion version)
        {
            return ((IntSourceFactory)(object)Module1.Invoke(11607))(length, version);
        }

        public static BoundExpression Create(ArrayDescriptor descriptor)
        {
            return ((DescriptorFactory)(object)Module1.Invoke(11608))(descriptor);
        }

        /// <summary>
        /// The private Create overloads follow the same pattern, binding a MemberSource or
        /// FieldKind with a version or a ValueTypeDescriptor.
        /// </summary>
        private static BoundExpression Create(MemberSource source, SimulatorVersion version)
        {
            return ((FieldBinder)(object)Module1.Invoke(11609))(source, version);
        }

        private static BoundExpression Create(MemberSource source, ValueTypeDescriptor descriptor)
        {
            return ((FieldTypeBinder)(object)Module1.Invoke(11610))(source, descriptor);
        }

        private static BoundExpression Create(FieldKind kind, ValueTypeDescriptor descriptor)
        {
            return ((ValueTypeBinder)(object)Module1.Invoke(11611))(kind, descriptor);
        }

        public static BoundExpression Create(FieldKind kind)
        {
            return ((ValueFactory)(object)Module1.Invoke(11612))(kind);
        }

        /// <summary>
        /// The string and name helpers take a raw address plus Cursor, and the string forms also
        /// take a length, all forwarded unchanged to their resolved delegates.
        /// </summary>
        private static string ReadString(IntPtr address, Cursor cursor, int length)
        {
            return ((NativeStringReader)(object)Module1.Invoke(11613))(address, cursor, length);
        }

        private static string LookupString(IntPtr address, Cursor cursor, int length)
        {
            return ((NativeStringLookup)(object)Module1.Invoke(11614))(address, cursor, length);
        }

        private static string ReadName(IntPtr address, Cursor cursor)
        {
            return ((NativeNameReader)(object)Module1.Invoke(11615))(address, cursor);
        }

        private static string LookupName(IntPtr address, Cursor cursor)
        {
            return ((NativeNameLookup)(object)Module1.Invoke(11616))(address, cursor);
        }

        /// <summary>
        /// Takes the target Type and length, so one delegate can read values of any type; nint and
        /// IntPtr are the same type.
        /// </summary>
        private static object ReadValue(nint address, Cursor cursor, Type type, int length)
        {
            return ((NativeValueReader)(object)Module1.Invoke(11617))(address, cursor, type, length);
        }

        /// <summary>
        /// GetLength and GetValueType map a FieldKind, MemberSource, ElementDataType or
        /// ArrayDescriptor to a length or a ValueTypeDescriptor through resolved delegates.
        /// </summary>
        private static int GetLength(FieldKind kind)
        {
            return ((ValueLengthSelector)(object)Module1.Invoke(11618))(kind);
        }

        private static int GetLength(MemberSource source)
        {
            return ((FieldLengthSelector)(object)Module1.Invoke(11619))(source);
        }

        private static ValueTypeDescriptor GetValueType(ElementDataType dataType)
        {
            return ((SourceTypeSelector)(object)Module1.Invoke(11620))(dataType);
        }

        private static ValueTypeDescriptor GetValueType(FieldKind kind)
        {
            return ((ValueTypeSelector)(object)Module1.Invoke(11621))(kind);
        }

        private static ValueTypeDescriptor GetValueType(ArrayDescriptor descriptor)
        {
            return ((DescriptorTypeSelector)(object)Module1.Invoke(11622))(descriptor);
        }

        private static ValueTypeDescriptor GetValueType(MemberSource source, SimulatorVersion version)
        {
            return ((FieldTypeSelector)(object)Module1.Invoke(11623))(source, version);
        }

        /// <summary>
        /// Writes value to unmanaged memory at destination. The return value is Select(value), the
        /// length this expression reports for the value, not a count measured from the write
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe int WriteTo(object value, IntPtr destination)
        {
            string text = value as string;
            if (text != null)
            {
                // -1 writes the whole string with no length argument. Any other value, including
                // the default 0 of selector-built instances, passes Select(value) as the length.
                if (fixedLength == -1)
                {
                    NativeStringWriter.Write(destination, 0, text);
                }
                else
                {
                    NativeStringWriter.Write(destination, 0, text, Select(value));
                }
            }
            else
            {
                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    // Pinning stops the garbage collector from moving the array while its pointer
                    // is used; exactly bytes.Length bytes are copied, so destination must have
                    // room for them.
                    fixed (void* source = bytes)
                    {
                        NativeMemoryCopier.Copy(destination.ToPointer(), source, (uint)bytes.Length);
                    }
                }
                else
                {
                    // Values that are neither string nor byte[] are marshaled as structures; false
                    // means the old contents at destination are not freed first.
                    Marshal.StructureToPtr(value, destination, false);
                }
            }
            return Select(value);
        }

        /// <summary>
        /// Signatures of the resolved callables. Each cast above must match the object
        /// Module1.Invoke returns for its number, or the cast throws InvalidCastException.
        /// </summary>
        delegate int BoundSelector(BoundExpression expression, object value);
        delegate BoundExpression IntFactory(int length);
        delegate BoundExpression SourceFactory(ElementDataType dataType);
        delegate BoundExpression IntSourceFactory(int length, SimulatorVersion version);
        delegate BoundExpression DescriptorFactory(ArrayDescriptor descriptor);
        delegate BoundExpression FieldBinder(MemberSource source, SimulatorVersion version);
        delegate BoundExpression FieldTypeBinder(MemberSource source, ValueTypeDescriptor descriptor);
        delegate BoundExpression ValueTypeBinder(FieldKind kind, ValueTypeDescriptor descriptor);
        delegate BoundExpression ValueFactory(FieldKind kind);
        delegate string NativeStringReader(IntPtr address, Cursor cursor, int length);
        delegate string NativeStringLookup(IntPtr address, Cursor cursor, int length);
        delegate string NativeNameReader(IntPtr address, Cursor cursor);
        delegate string NativeNameLookup(IntPtr address, Cursor cursor);
        delegate object NativeValueReader(nint address, Cursor cursor, Type type, int length);
        delegate int ValueLengthSelector(FieldKind kind);
        delegate int FieldLengthSelector(MemberSource source);
        delegate ValueTypeDescriptor SourceTypeSelector(ElementDataType dataType);
        delegate ValueTypeDescriptor ValueTypeSelector(FieldKind kind);
        delegate ValueTypeDescriptor DescriptorTypeSelector(ArrayDescriptor descriptor);
        delegate ValueTypeDescriptor FieldTypeSelector(MemberSource source, SimulatorVersion version);

        /// <summary>
        /// Holds the length a resolved delegate uses to read a byte array; Evaluate passes this
        /// instance along with the address and cursor.
        /// </summary>
        sealed class BytesInvoker
        {
            public int length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BytesInvoker() { }

            delegate byte[] BytesEvaluator(BytesInvoker invoker, nint address, Cursor cursor);

            internal byte[] Evaluate(nint address, Cursor cursor)
            {
                return ((BytesEvaluator)(object)Module1.Invoke(11624))(this, address, cursor);
            }
        }

        /// <summary>
        /// Carries both an element Type and a length for its resolved delegate, so one reader can
        /// produce values of different types.
        /// </summary>
        sealed class ObjectInvoker
        {
            public Type elementType;
            public int length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ObjectInvoker() { }

            delegate object ObjectEvaluator(ObjectInvoker invoker, nint address, Cursor cursor);

            internal object Evaluate(nint address, Cursor cursor)
            {
                return ((ObjectEvaluator)(object)Module1.Invoke(11625))(this, address, cursor);
            }
        }

        /// <summary>
        /// Holds a shared Instance plus methods that match Func&lt;object,int&gt;, the shape of a
        /// length selector. GetStringLength, MeasureStringLength and ComputeStringLength each
        /// return the character count, e.g. 5 for "hello".
        /// </summary>
        [Serializable]
        sealed class StringLengthHelper
        {
            public static readonly StringLengthHelper Instance = new StringLengthHelper();
            /// <summary>
            /// Static slots with the same delegate type the selector constructor accepts.
            /// </summary>
            public static Func<object, int> LengthSelectorA;

            public static Func<object, int> LengthSelectorB;

            public static Func<object, int> LengthSelectorC;

            public static Func<object, int> LengthSelectorD;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StringLengthHelper() { }

            /// <summary>
            /// The cast throws InvalidCastException for a non-string; the Length access throws
            /// NullReferenceException for null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetStringLength(object value)
            {
                return ((string)value).Length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int MeasureStringLength(object value)
            {
                return ((string)value).Length;
            }

            delegate int LengthEvaluator(StringLengthHelper helper, object value);

            /// <summary>
            /// Unlike the other three, this forwards the helper and value to a resolved delegate.
            /// </summary>
            internal int InvokeStringLength(object value)
            {
                return ((LengthEvaluator)(object)Module1.Invoke(11626))(this, value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int ComputeStringLength(object value)
            {
                return ((string)value).Length;
            }
        }

        /// <summary>
        /// Like ObjectInvoker, but describes its element with a ValueTypeDescriptor, which also
        /// carries a nullable flag.
        /// </summary>
        sealed class ObjectNodeInvoker
        {
            public ValueTypeDescriptor elementType;
            public int length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ObjectNodeInvoker() { }

            delegate object ObjectNodeEvaluator(ObjectNodeInvoker invoker, nint address, Cursor cursor);

            internal object Evaluate(nint address, Cursor cursor)
            {
                return ((ObjectNodeEvaluator)(object)Module1.Invoke(11627))(this, address, cursor);
            }
        }

        /// <summary>
        /// One length shared by two resolved readers, ReadString and ReadName, each receiving this
        /// instance, the address and the cursor.
        /// </summary>
        sealed class StringInvoker
        {
            public int length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StringInvoker() { }

            delegate string StringEvaluator(StringInvoker invoker, nint address, Cursor cursor);

            internal string ReadString(nint address, Cursor cursor)
            {
                return ((StringEvaluator)(object)Module1.Invoke(11628))(this, address, cursor);
            }

            delegate string StringNodeEvaluator(StringInvoker invoker, nint address, Cursor cursor);

            internal string ReadName(nint address, Cursor cursor)
            {
                return ((StringNodeEvaluator)(object)Module1.Invoke(11629))(this, address, cursor);
            }
        }

        /// <summary>
        /// Has the same fields as ObjectNodeInvoker but is routed to a different resolved delegate.
        /// </summary>
        sealed class TypedObjectInvoker
        {
            public ValueTypeDescriptor elementType;
            public int length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TypedObjectInvoker() { }

            delegate object TypedObjectEvaluator(TypedObjectInvoker invoker, nint address, Cursor cursor);

            internal object Evaluate(nint address, Cursor cursor)
            {
                return ((TypedObjectEvaluator)(object)Module1.Invoke(11630))(this, address, cursor);
            }
        }

        /// <summary>
        /// Holds only a length for its single resolved string reader.
        /// </summary>
        sealed class StringCallbackInvoker
        {
            public int length;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StringCallbackInvoker() { }

            delegate string StringCallbackEvaluator(StringCallbackInvoker invoker, nint address, Cursor cursor);

            internal string ReadString(nint address, Cursor cursor)
            {
                return ((StringCallbackEvaluator)(object)Module1.Invoke(11631))(this, address, cursor);
            }
        }
    }
}
