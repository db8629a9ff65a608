/*
 * Keeps optional settings, which may be null, and starts an asynchronous fetch by passing itself
 * and an optional since date to FetchReleasesCore.
 */
using System;

using System.Threading.Tasks;

internal partial class ReleaseDownloader
{
    private readonly ReleaseServiceSettings settings;

    public ReleaseDownloader(ReleaseServiceSettings settings = null)
    {
        this.settings = settings;
    }

    public Task<ReleaseCatalog> FetchReleasesAsync(DateTime? since)
    {
        return FetchReleasesCore(this, since);
    }
}
