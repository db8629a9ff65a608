namespace ZenreVio
{
    using System;

    /// <summary>
    /// Represents a named tag value attached to a <see cref="MemoryCollection"/>.
    /// </summary>
    internal sealed class ViewTable
    {
        /// <summary>
        /// The name of this <see cref="ViewTable"/>.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The base product of this <see cref="ViewTable"/>.
        /// </summary>
        public string BaseProduct { get; set; }

        /// <summary>
        /// The value of this <see cref="ViewTable"/>.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets the value of this tag as a <see cref="Nullable{Boolean}"/>.
        /// </summary>
        public bool? DetachPciture
        {
            get
            {
                bool value;
                bool? result = null;

                // Boolean.TryParse accepts only "true" or "false", ignoring case and surrounding
                // whitespace, so a null or empty Value takes this branch.
                if (!Boolean.TryParse(Value, out value))
                {
                    // On a parse failure the result is left to ServerService.DisableDisk, which
                    // receives it by reference after it is set to null.
                    ServerService.DisableDisk(ref result);

                    return result;
                }

                return value;
            }
        }
    }
}
