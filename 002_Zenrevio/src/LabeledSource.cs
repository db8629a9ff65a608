/*
 * Groups a sequence of Formatter sources under an optional label and a class string that always
 * starts with "well". It then hands the instance to a delegate from Module1.Invoke to produce its
 * elements. A nested cache forwards a single source to its GetElements. LabeledEnumerator is both
 * an enumerable and an enumerator, and its MoveNext and GetEnumerator also defer to looked-up
 * delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;

public class LabeledSource : Formatter
{
    private IEnumerable<Formatter> sources;
    private string label;

    private string className;

    /// <summary>
    /// Chains to the three-argument constructor with a null extra class, so className ends up as
    /// just "well".
    /// </summary>
    public LabeledSource(string label, IEnumerable<Formatter> sources)
        : this(label, null, sources)
    {
    }

    public LabeledSource(string label, string extraClass, IEnumerable<Formatter> sources)
    {
        this.label = label;
        this.sources = sources;
        // Appends the extra class after a space only when one is given. For example, extraClass
        // "compact" gives "well compact", and null gives "well".
        this.className = "well" + ((extraClass == null) ? "" : (" " + extraClass));
    }

    /// <summary>
    /// Chains through the two-argument constructor, so both label and the extra class are null and
    /// className is "well".
    /// </summary>
    public LabeledSource(IEnumerable<Formatter> sources)
        : this(null, sources)
    {
    }

    public IEnumerable<System.Xml.Linq.XElement> GetElements()
    {
        // The result comes wholly from the delegate returned for this fixed key. If the returned
        // object is of any other type, the cast throws InvalidCastException.
        return ((LabeledSourceTransform)(object)Module1.Invoke.Invoke(13419)).Invoke(this);
    }

    [Serializable]
    private sealed class LabeledSourceCache
    {
        public static Func<Formatter, IEnumerable<XElement>> ElementsSelector;
        public static readonly LabeledSourceCache Instance = new LabeledSourceCache();

        /// <summary>
        /// Forwards to the source's own GetElements and returns its sequence as is.
        /// </summary>
        internal IEnumerable<XElement> GetSourceElements(Formatter source)
        {
            return source.GetElements();
        }
    }

    private sealed class LabeledEnumerator : IEnumerable<System.Xml.Linq.XElement>, IEnumerable, IEnumerator<System.Xml.Linq.XElement>, IEnumerator, IDisposable
    {
        private int state;

        private System.Xml.Linq.XElement current;

        private int threadId;

        public LabeledSource owner;

        [DebuggerHidden]
        public LabeledEnumerator(int initialState)
        {
            // Keeps the starting state and the managed id of the thread that constructed the
            // enumerator.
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
                return ((MoveNextHandler)(object)Module1.Invoke.Invoke(13420)).Invoke(this);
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
                return ((GetEnumeratorHandler)(object)Module1.Invoke.Invoke(13421)).Invoke(this);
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

        private delegate bool MoveNextHandler(LabeledEnumerator enumerator);

        private delegate IEnumerator<XElement> GetEnumeratorHandler(LabeledEnumerator enumerator);
    }

    private delegate IEnumerable<XElement> LabeledSourceTransform(LabeledSource source);
}
