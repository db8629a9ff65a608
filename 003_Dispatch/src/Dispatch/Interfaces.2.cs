/*
 * Declares small contracts for attribute lookup, equality comparers, type conversion, item listing
 * and chainable sequences, along with the callback signature for serialization errors. They are
 * only declarations, so the behavior behind each comes from the types that implement them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Dispatch
{
    internal interface IGaugeControl
    {
        void SetIndentLevel(int level);
    }

    /// <summary>
    /// The callback receives the object involved, the streaming context and an ErrorContextInfo
    /// that describes the error.
    /// </summary>
    internal delegate void SerializationErrorHandler(object o, StreamingContext context, ErrorContextInfo errorContext);

    internal interface IPathSegment : ICombinable
    {
        void Populate(ICombinable source);
        string ConvertName(string name);
    }

    internal interface IAttributeProvider
    {
        IList<Attribute> GetAttributes(bool inherit);
        IList<Attribute> GetAttributes(Type attributeType, bool inherit);
    }

    /// <summary>
    /// T is contravariant, so an IComparerProvider2&lt;object&gt; can be used where an
    /// IComparerProvider2&lt;string&gt; is required.
    /// </summary>
    internal interface IComparerProvider2<in T>
    {
        IEqualityComparer<T> Comparer
        {
            get;
        }
    }

    internal interface ITypeConverter
    {
        Type ResolveType(Type type);
        /// <summary>
        /// ToSerializable and FromSerializable each take the target Type alongside the value.
        /// </summary>
        object ToSerializable(object value, Type type);
        object FromSerializable(object value, Type type);
    }

    internal interface IItemsProvider
    {
        ReadOnlyCollection<RecordItem> GetItems();
    }

    /// <summary>
    /// Clone, Append and Distinct return the sequence interface itself, so calls can be chained.
    /// </summary>
    internal interface IFluentSequence<T> : IEnumerable<T>, IEnumerable
    {
        IFluentSequence<T> Clone();
        T First();
        IFluentSequence<T> Append(T item);
        IFluentSequence<T> Distinct();
    }
}
