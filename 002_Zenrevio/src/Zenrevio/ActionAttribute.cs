using System.Collections.Generic;

namespace ZenreVio
{
    /// <summary>
    /// Root of the release feed. It holds categories that are indexed by CategoryIndex.
    /// </summary>
    internal sealed class ActionAttribute
    {
        private IList<FunctionCollection> categories;

        /// <summary>
        /// The order must match the order of Categories in the feed, because the values are used as
        /// list positions.
        /// </summary>
        public enum CategoryIndex
        {
            Releases,
            AddOns,
            BetaReleases
        }

        public ActionAttribute()
        {
        }

        public IList<FunctionCollection> Categories
        {
            get
            {
                return categories;
            }
            set
            {
                categories = value;
            }
        }
    }
}
