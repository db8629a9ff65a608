/*
 * Keeps one static cache of page states keyed by string; the private constructor builds the
 * thread-safe dictionary and starts warming.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

internal partial class PageCacheManager
{
    private static PageCacheManager instance;

    private readonly ConcurrentDictionary<string, CacheEntry2<PageState>> entries;

    private PageCacheManager()
    {
        entries = new ConcurrentDictionary<string, CacheEntry2<PageState>>();
        // Not awaited, so construction returns before warming finishes.
        Task.Run(new Func<Task>(WarmCacheAsync));
    }
}
