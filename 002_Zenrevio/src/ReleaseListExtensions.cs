using System.Collections.Generic;
using CyvoTor;

internal static class ReleaseListExtensions
    {
    public static void AddRange(this IList<ReleasesData> source, ICollection<ReleasesData> collection)
        {
        foreach (var item in collection)
            {
            // Entries with the same version are replaced, so a later item in the collection wins
            // over an earlier one.
            source.AddOrReplace(item, (x, y) => x.Entry.Version == y.Entry.Version);
            }
        }
    }
