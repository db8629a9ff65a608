/*
 * Keeps a BoundValue<bool> and two Formatter sources, and yields its elements through a delegate
 * looked up in Module1.Invoke, which receives the whole instance. The nested FilteredEnumerator is
 * both an enumerable and an enumerator. Its MoveNext and GetEnumerator likewise defer to looked-up
 * delegates. It keeps the state, the current element and the creating thread id that those
 * delegates work on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;

public class FilteredSource : Formatter
{
    private Formatter primary;
    private Formatter secondary;
    private BoundValue<bool> filter;

    public FilteredSource(BoundValue<bool> filter, Formatter primary, Formatter secondary)
    {
        this.primary = primary;
        this.secondary = secondary;
        this.filter = filter;
    }

    public IEnumerable<System.Xml.Linq.XElement> GetElements()
    {
        // The object from Module1.Invoke is cast through object to FilterTransform, so any other
        // type makes this throw InvalidCastException. The lookup is repeated on every call.
        return ((FilterTransform)(object)Module1.Invoke.Invoke(13413)).Invoke(this);
    }

    private sealed class FilteredEnumerator : IEnumerable<XElement>, IEnumerable, IEnumerator<XElement>, IEnumerator, IDisposable
    {
        private int state;
        private XElement current;

        private int threadId;

        public FilteredSource Owner;

        [DebuggerHidden]
        public FilteredEnumerator(int initialState)
        {
            this.state = initialState;
            // Captures the managed id of the thread that built the enumerator, alongside the
            // starting state the caller chose.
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
                // The catch only rethrows, so an exception from the handler reaches the caller
                // with its stack intact.
                return ((MoveNextHandler)(object)Module1.Invoke.Invoke(13414)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        XElement IEnumerator<XElement>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Reset always throws NotSupportedException, so a consumer cannot rewind this enumerator.
        /// </summary>
        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        IEnumerator<System.Xml.Linq.XElement> IEnumerable<System.Xml.Linq.XElement>.GetEnumerator()
        {
            try
            {
                return ((GetEnumeratorHandler)(object)Module1.Invoke.Invoke(13415)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<XElement>)this).GetEnumerator();
        }

        private delegate bool MoveNextHandler(FilteredEnumerator enumerator);

        private delegate IEnumerator<XElement> GetEnumeratorHandler(FilteredEnumerator enumerator);
    }

    private delegate IEnumerable<XElement> FilterTransform(FilteredSource source);
}
