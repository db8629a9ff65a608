/*
 * Declares the contracts that the codec's classes implement, covering hardware link control, media
 * chaining, window display, record access, message handling, log4net appending and repositories,
 * type conversion, tracing and start/stop lifecycle. Only declarations appear here, so call order
 * and any shared state come from the implementing classes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using log4net.Core;
using CyvoTor;

namespace App.Codec
{
    internal interface INetworkLinkController
    {
        void ConnectAddresses(HardwareAddress source, HardwareAddress target, double factor);
        void Reset();
        void SetPriority(HardwareAddress address, int priority);
    }

    internal interface IMediaSource
    {
        /// <summary>
        /// Then returns an IMediaSource, so sources can be chained as a.Then(b).Then(c).
        /// </summary>
        IMediaSource Then(IMediaSource next);
    }

    internal interface IWindowLauncher
    {
        void ShowWindow<T>(string title) where T : Form, new();
        /// <summary>
        /// The factory overload drops the new() constraint, so it works for forms that need
        /// constructor arguments.
        /// </summary>
        void ShowWindow<T>(string title, Func<T> factory) where T : Form;
    }

    internal interface IRecordSource
    {
        int GetCount();
        ISnapshot GetSnapshot();
        string GetLabel();
    }

    internal interface IMessageHandler3
    {
        void HandleMessage(MessageEnvelope message);
    }

    /// <summary>
    /// Extends Item and takes whole log4net LoggingEvent arrays, so a batch is handed over in one
    /// call.
    /// </summary>
    internal interface IBulkAppender : Item
    {
        void AppendBulk(LoggingEvent[] loggingEvents);
    }

    internal interface ILifecycle
    {
        void Start();
        void Stop();
    }

    internal interface ITypeConverter2
    {
        Type ResolveType(Type type);
        object ConvertTo(object value, Type targetType);
        object ConvertFrom(object value, Type sourceType);
    }

    internal interface ILogRepository
    {
        void AddAppender(Item appender);
        Item FindLogger(string name);
        void Shutdown();
        Item GetLoggerFor(Item item);
        Item GetLoggerFor(string name);
    }

    internal interface ICondition
    {
        bool IsSatisfied();
    }

    public interface ITraceWriter
    {
        void WriteTrace(TraceLevel level, string message, Exception exception);
    }

    internal interface IElementList<T> : IEnumerable<T>
    {
        IElementList<T> Clone();
        /// <summary>
        /// Push, Reverse and Clone each return a list, so callers keep and use the returned value.
        /// Whether the receiver itself changes is left to each implementation.
        /// </summary>
        IElementList<T> Push(T item);
        IElementList<T> Reverse();
        T Peek();
    }
}
