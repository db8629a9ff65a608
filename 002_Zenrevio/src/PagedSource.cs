/*
 * Pairs a sequence of Formatter sources with three paging values: a first page, a page size and a
 * page count. It produces its elements by passing the instance to a delegate fetched from
 * Module1.Invoke. The page count is either supplied by the caller or derived from the number of
 * sources. A nested cache offers an identity function and a forwarder to each source's
 * GetElements. PagedEnumerator defers MoveNext and GetEnumerator to looked-up delegates while
 * holding its state, current element and creating thread id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

public class PagedSource : Formatter
{
    private int pageSize;

    private int firstPage;

    private int pageCount;

    private IEnumerable<Formatter> sources;

    /// <summary>
    /// Takes pageCount as given, without checking it against the number of sources.
    /// </summary>
    public PagedSource(int firstPage, int pageSize, int pageCount, IEnumerable<Formatter> sources)
    {
        this.pageSize = pageSize;
        this.pageCount = pageCount;
        this.sources = sources;
        this.firstPage = firstPage;
    }

    public PagedSource(int firstPage, int pageSize, IEnumerable<Formatter> sources)
    {
        this.pageSize = pageSize;
        // Rounds up so that a partial last page counts. For example, 10 sources with pageSize 3
        // give 10/3 = 3.33, so pageCount is 4. An empty sequence gives 0 for any positive
        // pageSize. Count() walks the whole sequence here, and a null sources throws
        // ArgumentNullException.
        this.pageCount = (int)Math.Ceiling((double)sources.Count() / (double)pageSize);
        this.sources = sources;
        this.firstPage = firstPage;
    }

    public IEnumerable<System.Xml.Linq.XElement> GetElements()
    {
        // Each call fetches the delegate anew and casts it through object, so any other object
        // type makes the cast throw InvalidCastException.
        return ((PagedSourceTransform)(object)Module1.Invoke.Invoke(13416)).Invoke(this);
    }

    [Serializable]
    private sealed class PagedSourceCache
    {
        public static Func<Formatter, IEnumerable<XElement>> ElementsSelector;
        public static Func<XElement, XElement> IdentitySelector;
        public static readonly PagedSourceCache Instance = new PagedSourceCache();

        internal IEnumerable<XElement> GetSourceElements(Formatter source)
        {
            return source.GetElements();
        }

        /// <summary>
        /// Returns the same element reference it receives.
        /// </summary>
        internal XElement Identity(XElement element)
        {
            return element;
        }
    }

    private sealed class PagedEnumerator : IEnumerable<System.Xml.Linq.XElement>, IEnumerable, IEnumerator<System.Xml.Linq.XElement>, IEnumerator, IDisposable
    {
        private int state;

        private System.Xml.Linq.XElement current;

        private int threadId;

        public PagedSource owner;

        [DebuggerHidden]
        public PagedEnumerator(int initialState)
        {
            // Stores the starting state the caller chose and the managed id of the building
            // thread.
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
                return ((MoveNextHandler)(object)Module1.Invoke.Invoke(13417)).Invoke(this);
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
                return ((GetEnumeratorHandler)(object)Module1.Invoke.Invoke(13418)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<System.Xml.Linq.XElement>)this).GetEnumerator();
        }

        private delegate bool MoveNextHandler(PagedEnumerator enumerator);

        private delegate IEnumerator<XElement> GetEnumeratorHandler(PagedEnumerator enumerator);
    }

    private delegate IEnumerable<XElement> PagedSourceTransform(PagedSource source);
}
