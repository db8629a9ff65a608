/*
 * Holds one entry of a product release catalog for display. The constructor copies version, file
 * name, dates, title and licensing flags from a ProductReleaseForExport, and UpdateActions later
 * fills the two action slots with labelled DownloadAction objects. For add-ons, the first label
 * depends on whether a product key or subscription date falls after the release date; other
 * releases always get fixed labels. ToString returns the version string.
 */
using System;
using System.Globalization;
using System.Reflection;
using CyvoTor.Lic.VersionManagement;
using ActionItem = CyvoTor.Action1Data;

namespace CyvoTor
{
    [Serializable]
    internal class ReleasesData
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Version { get; set; }
        public string FileName { get; set; }
        public string Id { get; set; }

        [Obfuscation(Exclude = true)]
        public int DownloadIdForDataGrid { get; set; }

        [Obfuscation(Exclude = true)]
        public string ReleaseDate => ReleaseDateStored.ToShortDateString();

        public DateTime ReleaseDateStored { get; set; }

        public ViewReleaseNotesAction ViewReleaseNotes { get; set; }

        [Obfuscation(Exclude = true)]
        public ActionItem Action1 { get; set; }

        [Obfuscation(Exclude = true)]
        public ActionItem Action2 { get; set; }

        [Obfuscation(Exclude = true)]
        public bool IsAddOn { get; private set; }

        public bool IsLicensed { get; set; }

        public bool CanBeEvaluated { get; set; }

        public bool IsWithdrawn { get; set; }

        /// <summary>The main package of a product, as opposed to its extra downloads.</summary>
        public bool Main { get; set; }

        public string Category { get; set; }

        public bool BgDowload { get; set; }

        public bool MarkForDelete { get; set; }


        public ReleasesData()
        {
        }

        public ReleasesData(
            ProductReleaseForExport release,
            bool isAddOn)
        {
            // Formatted with the invariant culture so the stored string does not change with the
            // user's locale; the collection later parses it with System.Version and builds sort
            // keys from it.
            Version = release.Version.ToString(CultureInfo.InvariantCulture);
            FileName = release.FileName;
            ReleaseDateStored = release.ReleaseDate;
            Name = release.Name;
            Title = release.Title;
            release.Version = release.Version;
            Id = release.Id;

            // When the release carries no notes, ViewReleaseNotes stays null.
            if (!string.IsNullOrEmpty(release.ReleaseNotes))
            {
                ViewReleaseNotes = new ViewReleaseNotesAction
                {
                    ReleaseNotes = release.ReleaseNotes,
                    Text = "release notes",
                    Version = release.Version.ToString(CultureInfo.InvariantCulture)
                };
            }

            IsLicensed = release.ParseIsLicensed;
            CanBeEvaluated = release.ParseCanBeEvaluated;
            IsWithdrawn = release.IsWithdrawn;
        }

        public void UpdateActions(
            bool isAddon,
            DateTime? lastProductKeyIssuedDate,
            DateTime? subscriptionsEndDate)
        {
            // Each call replaces both actions, so calling again with other dates relabels them.
            if (isAddon)
            {
                var hasPurchased = HasPurchased(
                    lastProductKeyIssuedDate,
                    subscriptionsEndDate);

                Action1 = new DownloadAction {Text = hasPurchased ? "upgrade & install" : "buy"};
                Action2 = new DownloadAction {Text = "trial"};
            }
            else
            {
                Action1 = new DownloadAction {Text = "upgrade & install"};
                Action2 = new DownloadAction {Text = "download pdf"};
            }
        }

        private bool HasPurchased(
            DateTime? lastProductKeyIssuedDate,
            DateTime? subscriptionsEndDate)
        {
            // Either date counts only when present and strictly later than the release date; two
            // nulls give false, so the add-on shows buy.
            return
                (lastProductKeyIssuedDate != null && lastProductKeyIssuedDate > ReleaseDateStored)
                || (subscriptionsEndDate != null && subscriptionsEndDate > ReleaseDateStored);
        }

        public override string ToString()
        {
            return Version;
        }
    }
}
