/*
 * Describes one release as a serializable record holding name, title, version text, file name, id,
 * date, optional notes, two filter values and flags for licensing and evaluation. The
 * parameterless constructor leaves everything at defaults so serializers or callers can fill the
 * properties. The other constructor copies values from a ProductReleaseForExport, turning its
 * version into invariant-culture text and wrapping nonempty release notes in a ReleaseNote.
 * ReleaseCatalog keeps these objects in its lists, and ToString returns the version string, so a
 * list rendered as text shows versions.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using CyvoTor.Lic.VersionManagement;
using ExportField = System.Reflection.ObfuscationAttribute;
using ReleaseFilter = AlteLin.ActionItem;

namespace FlightSimInterop
{
    [Serializable]
    internal class ReleaseInfo
    {
        private string name;
        private string title;
        private string version;
        private string fileName;
        private string id;
        private int sortOrder;
        private DateTime releaseDate;
        private ReleaseNote notes;
        private ReleaseFilter primaryFilter;
        private ReleaseFilter secondaryFilter;
        private bool isValid;
        private bool isLicensed;
        private bool canBeEvaluated;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Stored as text rather than as a version object; the converting constructor produces it
        /// with the invariant culture, so the characters do not depend on the machine's regional
        /// settings.
        /// </summary>
        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.version = value;
            }
        }

        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fileName = value;
            }
        }

        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Defaults to zero; neither constructor assigns it, so any ordering value must be set
        /// after construction.
        /// </summary>
        [ExportField]
        public int SortOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.sortOrder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.sortOrder = value;
            }
        }

        public DateTime ReleaseDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.releaseDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.releaseDate = value;
            }
        }

        /// <summary>
        /// Null when the source release had no notes text, so readers must check it before using
        /// Content.
        /// </summary>
        public ReleaseNote Notes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.notes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.notes = value;
            }
        }

        [ExportField]
        public ReleaseFilter PrimaryFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.primaryFilter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.primaryFilter = value;
            }
        }

        [ExportField]
        public ReleaseFilter SecondaryFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.secondaryFilter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.secondaryFilter = value;
            }
        }

        [ExportField]
        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isValid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.isValid = value;
            }
        }

        public bool IsLicensed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isLicensed;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isLicensed = value;
            }
        }

        public bool CanBeEvaluated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.canBeEvaluated;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.canBeEvaluated = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default (null strings, false flags, DateTime.MinValue) for
        /// serializers or object initializers to fill.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReleaseInfo()
        {
        }

        /// <summary>
        /// Copies display data and licensing flags from an export record; release must not be null,
        /// because its members are read without a check.
        /// </summary>
        public ReleaseInfo(ProductReleaseForExport release, bool option)
        {
            // The invariant culture keeps this text identical across machines, so later
            // comparisons of Version strings do not vary with locale.
            this.Version = release.Version.ToString(CultureInfo.InvariantCulture);
            this.FileName = release.FileName;
            this.ReleaseDate = release.ReleaseDate;
            this.Name = release.Name;
            this.Title = release.Title;
            release.Version = release.Version;
            this.Id = release.Id;
            // Null and empty notes both leave Notes null, so a blank notes field never yields an
            // empty ReleaseNote.
            if (!string.IsNullOrEmpty(release.ReleaseNotes))
            {
                // The note gets a fixed label and repeats the release's version text, so it can be
                // displayed or matched apart from this object.
                this.Notes = new ReleaseNote
                {
                    Content = release.ReleaseNotes,
                    Text = "release notes",
                    Version = release.Version.ToString(CultureInfo.InvariantCulture)
                };
            }
            // Both flags are taken as already parsed by the source record; no further checking
            // happens here.
            this.IsLicensed = release.ParseIsLicensed;
            this.CanBeEvaluated = release.ParseCanBeEvaluated;
        }

        /// <summary>
        /// Returns the version text alone, which is null for an instance built with the
        /// parameterless constructor until Version is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.Version;
        }
    }
}
