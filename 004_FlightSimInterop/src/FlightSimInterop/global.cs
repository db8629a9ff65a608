/*
 * Declares update, state, persistence, resource and serial-result enums, a setting-change
 * delegate, and interfaces for logging, converter lookup, display, formatting, message handling,
 * binding, plugin loading, counted sequences, fluent chain building, value matching and array
 * pooling.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net.Core;

namespace FlightSimInterop
{
    /// <summary>
    /// Implicit values run from None = 0 to Finish = 4.
    /// </summary>
    internal enum UpdateMode2 : int
    {
        None,
        Partial,
        Sync,
        Full,
        Finish,
    }

    /// <summary>
    /// The bits combine; for example, CHANGED | BLOCK = 5, and DEFAULT (0) means no bit is set.
    /// </summary>
    [Flags]
    internal enum ItemState : int
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4,
    }

    /// <summary>
    /// TAGGED is 1 here but 2 in ItemState, so casting a value between the two enums does not carry
    /// TAGGED over.
    /// </summary>
    [Flags]
    internal enum EntryFlags : int
    {
        DEFAULT = 0,
        TAGGED = 1,
    }

    internal enum PersistenceMode : int
    {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }

    internal enum ResourceKey : int
    {
        Pure = 0,
        FSExtended = 1,
        GalbeRiaExtended = 2,
    }

    /// <summary>
    /// Success is 0, so a default-initialized SerialResult reads as Success.
    /// </summary>
    internal enum SerialResult : int
    {
        Success = 0,
        Failed = 1,
        NotASerial = 2,
    }

    internal delegate void SettingChangedHandler(object o, string key, object value);

    /// <summary>
    /// The three overloads let a caller report a message alone, with an exception, or with an
    /// exception and an ErrorCode.
    /// </summary>
    internal interface ILogWriter3
    {
        void Report(string message, Exception exception, ErrorCode errorCode);
        void Report(string message, Exception exception);
        void Report(string message);
    }

    internal interface IConverterLookup
    {
        IFeatureModule GetModule(Type type);
    }

    internal interface IDisplayable
    {
        string DisplayName { get; }
    }

    internal interface IStringFormatter
    {
        string Format(object value);
    }

    internal interface IMessageHandler
    {
        void HandleMessage(IGraphicsContext context);
    }

    internal interface IBindingSource
    {
        IRepositoryConfigurator GetBinding();
    }

    internal interface IPluginLoader
    {
        PluginDescriptor LoadPlugin(Assembly assembly);
        PluginDescriptor LoadPlugin(string assemblyPath);
        PluginDescriptor FindPlugin(Assembly assembly, Type type);
        PluginDescriptor FindPlugin(string assemblyPath, Type type);
        bool IsRegistered(string name);
        PluginDescriptor[] GetPlugins();
    }

    /// <summary>
    /// T is covariant, so an ICountedSequence&lt;string&gt; can be used as an
    /// ICountedSequence&lt;object&gt;.
    /// </summary>
    internal interface ICountedSequence<out T> : IEnumerable<T>
    {
        int Count { get; }
    }

    /// <summary>
    /// Reset, Add and Normalize each return a builder, so calls can be chained before Current reads
    /// the result.
    /// </summary>
    internal interface IChainBuilder<T> : IEnumerable<T>
    {
        IChainBuilder<T> Reset();
        IChainBuilder<T> Add(T item);
        IChainBuilder<T> Normalize();
        T Current();
    }

    internal interface ValueIndex<TSource, TValue>
    {
        bool Matches(TValue value);
    }

    /// <summary>
    /// Rent takes a minimum length. Arrays are handed back through Return on the same pool.
    /// </summary>
    internal interface IArrayPool<T>
    {
        T[] Rent(int minimumLength);
        void Return(T[] array);
    }
}
