/*
 * Keeps one value per key, built on first request by the subclass's Create and paired with a
 * stopwatch that restarts on every Get. ProcessCache removes entries idle for longer than
 * EvictionThreshold and disposes the removed values that are IDisposable. Get and the eviction
 * check take the same lock, so an entry can't be evicted between its lookup and the restart of its
 * stopwatch. Dispose disposes and clears all remaining values.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;

namespace TorviTix
{
    public abstract class CacheBase<T, TRemote> : IDisposable
    {
        protected abstract T Create(TRemote arg);
        private readonly ConcurrentDictionary<TRemote, (T Value, Stopwatch Stopwatch)> _cacheDict =
            new ConcurrentDictionary<TRemote, (T Value, Stopwatch Stopwatch)>();

        private Func<TRemote, (T Value, Stopwatch Stopwatch)> _factory;

        private readonly object _evictionLock = new object();

        private TimeSpan EvictionThreshold { get; }

        /// <summary>
        /// The default lifespan is one second.
        /// </summary>
        public CacheBase() : this(TimeSpan.FromSeconds(1d))
        {
        }

        public CacheBase(TimeSpan lifeSpan)
        {
            EvictionThreshold = lifeSpan;
            _factory = CreateInternal;
        }

        public T Get(TRemote remote)
        {
            lock (_evictionLock)
            {
                // Because this runs under the lock, Create runs at most once per key here, even
                // when callers race.
                var (value, sw) = _cacheDict.GetOrAdd(remote, _factory);
                // Restarting measures idle time from the last Get, not from creation. With a 1s
                // threshold, a value read 0.8s after its last use survives for another full
                // second.
                sw.Restart();
                return value;
            }
        }

        private (T, Stopwatch) CreateInternal(TRemote arg) => (Create(arg), Stopwatch.StartNew());

        public void ProcessCache()
        {
            foreach (var item in _cacheDict)
            {
                (T, Stopwatch) value;
                lock (_evictionLock)
                {
                    // An entry is evicted only if it has been idle strictly longer than the
                    // threshold.
                    if (item.Value.Stopwatch.Elapsed <= EvictionThreshold)
                        continue;

                    if (!_cacheDict.TryRemove(item.Key, out value)) continue;
                }

                // Disposal happens outside the lock, after the entry is gone from the dictionary.
                if (value.Item1 is IDisposable d)
                    d.Dispose();
            }
        }

        #region IDisposable Support

        private void ReleaseUnmanagedResources()
        {
            if (_cacheDict is null)
                return;

            foreach (var item in _cacheDict.Values)
            {
                if (item.Value is IDisposable d)
                    d.Dispose();
            }

            _cacheDict.Clear();
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup is already done, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        // This code added to correctly implement the disposable pattern.
        ~CacheBase()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }
        #endregion
    }
}
