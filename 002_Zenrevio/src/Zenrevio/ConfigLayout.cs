using CyvoTor;
using System.Collections.Generic;

namespace ZenreVio
{
    internal static class ConfigLayout
    {
        /// <summary>
        /// Merges updates into releases. An entry counts as the same release when both Id and Name
        /// match, and in that case it is overwritten.
        /// </summary>
        public static void DisableDisk(this IList<ReleasesData> releases, ICollection<ReleasesData> updates)
        {
            foreach (ReleasesData item in updates)
            {
                releases.DisableDisk(item, (ReleasesData existing, ReleasesData candidate)
                    => ActionConverter.DisableDisk(existing.Id, candidate.Id) && ActionConverter.DisableDisk(existing.Name, candidate.Name));
            }
        }
    }
}
