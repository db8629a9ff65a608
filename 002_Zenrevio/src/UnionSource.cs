/*
 * Collects one or more Formatter sources into a single sequence. It produces its elements by
 * passing the instance to a delegate fetched from Module1.Invoke. A nested cache forwards a source
 * to its GetElements. UnionEnumerator is both an enumerable and an enumerator, and its MoveNext
 * and GetEnumerator defer to further looked-up delegates, working on its own state, current
 * element and creating thread id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;

public class UnionSource : Formatter
{
    private IEnumerable<Formatter> sources;

    /// <summary>
    /// A call with a single Formatter picks this overload over the params form. The source is
    /// wrapped in a one-element array, so sources is a sequence here too.
    /// </summary>
    public UnionSource(Formatter source)
    {
        sources = new Formatter[1]
        {
        source
        };
    }

    /// <summary>
    /// An array passed directly is kept by reference, so later changes to that array show up in
    /// sources.
    /// </summary>
    public UnionSource(params Formatter[] sources)
    {
        this.sources = sources;
    }

    /// <summary>
    /// Suits lists and lazy sequences alike, because the sequence is stored without being
    /// enumerated.
    /// </summary>
    public UnionSource(IEnumerable<Formatter> sources)
    {
        this.sources = sources;
    }

    public IEnumerable<System.Xml.Linq.XElement> GetElements()
    {
        return ((UnionSourceTransform)(object)Module1.Invoke.Invoke(13422)).Invoke(this);
    }

    [Serializable]
    private sealed class UnionSourceCache
    {
        public static Func<Formatter, IEnumerable<XElement>> ElementsSelector;
        public static readonly UnionSourceCache Instance = new UnionSourceCache();

        internal IEnumerable<XElement> GetSourceElements(Formatter source)
        {
            return source.GetElements();
        }
    }

    private sealed class UnionEnumerator : IEnumerable<System.Xml.Linq.XElement>, IEnumerable, IEnumerator<System.Xml.Linq.XElement>, IEnumerator, IDisposable
    {
        private int state;

        private System.Xml.Linq.XElement current;

        private int threadId;

        public UnionSource owner;

        [DebuggerHidden]
        public UnionEnumerator(int initialState)
        {
            this.state = initialState;
            this.threadId = Environment.CurrentManagedThreadId;
        }

        [DebuggerHidden]
        void IDisposable.Dispose()
        {
        }

        bool IEnumerator.MoveNext()
        {
            try
            {
                // The handler receives the enumerator itself, so it can read and update state,
                // current and owner. Any exception it throws is rethrown unchanged.
                return ((MoveNextHandler)(object)Module1.Invoke.Invoke(13423)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        System.Xml.Linq.XElement IEnumerator<System.Xml.Linq.XElement>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            // Reset always throws NotSupportedException, so the enumerator cannot be rewound.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        [DebuggerHidden]
        IEnumerator<System.Xml.Linq.XElement> IEnumerable<System.Xml.Linq.XElement>.GetEnumerator()
        {
            try
            {
                return ((GetEnumeratorHandler)(object)Module1.Invoke.Invoke(13424)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form forwards to the generic GetEnumerator, so both go through the
            // same handler.
            return ((IEnumerable<System.Xml.Linq.XElement>)this).GetEnumerator();
        }

        private delegate bool MoveNextHandler(UnionEnumerator enumerator);

        private delegate IEnumerator<XElement> GetEnumeratorHandler(UnionEnumerator enumerator);
    }

    private delegate IEnumerable<XElement> UnionSourceTransform(UnionSource source);
}
