/*
 * Declares a source of generated factories per Request, with an ifErrorReturnDefault flag that
 * defaults to false.
 */
using System;
using System.Linq.Expressions;
using ImTools;

namespace DryIoc
{
    internal interface IConcreteFactoryGenerator
    {
        Factory GetGeneratedFactory(Request request, bool ifErrorReturnDefault = false);

        ImHashMap<KV<Type, object>, ReflectionFactory> GeneratedFactories { get; }
    }
}
