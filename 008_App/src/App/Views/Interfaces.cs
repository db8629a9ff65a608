using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace App.Views
{
    internal interface IPropertyAccessor
    {
        object GetMember(object target, string name);

        string ToText(object target, object value);

        bool Matches(object target, object value);

        void SetMember(object target, string name, object value);
    }

    internal interface ILocalizable
    {
        T Create<T>(IWebCallResult result);
    }

    internal interface IAsyncHandler<in TRequest, TResponse> where TRequest : IAsyncRequest<TResponse>
    {
        Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken);
    }

    internal interface IArrayHolder
    {
        Array Items { get; }
    }

    internal interface IChainableNode : IParentLinked
    {
        void Attach(IParentLinked parent);

        string FormatName(string name);
    }

    internal interface ITypeResolver2
    {
        Type ResolveType(string assemblyName, string typeName);

        void SplitTypeName(Type type, out string assemblyName, out string typeName);
    }

    internal interface IParentLinked
    {
        IParentLinked Link(IParentLinked other);
    }

    [GeneratedCode("simple-json", "1.0.0")]
    internal interface IJsonSerializer
    {
        bool TryDeserialize(object input, out object output);

        object Deserialize(object value, Type type);
    }

    internal interface IComparerProvider<in T>
    {
        IComparer<T> Comparer { get; }
    }

    internal interface ICountableSequence<out T> : IEnumerable<T>, IEnumerable
    {
        int Count { get; }
    }

    internal interface IEventSink
    {
        void Consume(EventData data);
    }

    public interface IFlagSettable : ILevelControl, IFlightData
    {
        void SetFlags(bool first, bool second);
    }
}
