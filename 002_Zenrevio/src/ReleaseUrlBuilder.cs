/*
 * Builds release addresses. GetReleaseUri makes a Uri from a string returned by Module1.bfv.
 * BuildVersionPath passes an optional since date to ComposeVersionPath.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class ReleaseUrlBuilder
{
    private readonly ReleaseServiceSettings settings;

    public ReleaseUrlBuilder(ReleaseServiceSettings settings = null)
    {
        this.settings = settings;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Uri GetReleaseUri()
    {
        return new Uri(Module1.bfv<string>(2591262629u));
    }

    public string BuildVersionPath(DateTime? since)
    {
        return ComposeVersionPath(this, since);
    }
}
