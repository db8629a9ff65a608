/*
 * Holds the data for a product export: a ProductExport lists categories, each Category holds a
 * name and its ProductReleaseForExport items, and each release carries metadata plus a sequence of
 * Tag entries. Most members are plain auto-properties. The computed properties ParseIsLicensed,
 * ParseCanBeEvaluated and Tag.ValueAsBool each fetch a delegate by numeric key from
 * Module1.Invoke.Invoke and call it with the current instance.
 */
using System.Collections.Generic;

namespace CyvoTor.Lic.VersionManagement
{
    internal class ProductExport
    {
        /// <summary>
        /// No values are given, so the members are 0, 1 and 2 in declared order.
        /// </summary>
        public enum CategoryIndex
        {
            Releases,
            AddOns,
            BetaReleases
        }

        /// <summary>
        /// No initializer, so this is null until it is set, unlike Category.Releases.
        /// </summary>
        public IList<Category> Categories
        {
            get;
            set;
        }
    }

    internal class Category
    {
        public string Name
        {
            get;
            set;
        }

        public IList<ProductReleaseForExport> Releases
        {
            get;
            set;
        }

        /// <summary>
        /// Starting with an empty list lets items be added at once; the public setter can still
        /// replace it, including with null.
        /// </summary>
        public Category()
        {
            Releases = new List<ProductReleaseForExport>();
        }
    }

    internal class ProductReleaseForExport
    {
        public string Name
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public System.DateTime ReleaseDate
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// Tags has no initializer and stays null until assigned.
        /// </summary>
        public IEnumerable<Tag> Tags
        {
            get;
            set;
        }

        public string ReleaseNotes
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public bool IsWithdrawn
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing is cached, so each read makes a new delegate call with this release.
        /// </summary>
        public bool ParseIsLicensed
        {
            get
            {
                try
                {
                    return ((ProductReleaseForExport.IsLicensedHandler)Module1.Invoke.Invoke(14287))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public bool ParseCanBeEvaluated
        {
            get
            {
                try
                {
                    return ((ProductReleaseForExport.CanBeEvaluatedHandler)Module1.Invoke.Invoke(14288))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate bool IsLicensedHandler(ProductReleaseForExport p0);
        private delegate bool CanBeEvaluatedHandler(ProductReleaseForExport p0);
    }

    internal class Tag
    {
        public string Name
        {
            get;
            set;
        }


        public string BaseProduct
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        /// <summary>
        /// The nullable result lets the delegate report no value as well as true or false.
        /// </summary>
        public bool? ValueAsBool
        {
            get
            {
                try
                {
                    return ((Tag.ValueAsBoolHandler)Module1.Invoke.Invoke(14292))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate bool? ValueAsBoolHandler(Tag p0);
    }
}
