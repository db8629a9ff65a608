/*
 * Walks a bus's entries as a hand-written resumable iterator. MoveNext first yields each entry of
 * the owner's parent bus that no own entry matches, then every entry in the owner's own list, and
 * after that returns false. The integer state records where to resume between calls. Owner must be
 * assigned before the first MoveNext. Disposal, finishing each phase and producing a fresh
 * enumerator are forwarded to delegates looked up by a numeric key, and any exception they raise
 * is rethrown unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    public partial class IndicatorBus
    {
        private sealed class EntryEnumerator : IEnumerable<Entry>, IEnumerable, IEnumerator<Entry>, IEnumerator, IDisposable
        {
            /// <summary>
            /// 0 means not started; 1 and 2 mean suspended after yielding a parent entry or an own
            /// entry; -3 and -4 mean the parent or own phase is running; any other value ends the
            /// walk at once through the default branch.
            /// </summary>
            private int state;

            /// <summary>
            /// Last yielded entry; before the first successful MoveNext it is the default Entry,
            /// with a null Selectable and Index 0.
            /// </summary>
            private Entry current;

            private int threadId;

            /// <summary>
            /// Bus whose parent and entries are walked; a null Owner throws inside MoveNext, and
            /// the finally block then disposes this object.
            /// </summary>
            public IndicatorBus Owner;

            private IEnumerator<Entry> innerConfigEnumerator;

            /// <summary>
            /// Kept as a mutable struct field so MoveNext advances this stored copy; a List
            /// enumerator throws InvalidOperationException if the owner's list changes during the
            /// walk.
            /// </summary>
            private List<Entry>.Enumerator entryEnumerator;

            [DebuggerHidden]
            public EntryEnumerator(int state)
            {
                this.state = state;
                threadId = Environment.CurrentManagedThreadId;
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                try {
                    ((DisposeHandler)Module1.Invoke.Invoke(13273))(this);
                }
                catch 
                {
                    throw;
                }
            }

            bool IEnumerator.MoveNext()
            {
                // Set on every normal exit; if it stays false because something threw, the finally
                // block disposes the enumerator before the exception propagates.
                bool flag = false;

                bool result;

                try {
                    IndicatorBus owner = Owner;
                    bool inOwnEntries = false;

                    switch (state)
                    {
                        // First call: with no parent the state stays -1, so the parent loop is
                        // skipped and the own-entry phase starts directly.
                        case 0:
                            state = -1;
                            if (owner.parent != null)
                            {
                                innerConfigEnumerator =
                                    owner.parent
                                        .GetEntries()
                                        .GetEnumerator();

                                state = -3;
                            }
                            break;
                        case 1:
                            state = -3;
                            break;
                        // Resuming after an own entry skips the parent phase and goes straight to
                        // the stored list enumerator.
                        case 2:
                            state = -4;
                            inOwnEntries = true;
                            break;
                        // Flag is set here so the finally block does not dispose.
                        default:
                            flag = true;
                            return false;
                    }

                    if (!inOwnEntries)
                    {
                        if (state == -3)
                        {
                            while (innerConfigEnumerator.MoveNext())
                            {
                                // A fresh matcher per candidate keeps Candidate fixed while Any
                                // tests it against each own entry.
                                EntryMatcher matcher =
                                    new EntryMatcher();

                                matcher.Candidate =
                                    innerConfigEnumerator.Current;

                                // Any stops at the first own entry that matches, and with an empty
                                // own list it excludes nothing. Example: the parent holds A and B,
                                // and the owner holds one entry that matches B; this loop yields
                                // only A.
                                if (
                                    !owner.entries
                                        .Any(
                                            new Func<
                                                Entry,
                                                bool>(
                                                matcher
                                                    .Matches
                                            )
                                        )
                                )
                                {
                                    current =
                                        matcher
                                            .Candidate;

                                    state = 1;
                                    flag = true;
                                    return true;
                                }
                            }

                            // Parent phase is done: finish it and drop its enumerator before
                            // switching to the owner's list.
                            FinishOuter();
                            innerConfigEnumerator = null;
                        }

                        entryEnumerator =
                            owner.entries
                                .GetEnumerator();

                        state = -4;
                    }

                    // Own entries are yielded in list order with no matching.
                    if (entryEnumerator.MoveNext())
                    {
                        Entry entry =
                            entryEnumerator.Current;

                        current = entry;
                        state = 2;
                        flag = true;
                        return true;
                    }

                    DisposeEntries();
                    entryEnumerator = default(List<Entry>.Enumerator);

                    result = false;
                    flag = true;
                }
                finally {
                    if(!flag)
                        ((IDisposable)this).Dispose();
                }

                return result;
            }

            private void FinishOuter()
            {
                try {
                    ((FinishOuterHandler)Module1.Invoke.Invoke(13274))(this);
                }
                catch 
                {
                    throw;
                }
            }

            private void DisposeEntries()
            {
                try {
                    ((DisposeEntriesHandler)Module1.Invoke.Invoke(13275))(this);
                }
                catch 
                {
                    throw;
                }
            }

            Entry IEnumerator<Entry>.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // The walk cannot restart in place; a new enumerator is needed.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<Entry> IEnumerable<Entry>.GetEnumerator()
            {
                try {
                    return ((GetEnumeratorHandler)Module1.Invoke.Invoke(13276))(this);
                }
                catch 
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<Entry>)this).GetEnumerator();
            }

            private delegate void DisposeHandler(EntryEnumerator enumerator);

            private delegate void FinishOuterHandler(EntryEnumerator enumerator);

            private delegate void DisposeEntriesHandler(EntryEnumerator enumerator);

            private delegate IEnumerator<Entry> GetEnumeratorHandler(EntryEnumerator enumerator);
        }
    }
}
