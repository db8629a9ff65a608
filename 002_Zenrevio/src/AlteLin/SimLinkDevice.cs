namespace AlteLin
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using BeldaLor;
    using CyvoTor;

    public static class SequenceExtensions
    {
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var seenKeys = new HashSet<TKey>();
            // Evaluation is deferred and streaming: nothing is read until enumeration starts, and
            // each enumeration starts with a fresh key set.
            foreach (var element in source)
            {
                // HashSet.Add returns false for a key already seen, so only the first element for
                // each key is yielded, in source order. A null key is allowed and counts as one
                // key.
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }

    public static class ListExtensions
    {
        public static bool ReplaceFirst<T>(this IList<T> list, Func<T, bool> predicate, T replacement)
        {
            // A null element that matches the predicate reads the same as no match, so nothing is
            // replaced and false is returned.
            var index = -1;
            for (var i = 0; i < list.Count; i++)
            {
                if (predicate(list[i]))
                {
                    index = i;
                    break;
                }
            }

            var match = index >= 0 ? list[index] : default(T);
            if (index >= 0 && match != null)
            {
                // The slot of the first matching element is the one overwritten.
                list[index] = replacement;
            }

            return index >= 0 && match != null;
        }
    }

    public static class NativeStringExtensions
    {
        public static string ToNativeFormat(this string value)
        {
            try
            {
                // The delegate is resolved by number on every call and not cached. The bare
                // rethrow keeps the original stack trace.
                return ((ToNativeFormatFunc)Module1.Invoke.Invoke(15404)).Invoke(value);
            }
            catch
            {
                throw;
            }
        }

        public static string ToNativeAlternate(this string value)
        {
            try
            {
                return ((ToNativeAlternateFunc)Module1.Invoke.Invoke(15405)).Invoke(value);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveSubstring(this string value, string text)
        {
            // Every occurrence is removed, not only the first. For example, "a-b-c" with "-" gives
            // "abc".
            return value.Replace(text, string.Empty);
        }

        public static int CountNativeMatches(this string value, string text)
        {
            try
            {
                return ((CountNativeMatchesFunc)Module1.Invoke.Invoke(15406)).Invoke(value, text);
            }
            catch
            {
                throw;
            }
        }

        private delegate string ToNativeFormatFunc(string value);

        private delegate string ToNativeAlternateFunc(string value);

        private delegate int CountNativeMatchesFunc(string value, string text);
    }

    internal class HardwareIndicatorPanel : IPanelView, IHardwareProvider
    {
        /// <summary>
        /// Keyed by int. Nothing shown here fills or reads it.
        /// </summary>
        private Dictionary<int, AnalogValueElement> analogElements = new Dictionary<int, AnalogValueElement>();

        public System.Windows.Forms.TreeNode CreateTreeNode()
        {
            // Returning null means this panel adds no node to the host's tree.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<string> GetNames()
        {
            // The -2 state marks an enumerable that has not yet handed out an enumerator.
            // Enumeration itself happens in the resolved MoveNext.
            return new HardwareNameIterator(-2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSdkTag()
        {
            // This tag is a fixed literal, so every instance reports the same value.
            return "sdk";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsActive()
        {
            // This always reports active, whatever the power or backlight calls passed in.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> colors)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool powered)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOutput(HardwareAddress address, bool primary, bool secondary)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool enabled)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh4()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnStop()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<HardwareEntry> GetHardwareEntries()
        {
            return new HardwareEntryIterator(-2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> map)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? GetHardwareState(HardwareAddress address)
        {
            // Null is always returned, for every address, so callers get no known on/off state
            // from this panel.
            return null;
        }

        /// <summary>
        /// The range bounds are passed through unchanged. The result is null when the resolved
        /// reader returns no value.
        /// </summary>
        public int? ReadValue(HardwareAddress address, int rangeStart, int rangeEnd)
        {
            try
            {
                // The panel instance is passed along so the resolved reader can use this panel's
                // own state.
                return ((ReadIndicatorValueWithRangeDelegate)Module1.Invoke.Invoke(15407)).Invoke(this, address, rangeStart, rangeEnd);
            }
            catch
            {
                throw;
            }
        }

        public int? ReadIndex(HardwareAddress address)
        {
            try
            {
                return ((ReadIndicatorValueDelegate)Module1.Invoke.Invoke(15408)).Invoke(this, address);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is the only reader that returns a fractional level. It is private, so host code
        /// cannot call it.
        /// </summary>
        private double? ReadLevel(HardwareAddress address)
        {
            try
            {
                return ((ReadIndicatorLevelDelegate)Module1.Invoke.Invoke(15409)).Invoke(this, address);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is a hand-written iterator: the same object acts as both the sequence and its
        /// enumerator.
        /// </summary>
        private sealed class HardwareNameIterator : IEnumerable<string>, IEnumerator<string>
        {
            private int state;
            private string current;
            private int threadId;

            public HardwareNameIterator(int state)
            {
                this.state = state;
                // The creating thread is recorded along with the state, which lets GetEnumerator
                // tell which thread is enumerating.
                threadId = Environment.CurrentManagedThreadId;
            }

            void IDisposable.Dispose()
            {
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    return ((MoveNextDelegate)Module1.Invoke.Invoke(15410)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            string IEnumerator<string>.Current
            {
                get
                {
                    return current;
                }
            }

            void IEnumerator.Reset()
            {
                // Reset is not supported. To iterate again, call GetNames again rather than
                // rewinding.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                get
                {
                    return current;
                }
            }

            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                try
                {
                    // Whether this instance is reused or a fresh enumerator is returned is decided
                    // by the resolved delegate.
                    return ((GetEnumeratorDelegate)Module1.Invoke.Invoke(15411)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
            }

            private delegate bool MoveNextDelegate(HardwareNameIterator iterator);

            private delegate IEnumerator<string> GetEnumeratorDelegate(HardwareNameIterator iterator);
        }

        /// <summary>
        /// This follows the same pattern as HardwareNameIterator, but yields HardwareEntry values
        /// resolved through their own numbers.
        /// </summary>
        private sealed class HardwareEntryIterator : IEnumerable<HardwareEntry>, IEnumerator<HardwareEntry>
        {
            private int state;
            private HardwareEntry current;
            private int threadId;

            public HardwareEntryIterator(int state)
            {
                this.state = state;
                threadId = Environment.CurrentManagedThreadId;
            }

            void IDisposable.Dispose()
            {
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    return ((MoveNextDelegate)Module1.Invoke.Invoke(15412)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            HardwareEntry IEnumerator<HardwareEntry>.Current
            {
                get
                {
                    return current;
                }
            }

            void IEnumerator.Reset()
            {
                // To iterate again, call GetHardwareEntries again, because rewinding is not
                // supported.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                get
                {
                    return current;
                }
            }

            IEnumerator<HardwareEntry> IEnumerable<HardwareEntry>.GetEnumerator()
            {
                try
                {
                    return ((GetEnumeratorDelegate)Module1.Invoke.Invoke(15413)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<HardwareEntry>)this).GetEnumerator();
            }

            private delegate bool MoveNextDelegate(HardwareEntryIterator iterator);

            private delegate IEnumerator<HardwareEntry> GetEnumeratorDelegate(HardwareEntryIterator iterator);
        }

        private delegate int? ReadIndicatorValueWithRangeDelegate(HardwareIndicatorPanel panel, HardwareAddress address, int rangeStart, int rangeEnd);

        private delegate int? ReadIndicatorValueDelegate(HardwareIndicatorPanel panel, HardwareAddress address);

        private delegate double? ReadIndicatorLevelDelegate(HardwareIndicatorPanel panel, HardwareAddress address);
    }

    /// <summary>
    /// These are plain public fields with no checks, so StartValue may be greater than EndValue and
    /// the labels may be null.
    /// </summary>
    internal class PanelLayout
    {
        public string PrimaryLabel;
        public string SecondaryLabel;
        public string TertiaryLabel;
        public int StartValue;
        public int EndValue;
    }
}
