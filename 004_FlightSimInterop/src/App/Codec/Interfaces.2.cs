/*
 * Contracts that separate callers from concrete devices, channels, type loaders, loggers and query
 * builders. Each interface only lists the members an implementation must supply; none declares
 * shared state or a required call order. Some build on others: IQueryBuilder extends IMediaSource,
 * IHardwareRegistry extends IPanelView and IItemList extends IEnumerable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace App.Codec
{
    internal interface IDeviceStatus
    {
        bool IsReady();
        string GetStatusText();
    }

    internal interface IMessageChannel
    {
        void SendMessage(IEntityFilter filter);
        void Flush();

        bool IsOpen
        {
            get;
        }

        string ChannelName
        {
            get;
        }
    }

    internal interface IMessageHandler
    {
        void Apply(object target, object value);
        object Transform(object value);
    }

    internal interface IChannelResolver
    {
        IMessageChannel ResolveChannel(Type type);
    }

    internal interface IValueRange
    {
        double ReadMinimum();
        double ReadMaximum();
    }

    /// <summary>
    /// Position has only a getter, so callers cannot seek through this interface; readiness is
    /// checked per BufferSegment with CanWrite and CanRead.
    /// </summary>
    internal interface IByteStream
    {
        bool CanWrite(BufferSegment segment);
        bool CanRead(BufferSegment segment);
        void Write(byte[] buffer, int offset, int count);
        void Reset();

        int Position
        {
            get;
        }
    }

    internal interface IStatusReport
    {
        bool IsActive
        {
            get;
        }

        int StatusCode
        {
            get;
        }
    }

    /// <summary>
    /// Every method takes plain strings; the With and Combine methods return the base IMediaSource,
    /// so a further builder call needs the result to be an IQueryBuilder, while FindOne returns an
    /// IContentNegotiator instead.
    /// </summary>
    internal interface IQueryBuilder : IMediaSource
    {
        IMediaSource WithName(string name);
        IMediaSource WithAlias(string alias);
        IMediaSource WithPrefix(string prefix);
        IMediaSource WithSuffix(string suffix);
        IMediaSource WithValue(string value);
        IMediaSource WithRange(string name, string from, string to);
        IMediaSource WithFilter(string name, string op, string value, string type);
        IMediaSource WithPair(string key, string value);
        IContentNegotiator FindOne(string name);
        IContentNegotiator FindOne(string name, string scope);
        IMediaSource Combine(string first, string second);
        IMediaSource Combine(string first, string second, string third);
    }

    /// <summary>
    /// T is covariant (out), so an IItemList&lt;string&gt; can be used where an
    /// IItemList&lt;object&gt; is expected; Count gives the size without enumerating.
    /// </summary>
    internal interface IItemList<out T> : IEnumerable<T>, IEnumerable
    {
        int Count
        {
            get;
        }
    }

    internal interface IOptionActivator
    {
        void ActivateOptions();
    }

    internal interface IEntityNameResolver
    {
        string GetEntityName(BeldaLor.GlobalEntityId id);
    }

    /// <summary>
    /// The Read methods return nullable values, so callers must check for null before use;
    /// SendValue is overloaded by payload type: options, a state with a color, a bool or a double.
    /// </summary>
    internal interface IHardwareRegistry : IPanelView
    {
        IEnumerable<CyvoTor.HardwareEntry> GetEntries();
        /// <summary>
        /// Register takes arrays of addresses grouped under HardwareGroupKey keys.
        /// </summary>
        void Register(Dictionary<HardwareGroupKey, CyvoTor.HardwareAddress[]> groups);
        bool? ReadFlag(CyvoTor.HardwareAddress address);
        /// <summary>
        /// This overload adds an offset and a size, unlike the single-address overload below it.
        /// </summary>
        int? ReadValue(CyvoTor.HardwareAddress address, int offset, int size);
        int? ReadValue(CyvoTor.HardwareAddress address);
        int? ReadCount(CyvoTor.HardwareAddress address);
        void SendValue(CyvoTor.HardwareAddress address, IndicatorOptions options);
        void SendValue(CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color);
        void SendValue(CyvoTor.HardwareAddress address, bool value);
        void SendValue(CyvoTor.HardwareAddress address, double value);
    }

    internal interface ITypeLoader
    {
        ConverterInput LoadType(Assembly assembly);
        ConverterInput LoadType(string name);
        ConverterInput FindType(Assembly assembly, Type type);
        ConverterInput FindType(string name, Type type);
        bool IsKnownType(string name);
        ConverterInput[] GetAllTypes();
    }

    internal interface IVersionKey
    {
        /// <summary>
        /// Hashing goes through the caller's non-generic IEqualityComparer, so two keys are only
        /// guaranteed to hash alike under the same comparer.
        /// </summary>
        int ComputeHashWith(IEqualityComparer comparer);

        int SortIndex
        {
            get;
        }

        string DescribeKey();
    }

    internal interface ILogEventFilter
    {
        /// <summary>
        /// Takes a log4net LoggingEvent and returns a bool for whether it passes.
        /// </summary>
        bool ShouldLog(log4net.Core.LoggingEvent loggingEvent);
    }

    internal interface ICommandSink
    {
        void Dispatch(CommandPacket packet);
    }

    internal interface INamedItem
    {
        string Label
        {
            get;
        }
    }

    internal interface IDeviceDescriptor
    {
        string Name
        {
            get;
        }

        bool IsEnabled
        {
            get;
        }

        string Description
        {
            get;
        }
    }
}
