/*
 * Holds the result of a release query, with the export and HTTP status set through property
 * setters. GetReleases passes this instance, a category name and the includeAll flag to
 * FindReleases.
 */
using CyvoTor;
using CyvoTor.Lic.VersionManagement;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;

internal partial class ReleaseCatalog
{
    private ProductExport export;

    /// <summary>
    /// Stays 0 until set, and 0 is not a named HttpStatusCode member.
    /// </summary>
    private HttpStatusCode statusCode;

    public ProductExport Export
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return export;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            export = value;
        }
    }

    public HttpStatusCode StatusCode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return statusCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            statusCode = value;
        }
    }

    public IList<ReleasesData> GetReleases(string categoryName, bool includeAll)
    {
        return FindReleases(this, categoryName, includeAll);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReleaseCatalog()
    {
    }
}
