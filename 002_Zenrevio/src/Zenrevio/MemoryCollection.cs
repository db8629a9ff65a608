namespace ZenreVio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Describes a published release.
    /// </summary>
    internal sealed class MemoryCollection
    {
        /// <summary>
        /// The name of this <see cref="MemoryCollection"/>.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The human-readable title of this <see cref="MemoryCollection"/>.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The ID of this <see cref="MemoryCollection"/>.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The date that this version of ZenreVio was released.
        /// </summary>
        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// The tag that corresponds to this <see cref="MemoryCollection"/>.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// An <see cref="IEnumerable{ViewTable}"/> that represents the tags associated with this release.
        /// </summary>
        public IEnumerable<ViewTable> Tags { get; set; }

        /// <summary>
        /// The release notes (description) associated with this release.
        /// </summary>
        public string ReleaseNotes { get; set; }

        /// <summary>
        /// Gets the name of the file associated with this <see cref="MemoryCollection"/>, if any.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not this <see cref="MemoryCollection"/> represents a pre-release.
        /// </summary>
        public bool SearchConnection
        {
            // Reads the tag whose name comes from NetworkConverter.AttachTemplate; SingleOrDefault
            // throws if two tags match that name, and Tags must not be null.
            get
            {
                var tag = Tags.SingleOrDefault(p => p.Name != null && p.Name.Equals(NetworkConverter.AttachTemplate(218863), StringComparison.InvariantCultureIgnoreCase));
                // Treated as a pre-release unless the matching tag parses to false, so both a
                // missing tag and an unparsable value count as pre-release.
                return tag != null ? tag.DetachPciture ?? true : true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MemoryCollection"/> represents a draft (release that is not published yet) or not.
        /// </summary>
        public bool LoadMethod
        {
            // Uses the same lookup rule as SearchConnection, and so also throws on duplicate
            // matching tags or when Tags is null.
            get
            {
                var tag = Tags.SingleOrDefault(p => p.Name != null && p.Name.Equals(NetworkConverter.AttachTemplate(218880), StringComparison.InvariantCultureIgnoreCase));
                // Defaults the other way from SearchConnection: only a tag that yields true marks
                // a draft, and both missing and unparsable values give false.
                return tag != null ? tag.DetachPciture ?? false : false;
            }
        }
    }
}
