/*
 * Internal contracts for stepping through values, exposing an array, reading and writing blocks,
 * getting and setting members by name, binary nodes, type-name resolution and property access.
 * They declare members only and hold no state.
 */
using System;

namespace Dispatch
{
    internal interface IValueSource<T>
    {
        T CurrentItem { get; }

        bool MoveNext();
    }

    internal interface IArrayHolder
    {
        Array Items { get; }
    }

    internal interface IBufferStore<T>
    {
        T[] ReadBlock(int minimumLength);

        void WriteBlock(T[] block);
    }

    internal interface IDynamicAccessor
    {
        object GetMember(object target, string name);

        string DescribeValue(object target, object value);

        bool IsEqualValue(object left, object right);

        void SetMember(object target, string name, object value);
    }

    internal interface IBinaryNode
    {
        IBinaryNode Left { get; }

        IBinaryNode Right { get; }
    }

    /// <summary>
    /// The new Left and Right hide the untyped pair, so an implementer supplies both pairs. Because
    /// T is marked out, an IBinaryNode&lt;string&gt; can stand where an IBinaryNode&lt;object&gt;
    /// is asked for.
    /// </summary>
    internal interface IBinaryNode<out T> : IBinaryNode
    {
        new IBinaryNode<T> Left { get; }

        new IBinaryNode<T> Right { get; }
    }

    internal interface ITypeResolver
    {
        Type ResolveType(string assemblyName, string typeName);

        void SplitTypeName(Type type, out string assemblyName, out string typeName);
    }

    internal interface IValueAccessor
    {
        void SetValue(object target, object value);

        object GetValue(object target);
    }
}
