/*
 * Keeps three lists of ReleasesData (stable releases, betas and add-ons), merges catalog data from
 * a ReleaseCatalog into them, and answers which release to update to. ExtendWithDataFromService
 * adds entries by Id and re-sorts every list newest first. UpdateActionsAfterLoad then sets the
 * action labels and, on request, numbers entries across all three lists so GetRelease can find one
 * by that number. The update queries filter out withdrawn and unlicensed entries, pick the highest
 * by one shared sort key, and compare it with Configuration.CurrentVersion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CyvoTor.Licensing.Helper;
using Newtonsoft.Json;

namespace CyvoTor
{
    [Serializable]
    internal class ReleasesDataCollection
    {
        public DateTime? LastRetrievalDate { get; set; }
        public List<ReleasesData> Releases { get; set; }
        public IList<ReleasesData> BetaReleases { get; set; }
        public IList<ReleasesData> AddOns { get; set; }


        /// <summary>
        /// Beta releases alone do not count as data; only stable releases or add-ons make this
        /// true.
        /// </summary>
        public bool HasData => Releases.Count > 0 || AddOns.Count > 0;


        [Obfuscation(Exclude = true)]
        public int DownloadIdForDataGrid { get; set; }

        public ReleasesDataCollection()
        {
            Releases = new List<ReleasesData>();
            BetaReleases = new List<ReleasesData>();
            AddOns = new List<ReleasesData>();
        }

        public void ExtendWithDataFromService(
            ReleaseCatalog result)
        {
            var released = result.ReleasesData;

            if (released != null)
            {
                foreach (var release in released)
                {
                    var data = new ReleasesData(
                        release,
                        false);

                    // An Id already in the list keeps its stored fields except IsWithdrawn; only
                    // unseen Ids are appended. Entries built here have no actions until
                    // UpdateActionsAfterLoad runs.
                    if (!TryUpdateExistingRelease(
                        Releases,
                        data))
                    {
                        Releases.Add(data);
                    }
                }
            }

            var betaReleases = result.BetaReleases;

            if (betaReleases != null)
            {
                foreach (var betaRelease in betaReleases)
                {
                    var data = new ReleasesData(
                        betaRelease,
                        false);

                    if (!TryUpdateExistingRelease(
                        BetaReleases,
                        data))
                    {
                        BetaReleases.Add(data);
                    }
                }
            }

            var addOns = result.AddOns;

            if (addOns != null)
            {
                foreach (var addOn in addOns)
                {
                    var data = new ReleasesData(
                        addOn,
                        true);

                    if (!TryUpdateExistingRelease(
                        AddOns,
                        data))
                    {
                        AddOns.Add(data);
                    }
                }
            }

            // Appended entries land at the end, so the lists are re-sorted before anything reads
            // their order.
            SortAll();
        }

        private bool TryUpdateExistingRelease(
            IList<ReleasesData> collection,
            ReleasesData newRelease)
        {
            // Matching uses string equality on Id and takes the first hit, so two entries with
            // null Ids count as the same release.
            var existing = collection.FirstOrDefault(x => x.Id == newRelease.Id);

            if (existing != null)
            {
                existing.IsWithdrawn = newRelease.IsWithdrawn;
                return true;
            }

            return false;
        }

        public ReleasesDataCollection UpdateActionsAfterLoad(bool setDownloadIdForDataGrid)
        {
            // restore actions

            foreach (var release in Releases)
            {
                // Purchase dates are passed as null, so every add-on gets the buy label rather
                // than upgrade & install.
                release.UpdateActions(
                    false,
                    null,
                    null);
            }

            foreach (var release in BetaReleases)
            {
                release.UpdateActions(
                    false,
                    null,
                    null);
            }

            foreach (var release in AddOns)
            {
                release.UpdateActions(
                    true,
                    null,
                    null);
            }


            if (setDownloadIdForDataGrid)
            {
                // set download ids for data grid

                int downloadIdForDataGrid;

                // The counter keeps running across the three lists, so numbers are unique over all
                // of them: with three releases and two betas, releases get 0 to 2, betas get 3 and
                // 4, and add-ons start at 5.
                for (downloadIdForDataGrid = 0; downloadIdForDataGrid < Releases.Count; downloadIdForDataGrid++)
                {
                    Releases[downloadIdForDataGrid].DownloadIdForDataGrid = downloadIdForDataGrid;
                }

                for (var i = 0; i < BetaReleases.Count; i++)
                {
                    BetaReleases[i].DownloadIdForDataGrid = downloadIdForDataGrid;
                    downloadIdForDataGrid += 1;
                }

                for (var j = 0; j < AddOns.Count; j++)
                {
                    AddOns[j].DownloadIdForDataGrid = downloadIdForDataGrid;
                    downloadIdForDataGrid += 1;
                }
            }

            // Returns the same instance so a freshly loaded collection can be processed in one
            // expression.
            return this;
        }

        public ReleasesData GetRelease(int downloadIdForDataGrid)
        {
            // Searches in the same list order the numbers were given in; entries that were never
            // numbered hold the default 0, so id 0 then returns the first stable release.
            var release = Releases.FirstOrDefault(r => r.DownloadIdForDataGrid == downloadIdForDataGrid);

            if (release != null)
            {
                return release;
            }

            release = BetaReleases.FirstOrDefault(r => r.DownloadIdForDataGrid == downloadIdForDataGrid);

            if (release != null)
            {
                return release;
            }

            return AddOns.FirstOrDefault(r => r.DownloadIdForDataGrid == downloadIdForDataGrid);
        }

        public bool NewerVersionIsAvailable(
            SessionState command)
        {
            // Updater files always qualify; setup files qualify only when the command is
            // SessionState.UpdateP3D.
            var releases = Releases.Where(
                r => !r.IsWithdrawn
                     && r.IsLicensed
                     && ((command == SessionState.UpdateP3D &&
                          r.FileName.EndsWith("_setup.exe", StringComparison.OrdinalIgnoreCase))
                         || r.FileName.EndsWith("_updater.exe", StringComparison.OrdinalIgnoreCase)
                        )
            ).ToArray();

            // With no qualifying stable release the answer is false without looking at betas at
            // all.
            if (releases.Length == 0)
            {
                return false;
            }

            // Betas are limited to setup files regardless of the command.
            var betaReleases = BetaReleases.Where(
                (br) => !br.IsWithdrawn
                    && br.IsLicensed
                    && br.FileName.EndsWith("_setup.exe", StringComparison.OrdinalIgnoreCase)).ToArray();

            var max = FindMaxVersion(releases);
            var maxBeta = FindMaxVersion(betaReleases);

            // The picked entries' version strings are parsed with System.Version, so the
            // comparison with the running version is numeric per component.
            return (max != null && new Version(max.Version) > Configuration.CurrentVersion)
                || (maxBeta != null && new Version(maxBeta.Version) > Configuration.CurrentVersion);
        }

        public ReleasesData GetAutoUpdateVersion(
            SessionState command)
        {
            var releases = Releases.Where(
                (r) => !r.IsWithdrawn
                    && r.IsLicensed
                    && ((command == SessionState.UpdateP3D &&
                         r.FileName.EndsWith("_setup.exe", StringComparison.OrdinalIgnoreCase))
                        || r.FileName.EndsWith("_updater.exe", StringComparison.OrdinalIgnoreCase)
                       )
                ).ToArray();

            // Returns null when no stable release qualifies, even if a newer beta exists.
            if (releases.Length == 0)
            {
                return null;
            }

            var betaReleases = BetaReleases.Where(
                (br) => !br.IsWithdrawn
                    && br.IsLicensed
                    && br.FileName.EndsWith("_setup.exe", StringComparison.OrdinalIgnoreCase)).ToArray();

            var max = FindMaxVersion(releases);
            var maxBeta = FindMaxVersion(betaReleases);

            if (max is null && maxBeta is null)
            {
                return null;
            }

            if (max is null)
            {
                return maxBeta;
            }

            if (maxBeta is null)
            {
                return max;
            }

            // Between the top stable and top beta entry the shared sort key decides, so a tie in
            // version goes to the later release date.
            return FindMaxVersion(new[] { max, maxBeta });
        }

        /// <summary>
        /// The release to update to under the user's update preferences: the newest updater that
        /// is licensed and not withdrawn, and, when the preferences take betas, the newest beta
        /// setup as well, chosen as GetAutoUpdateVersion chooses.
        /// </summary>
        public ReleasesData CloseDisk(ZenreVio.Core.BookmarkFactory preferences)
        {
            // Unlike the other queries, stable setup files are never candidates here, and there is
            // no early exit when no stable updater qualifies, so a beta can be returned alone;
            // with no candidates the result is null.
            var candidates = Releases.Where(
                (r) => !r.IsWithdrawn
                    && r.IsLicensed
                    && r.FileName.EndsWith("_updater.exe", StringComparison.OrdinalIgnoreCase));

            if (preferences.IncludeBetaReleases)
            {
                candidates = candidates.Concat(BetaReleases.Where(
                    (br) => !br.IsWithdrawn
                        && br.IsLicensed
                        && br.FileName.EndsWith("_setup.exe", StringComparison.OrdinalIgnoreCase)));
            }

            return FindMaxVersion(candidates.ToArray());
        }

        private ReleasesData FindMaxVersion(ICollection<ReleasesData> collection)
        {
            // The key drops the dots, pads to twelve characters with zeros, appends the release
            // date as yyyyMMdd, and is compared as text. For example, 1.2.3 becomes 123000000000
            // and 1.3 becomes 130000000000, so 1.3 ranks first, and equal versions fall back to
            // the later date. An empty collection gives null.
            return collection
                .OrderByDescending(o =>
                    o.Version.Replace(".", string.Empty).PadRight(12, '0')
                    + o.ReleaseDateStored.ToString("yyyyMMdd")
                )
                .FirstOrDefault();
        }
        public void SortAll()
        {
            // Sorting by version and release date in descending order
            var newReleases = Releases.OrderByDescending(o =>
                o.Version.Replace(".", string.Empty).PadRight(12, '0')
                + o.ReleaseDateStored.ToString("yyyyMMdd")
            ).ToList();

            // Items are removed and re-added instead of assigning a new list, so the same list
            // objects stay in place for anyone holding a reference to them.
            for (int i = Releases.Count - 1; i >= 0; i--)
            {
                Releases.RemoveAt(i);
            }

            foreach (var r in newReleases)
            {
                Releases.Add(r);
            }
            // Sorting beta releases by version and release date in descending order
            var newBetaReleases = BetaReleases.OrderByDescending(o =>
                o.Version.Replace(".", string.Empty).PadRight(12, '0')
                + o.ReleaseDateStored.ToString("yyyyMMdd")
            ).ToList();

            for (int i = BetaReleases.Count - 1; i >= 0; i--)
            {
                BetaReleases.RemoveAt(i);
            }

            foreach (var r in newBetaReleases)
            {
                BetaReleases.Add(r);
            }
            // Sorting add-ons by version and release date in descending order
            var newAddOns = AddOns.OrderByDescending(o =>
                o.Version.Replace(".", string.Empty).PadRight(12, '0')
                + o.ReleaseDateStored.ToString("yyyyMMdd")
            ).ToList();

            for (int i = AddOns.Count - 1; i >= 0; i--)
            {
                AddOns.RemoveAt(i);
            }

            foreach (var r in newAddOns)
            {
                AddOns.Add(r);
            }
        }

        /// <summary>
        /// Uses Newtonsoft default settings, so the public properties of the collection and its
        /// entries are written.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public void DeleteWithdrawnReleases()
        {
            RemoveWithdrawn(Releases);
            RemoveWithdrawn(BetaReleases);
            RemoveWithdrawn(AddOns);
        }

        public void RemoveWithdrawn(IList<ReleasesData> releases)
        {
            if (releases == null || releases.Count == 0)
            {
                return;
            }

            // The matches are copied with ToArray first because removing from the list while the
            // lazy Where is still enumerating it would fail.
            foreach (var r in releases.Where(r => r.IsWithdrawn).ToArray())
            {
                releases.Remove(r);
            }
        }
    }
}
