/*
 * Gathers small shared contracts: public refresh and start/stop interfaces, delegates for stream
 * lookup, paired callbacks and event handlers, and enums and narrow interfaces for collections,
 * logging, device channels, comparison and reflection options. These are declarations only, so
 * behavior rests with implementations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace AlteLin
{
    public interface ControlSource
    {
        void Refresh();
    }

    /// <summary>
    /// Maps an entry name to a Stream.
    /// </summary>
    internal delegate Stream EntryStreamProvider(string entryName);

    public enum AudioSource
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4
    }

    /// <summary>
    /// A single-member enum whose only value is 50.
    /// </summary>
    internal enum ProtocolVersion
    {
        version = 50
    }

    public enum DateTimeKindMode
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3
    }

    internal delegate void PairAction<T1, T2>(T1 first, T2 second);

    internal enum ComparisonOperator
    {
        /// <summary>
        /// Each operator keeps its symbol in a DescriptionAttribute, readable through reflection.
        /// The numeric values 0–5 are independent of the symbols.
        /// </summary>
        [Description(">")]
        GreaterThan = 0,
        [Description(">=")]
        GreaterThanOrEqualTo = 1,
        [Description("<")]
        LesserThan = 2,
        [Description("<=")]
        LesserThanOrEqualTo = 3,
        [Description("=")]
        EqualTo = 4,
        [Description("!=")]
        NotEqualTo = 5
    }

    internal interface IErrorListener
    {
        void OnStart();
        void OnError(Exception exception);
    }

    internal interface IChainableEnumerable<T> : IEnumerable<T>
    {
        IChainableEnumerable<T> Flatten();
        IChainableEnumerable<T> Include(T item);
        IChainableEnumerable<T> Distinct();
        T First();
    }

    internal interface IDeviceChannel
    {
        IChannelReader ReadChannel(short channel);
        void Subscribe(Action<object> callback, object state, short channel, ExecutionContextFlags flags);
        void ReadValue(short channel);
    }

    /// <summary>
    /// T is covariant, so an IDeviceChannel&lt;string&gt; can stand in for an
    /// IDeviceChannel&lt;object&gt;. Here ReadValue returns T, whereas the non-generic form returns
    /// void.
    /// </summary>
    internal interface IDeviceChannel<out T>
    {
        IChannelReader ReadChannel(short channel);
        void Subscribe(Action<object> callback, object state, short channel, ExecutionContextFlags flags);
        T ReadValue(short channel);
    }

    /// <summary>
    /// Default and Itself share value 1, so ToString may print either name. WithMembers is Itself |
    /// Members (1|2 = 3).
    /// </summary>
    [Flags]
    internal enum ReflectionScope
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3
    }

    internal enum RefreshPolicy
    {
        Always = 0,
        OnChanged = 1
    }

    internal interface ITimestampListener
    {
        void OnTimestamp(long timestamp);
    }

    internal interface IConfigurable
    {
        bool IsEnabled();
    }

    internal enum LicenseEdition
    {
        ACADEMIC = 0,
        PROFESSIONAL = 1,
        PROFESSIONAL_PLUS = 2,
        UNKNOWN = 3
    }

    internal interface ICountable<out T> : IEnumerable<T>
    {
        int Count { get; }
    }

    /// <summary>
    /// TCursor must be a struct implementing ISequenceCursor&lt;T&gt;, so GetSource returns it by
    /// value and the caller works on its own copy.
    /// </summary>
    internal interface IConvertibleSource<out T, TCursor> where TCursor : struct, ISequenceCursor<T>
    {
        TCursor GetSource();
    }

    internal interface IDynamicCollection<T> : IEnumerable<T>
    {
        void Add(T item);
        /// <summary>
        /// TryTake reports success through its bool result, and IndexOf accepts object rather than
        /// T.
        /// </summary>
        bool TryTake(out T item);
        int IndexOf(object item);
    }

    internal interface ILogSink
    {
        void Flush();
        /// <summary>
        /// Takes log4net's LoggingEvent directly, tying implementers to that library.
        /// </summary>
        void Log(log4net.Core.LoggingEvent loggingEvent);
    }

    public interface IControl
    {
        void Start();
        void Stop();
    }

    internal interface IComparerProvider<in T>
    {
        IComparer<T> Comparer { get; }
    }

    public enum IFormatOptions
    {
        Pure = 0,
        FSExtended = 1,
        GalbeRiaExtended = 2
    }

    internal delegate void SenderEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Default is 7, that is Access | Assign | InstantiatedWithFixedConstructorSignature (1|2|4).
    /// InstantiatedNoFixedConstructorSignature (8) is not included.
    /// </summary>
    [Flags]
    internal enum MemberAccessKind
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}
