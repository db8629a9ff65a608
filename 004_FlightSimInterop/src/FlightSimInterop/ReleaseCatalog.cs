/*
 * Holds one release listing split into three lists of ReleaseInfo entries (stable, beta and
 * retired), plus an optional cutoff date and a sort order. The constructor creates all three lists
 * empty, so a fresh catalog can be filled with Add without null checks. The setters can still
 * replace any list with another IList or with null. Because the class is marked Serializable,
 * serializers that honour that attribute persist its private backing fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CyvoTor.Lic;
using ExportField = System.Reflection.ObfuscationAttribute;

namespace FlightSimInterop
{
    [Serializable]
    internal class ReleaseCatalog
    {
        /// <summary>
        /// Nullable, so a catalog can carry no cutoff at all; nothing in this class reads it, so
        /// any comparison against release dates happens in callers.
        /// </summary>
        public DateTime? CutoffDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cutoffDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cutoffDate = value;
            }
        }

        private DateTime? cutoffDate;

        /// <summary>
        /// Typed as IList so callers may assign any list implementation; the constructor's default
        /// is a List&lt;ReleaseInfo&gt;, and Beta and Retired follow the same pattern.
        /// </summary>
        public IList<ReleaseInfo> Stable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.stable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.stable = value;
            }
        }

        private IList<ReleaseInfo> stable;

        public IList<ReleaseInfo> Beta
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.beta;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.beta = value;
            }
        }

        private IList<ReleaseInfo> beta;

        public IList<ReleaseInfo> Retired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.retired;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.retired = value;
            }
        }

        private IList<ReleaseInfo> retired;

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

        private int sortOrder;

        /// <summary>
        /// Starts every list empty rather than null, while CutoffDate stays null and SortOrder zero
        /// until a caller sets them.
        /// </summary>
        public ReleaseCatalog()
        {
            this.Stable = new List<ReleaseInfo>();
            this.Beta = new List<ReleaseInfo>();
            this.Retired = new List<ReleaseInfo>();
        }
    }
}
